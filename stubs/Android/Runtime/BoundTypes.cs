// Stands in for the Android types the bindings take (Context, IAttributeSet, View, ViewGroup, FrameLayout, IInterpolator).
// UI state lives in the UI stand-in's parts of these partial classes; Init is their hook for it.
using Android.Runtime;

namespace Android.Content
{
	public partial class Context : Java.Lang.Object
	{
		public Context () { }
	}
}

namespace Android.Util
{
	public partial interface IAttributeSet : IJavaObject
	{
	}
}

namespace Android.Views
{
	public partial class View : Java.Lang.Object
	{
		public View (Android.Content.Context context) { Init (context, null); }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { Init (null, null); }

		partial void Init (Android.Content.Context? context, Android.Util.IAttributeSet? attrs);
	}

	public partial class ViewGroup : View
	{
		public ViewGroup (Android.Content.Context context) : base (context) { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		protected virtual void OnLayout (bool changed, int l, int t, int r, int b) { }
	}
}

namespace Android.Widget
{
	public partial class FrameLayout : Android.Views.ViewGroup
	{
		public FrameLayout (Android.Content.Context context) : base (context) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Views.Animations
{
	public partial interface IInterpolator : IJavaObject
	{
		float GetInterpolation (float input);
	}

	public class LinearInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation (float input) => input;
	}

	// Slow at both ends, fastest in the middle.
	public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation (float input) => (float) (Math.Cos ((input + 1) * Math.PI) / 2.0) + 0.5f;
	}
}
