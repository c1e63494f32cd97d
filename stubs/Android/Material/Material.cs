// Stands in for Google Material components: text view, button, card, bottom sheet dialog (fragment) and Snackbar (recorded by the host).
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.Fragment.App;
using View = Android.Views.View;

namespace Google.Android.Material.TextView
{
	[Register ("com/google/android/material/textview/MaterialTextView")]
	public partial class MaterialTextView (Context context) : global::Android.Widget.TextView (context);
}

namespace Google.Android.Material.Button
{
	[Register ("com/google/android/material/button/MaterialButton")]
	public partial class MaterialButton (Context context) : global::Android.Widget.Button (context);
}

namespace Google.Android.Material.Card
{
	[Register ("com/google/android/material/card/MaterialCardView")]
	public partial class MaterialCardView (Context context) : FrameLayout (context);
}

namespace Google.Android.Material.BottomSheet
{
	public partial class BottomSheetDialog (Context context) : Dialog (context);

	public partial class BottomSheetDialogFragment : DialogFragment
	{
		public override Dialog OnCreateDialog (Bundle savedInstanceState) => new BottomSheetDialog (RequireContext ());
	}
}

namespace Google.Android.Material.Snackbar
{
	public partial class Snackbar : Java.Lang.Object
	{
		public const int LengthShort = -1;
		string text;

		// As Android does, the bar needs a view that is on a screen.
		public static Snackbar Make (View view, string text, int duration)
			=> view?.Context == null ? throw new ArgumentException ("No suitable parent found from the given view.") : new () { text = text };

		public static Snackbar Make (View view, int resId, int duration) => Make (view, view?.Context?.GetString (resId), duration);

		/// <summary>
		/// Only records the text with the host; unlike Material's Snackbar, no bar is shown and the
		/// duration given to Make is dropped.
		/// </summary>
		public void Show () => Device.Record ("snackbar: " + text);
	}
}
