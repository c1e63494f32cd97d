// Stands in for Android.Graphics (Canvas, Rect, RectF, ColorFilter) and Android.Graphics.Drawables.Drawable.
using Android.Runtime;

namespace Android.Graphics
{
	public partial class Canvas : Java.Lang.Object
	{
	}

	public partial class ColorFilter : Java.Lang.Object
	{
	}

	public partial class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;

		public Rect () { }
		public override string ToString () => $"Rect({Left}, {Top} - {Right}, {Bottom})";
	}

	public partial class RectF : Java.Lang.Object
	{
		public float Left, Top, Right, Bottom;

		public RectF (float left, float top, float right, float bottom) { Set (left, top, right, bottom); }
		public RectF (RectF r) { Set (r.Left, r.Top, r.Right, r.Bottom); }
		public void Set (float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
		public float Width () => Right - Left;
		public float Height () => Bottom - Top;
		public override string ToString () => $"RectF({Left}, {Top}, {Right}, {Bottom})";
	}
}

namespace Android.Graphics.Drawables
{
	public partial class Drawable : Java.Lang.Object
	{
		protected Drawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// android.graphics.PixelFormat.TRANSPARENT: a plain drawable draws nothing.
		public virtual int Opacity => -2;
		/// <summary>
		/// These have empty bodies here, whereas in Android they are abstract and every subclass
		/// must supply them.
		/// </summary>
		public virtual void Draw (Canvas? canvas) { }
		public virtual void SetAlpha (int alpha) { }
		public virtual void SetColorFilter (ColorFilter? colorFilter) { }
	}
}
