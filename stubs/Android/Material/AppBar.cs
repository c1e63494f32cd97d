// Stands in for the post screen's widgets: CoordinatorLayout, AppCompat Toolbar/ActionBar, Material AppBarLayout, CollapsingToolbarLayout,
// MaterialToolbar, FloatingActionButton, CircleImageView, ColorStateList, view animations (AnimationUtils) and Build.VERSION. State only.
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace Android.Content.Res
{
	public partial class ColorStateList : Java.Lang.Object
	{
		public int DefaultColor { get; private set; }

		public static ColorStateList ValueOf (Android.Graphics.Color color) => new () { DefaultColor = color.ToArgb () };

		public override string ToString () => new Android.Graphics.Color (DefaultColor).ToString ();
	}
}

namespace Android.OS
{
	public enum BuildVersionCodes { Lollipop = 21, UpsideDownCake = 34 }

	public static partial class Build
	{
		public static partial class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
		}
	}
}

namespace Android.Views
{
	public partial class View
	{
		// The animation set on the view (nothing moves: the stand-in draws nothing).
		public Android.Views.Animations.Animation Animation { get; set; }
		// Nothing is laid out, so views have no size.
		public int Height => 0;
	}
}

namespace Android.Views.Animations
{
	// An animation read from res/anim.
	public partial class Animation : Java.Lang.Object
	{
	}

	public static partial class AnimationUtils
	{
		public static Animation LoadAnimation (Context context, int id)
		{
			Res.Xml (id); // as on Android, the resource must be there
			return new Animation ();
		}
	}
}

namespace AndroidX.CoordinatorLayout.Widget
{
	[Register ("androidx/coordinatorlayout/widget/CoordinatorLayout")]
	public partial class CoordinatorLayout (Context context) : ViewGroup (context);
}

namespace AndroidX.AppCompat.Widget
{
	public partial class Toolbar (Context context) : ViewGroup (context);
}

namespace AndroidX.AppCompat.App
{
	public partial class ActionBar : Java.Lang.Object
	{
		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) { }
	}

	public partial class AppCompatActivity
	{
		public ActionBar SupportActionBar { get; private set; }

		public void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar)
		{
			SupportActionBar = toolbar == null ? null : new ActionBar ();
		}

		// Without shared-element transitions this finishes the activity.
		public void SupportFinishAfterTransition () => Finish ();
	}
}

namespace Google.Android.Material.AppBar
{
	[Register ("com/google/android/material/appbar/AppBarLayout")]
	public partial class AppBarLayout (Context context) : LinearLayout (context)
	{
		readonly List<IOnOffsetChangedListener> listeners = new ();

		// Nothing is laid out, so nothing can scroll.
		public int TotalScrollRange => 0;

		// As after Android's first layout pass, a new listener is told the bar's offset (0: fully open).
		public void AddOnOffsetChangedListener (IOnOffsetChangedListener listener)
		{
			listeners.Add (listener);
			listener?.OnOffsetChanged (this, 0);
		}

		public partial interface IOnOffsetChangedListener
		{
			void OnOffsetChanged (AppBarLayout appBarLayout, int verticalOffset);
		}
	}

	[Register ("com/google/android/material/appbar/CollapsingToolbarLayout")]
	public partial class CollapsingToolbarLayout (Context context) : FrameLayout (context)
	{
		public void SetTitle (string title) { }
	}

	[Register ("com/google/android/material/appbar/MaterialToolbar")]
	public partial class MaterialToolbar (Context context) : AndroidX.AppCompat.Widget.Toolbar (context);
}

namespace Google.Android.Material.FloatingActionButton
{
	[Register ("com/google/android/material/floatingactionbutton/FloatingActionButton")]
	public partial class FloatingActionButton (Context context) : ImageButton (context)
	{
		public ColorStateList ImageTintList { get; set; }
		public ColorStateList BackgroundTintList { get; set; }

		internal override void Describe (StringBuilder line)
		{
			base.Describe (line);
			if (ImageTintList != null) line.Append ($" tint={ImageTintList} background={BackgroundTintList}");
		}
	}
}

namespace DE.Hdodenhof.Circleimageview
{
	[Register ("de/hdodenhof/circleimageview/CircleImageView")]
	public partial class CircleImageView (Context context) : ImageView (context);
}
