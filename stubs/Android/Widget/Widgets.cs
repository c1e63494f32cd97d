// Stands in for Android.Widget, Android.Graphics colours/typefaces and Android.Animation: widgets keep their state (text, typeface, colour, checked, image) and draw nothing.
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Views;

namespace Android.Widget
{
	public partial class LinearLayout (Context context) : ViewGroup (context);

	public partial class RelativeLayout (Context context) : ViewGroup (context);

	public partial class TextView : View
	{
		public TextView (Context context) : base (context) { }

		public string Text { get; set; } = "";
		public Typeface Typeface { get; private set; } = Typeface.Default;
		public int? TextColor { get; private set; }
		/// <summary>
		/// With no colour set this gives opaque black, whereas Android takes the default colour
		/// from the theme.
		/// </summary>
		public int CurrentTextColor => TextColor ?? unchecked ((int) 0xFF000000);

		public void SetTypeface (Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create (tf, style);
		public void SetTextColor (Color color) => TextColor = color.ToArgb ();

		internal override void Describe (StringBuilder line)
		{
			if (!string.IsNullOrEmpty (Text)) line.Append ($" \"{Text.Replace ("\n", "\\n")}\"");
			if (TextColor != null) line.Append ($" color={new Color (TextColor.Value)}");
		}
	}

	public partial class EditText (Context context) : TextView (context);

	public partial class Button (Context context) : TextView (context);

	public abstract partial class CompoundButton (Context context) : Button (context)
	{
		bool isChecked;

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		// A change (only) is reported to the CheckedChange handlers.
		public bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				CheckedChange?.Invoke (this, new CheckedChangeEventArgs ());
			}
		}

		public virtual void Toggle () => Checked = !Checked;

		public override bool PerformClick ()
		{
			Toggle ();
			return base.PerformClick ();
		}

		internal override void Describe (StringBuilder line)
		{
			line.Append (Checked ? " [on]" : " [off]");
			base.Describe (line);
		}

		public partial class CheckedChangeEventArgs : EventArgs
		{
		}
	}

	public partial class ToggleButton (Context context) : CompoundButton (context);

	public partial class ImageView : View
	{
		public ImageView (Context context) : base (context) { }

		// What the view shows: an image address, or the resource path of a drawable.
		public string Image { get; internal set; }

		public void SetImageResource (int resId) => Image = Res.Value (resId);

		internal override void Describe (StringBuilder line)
		{
			if (Image != null) line.Append ($" image={Image}");
		}
	}

	public partial class ImageButton (Context context) : ImageView (context);

	public partial class DatePicker (Context context) : FrameLayout (context)
	{
		public int Year { get; private set; }
		public int Month { get; private set; }
		public int DayOfMonth { get; private set; }

		public void UpdateDate (int year, int month, int dayOfMonth) => (Year, Month, DayOfMonth) = (year, month, dayOfMonth);

		internal override void Describe (StringBuilder line) => line.Append ($" {Year:D4}-{Month + 1:D2}-{DayOfMonth:D2}");
	}

	public enum ToastLength { Long = 1 }

	public partial class Toast : Java.Lang.Object
	{
		string text;

		public static Toast MakeText (Context context, string text, ToastLength duration) => new () { text = text };
		public static Toast MakeText (Context context, int resId, ToastLength duration) => MakeText (context, context.GetString (resId), duration);

		/// <summary>
		/// Records the text for the host instead of showing it, and the duration is ignored.
		/// </summary>
		public virtual void Show () => Device.Record ("toast: " + text);
	}
}

namespace Android.Graphics
{
	public enum TypefaceStyle { Normal = 0, Bold = 1 }

	public partial class Typeface : Java.Lang.Object
	{
		public static Typeface Default { get; } = new () { FamilyName = "sans-serif" };

		public string FamilyName { get; private set; }

		/// <summary>
		/// The style is dropped, so Bold gives the same face as Normal; Android returns a typeface
		/// in the requested style.
		/// </summary>
		public static Typeface Create (string familyName, TypefaceStyle style) => new () { FamilyName = familyName ?? Default.FamilyName };
		public static Typeface Create (Typeface family, TypefaceStyle style) => Create ((family ?? Default).FamilyName, style);
	}

	public partial struct Color (int argb)
	{
		public static Color Red => new (unchecked ((int) 0xFFFF0000));
		public static Color Green => new (unchecked ((int) 0xFF008000));
		public static Color Blue => new (unchecked ((int) 0xFF0000FF));
		public static Color Yellow => new (unchecked ((int) 0xFFFFFF00));
		public static Color White => new (unchecked ((int) 0xFFFFFFFF));
		public static Color DarkGray => new (unchecked ((int) 0xFFA9A9A9));
		public static Color DarkGreen => new (unchecked ((int) 0xFF006400));

		public int ToArgb () => argb;
		public static explicit operator int (Color color) => color.ToArgb ();

		// "#RRGGBB" or "#AARRGGBB".
		public static Color ParseColor (string colorString)
		{
			// Only the hex forms are read. Colour names such as "red", which Android accepts, are
			// not.
			var hex = colorString.TrimStart ('#');
			return new (unchecked ((int) Convert.ToUInt32 (hex.Length == 6 ? "FF" + hex : hex, 16)));
		}

		public override string ToString () => $"#{argb:X8}";
	}
}

namespace Android.Animation
{
	public partial interface ITypeEvaluator
	{
	}

	// Blends ARGB colours; the stand-in draws nothing, so it is only named on the animator.
	public partial class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
	{
	}

	// Start sets the property to its first value (nothing is drawn over time, so Cancel has nothing to stop).
	public partial class ObjectAnimator : Java.Lang.Object
	{
		object target;
		string property;
		int [] values;

		public int RepeatCount { get; set; }

		public static ObjectAnimator OfInt (Java.Lang.Object target, string propertyName, params int [] values)
			=> new () { target = target, property = propertyName, values = values };

		/// <summary>
		/// The duration is ignored, and so is RepeatCount: Start applies only the first value, and
		/// applies it at once.
		/// </summary>
		public ObjectAnimator SetDuration (long duration) => this;

		public void SetEvaluator (ITypeEvaluator value) { }

		public void Start ()
		{
			var setter = target?.GetType ().GetMethods ().FirstOrDefault (m => m.GetParameters ().Length == 1
				&& string.Equals (m.Name, "Set" + property, StringComparison.OrdinalIgnoreCase));
			var type = setter?.GetParameters () [0].ParameterType;
			setter?.Invoke (target, [type == typeof (Graphics.Color) ? new Graphics.Color (values [0]) : values [0]]);
		}

		public void Cancel () { }
	}
}
