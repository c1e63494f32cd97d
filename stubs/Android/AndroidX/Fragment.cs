// Stands in for AndroidX Fragment/AppCompat/Core: FragmentActivity with its FragmentManager and menu host, fragments and dialog fragments moved through their lifecycle with the activity.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Core.View;
using AndroidX.Fragment.App;

namespace AndroidX.Core.View
{
	public partial interface IMenuProvider
	{
		void OnCreateMenu (IMenu menu, MenuInflater menuInflater);
		bool OnMenuItemSelected (IMenuItem menuItem);
		void OnPrepareMenu (IMenu menu) { }
		void OnMenuClosed (IMenu menu) { }
	}
}

namespace AndroidX.AppCompat.App
{
	public partial class AppCompatActivity : FragmentActivity
	{
	}

	public static partial class AppCompatDelegate
	{
		public const int ModeNightNo = 1;
		public const int ModeNightYes = 2;
		public static int DefaultNightMode { get; set; } = -1;
	}
}

namespace AndroidX.Fragment.App
{
	public partial class FragmentActivity : Activity
	{
		readonly List<IMenuProvider> providers = new ();

		public FragmentActivity () { SupportFragmentManager = new FragmentManager (this); }

		public FragmentManager SupportFragmentManager { get; }

		public void AddMenuProvider (IMenuProvider provider)
		{
			providers.Add (provider);
			InvalidateOptionsMenu ();
		}

		internal override void Dispatch (int state) => SupportFragmentManager.Dispatch (state);

		internal override void CreateMenu (IMenu menu)
		{
			foreach (var f in SupportFragmentManager.Fragments.Where (f => f.HasOptionsMenu && f.MenuVisibility))
				f.OnCreateOptionsMenu (menu, MenuInflater);
			foreach (var p in providers.ToArray ()) {
				p.OnCreateMenu (menu, MenuInflater);
				p.OnPrepareMenu (menu);
			}
		}

		internal override bool MenuItemSelected (IMenuItem item)
			=> SupportFragmentManager.Fragments.Any (f => f.HasOptionsMenu && f.MenuVisibility && f.OnOptionsItemSelected (item))
				|| providers.ToArray ().Any (p => p.OnMenuItemSelected (item));
	}

	public partial class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		internal readonly List<Fragment> added = new ();

		internal FragmentManager (FragmentActivity activity) { this.activity = activity; }

		public IList<Fragment> Fragments => added.ToList ();

		public Fragment FindFragmentByTag (string tag) => added.LastOrDefault (f => f.Tag == tag && tag != null);

		public FragmentTransaction BeginTransaction () => new (this);

		internal void Add (Fragment fragment, string tag, ViewGroup container)
		{
			fragment.Tag = tag;
			fragment.Activity = activity;
			fragment.Container = container;
			added.Add (fragment);
			fragment.MoveTo (activity.State);
		}

		internal void Remove (Fragment fragment)
		{
			if (!added.Remove (fragment)) return;
			fragment.MoveTo (0);
			fragment.Activity = null;
		}

		internal void Dispatch (int state)
		{
			foreach (var f in added.ToArray ())
				f.MoveTo (state);
		}
	}

	public partial class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> ops = new ();

		internal FragmentTransaction (FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Remove (Fragment fragment)
		{
			ops.Add (() => manager.Remove (fragment));
			return this;
		}

		// Runs the operations on the main thread, after what is already queued there.
		public int Commit ()
		{
			Android.Host.Device.Post (() => ops.ForEach (op => op ()));
			// Returns 0 here, whereas the real commit returns a back-stack entry id, or a negative
			// number when addToBackStack was not called.
			return 0;
		}
	}

	public partial class Fragment : Java.Lang.Object
	{
		int state; // 0 none, 1 created with its view, 2 started, 3 resumed
		bool hasOptionsMenu;

		public Bundle Arguments { get; set; }
		public string Tag { get; internal set; }
		public FragmentActivity Activity { get; internal set; }
		public Android.Views.View View { get; private set; }
		internal ViewGroup Container;
		public bool MenuVisibility { get; private set; } = true;

		public bool HasOptionsMenu
		{
			get => hasOptionsMenu;
			set
			{
				hasOptionsMenu = value;
				Activity?.InvalidateOptionsMenu ();
			}
		}

		public void SetMenuVisibility (bool menuVisible)
		{
			MenuVisibility = menuVisible;
			Activity?.InvalidateOptionsMenu ();
		}

		public FragmentActivity RequireActivity () => Activity ?? throw new InvalidOperationException ($"Fragment {this} not attached to an activity.");
		public Context RequireContext () => RequireActivity ();
		public string GetString (int resId) => RequireContext ().GetString (resId);

		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (Android.Views.View view, Bundle savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnDetach () { }
		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

		internal void MoveTo (int target)
		{
			while (state < target)
				switch (++state) {
				case 1:
					// OnCreate and OnCreateView always get a null saved state in this stub, even
					// after the activity is recreated, whereas AndroidX passes the saved Bundle.
					OnCreate (null);
					View = OnCreateView (LayoutInflater.From (Activity), Container, null);
					ViewMade (View);
					if (View != null) OnViewCreated (View, null);
					break;
				case 2: OnStart (); Started (); break;
				case 3: OnResume (); break;
				}
			while (state > target)
				switch (state--) {
				case 3: OnPause (); break;
				case 2: OnStop (); break;
				case 1:
					OnDestroyView ();
					View?.Parent?.RemoveView (View);
					Destroyed ();
					OnDestroy ();
					OnDetach ();
					break;
				}
		}

		// A page's view goes into its container; a dialog fragment's into its dialog.
		internal virtual void ViewMade (Android.Views.View view)
		{
			if (view != null) Container?.AddView (view);
		}

		internal virtual void Started () { }
		internal virtual void Destroyed () { }
	}

	public partial class DialogFragment : Fragment
	{
		public Dialog Dialog { get; private set; }

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new (RequireContext ());

		/// <summary>
		/// Adds the fragment immediately and moves it to the activity's state, whereas the real
		/// Show commits a transaction that is carried out later.
		/// </summary>
		public void Show (FragmentManager manager, string tag) => manager.Add (this, tag, null);

		public virtual void Dismiss () => Activity?.SupportFragmentManager.Remove (this);

		internal override void ViewMade (Android.Views.View view)
		{
			Dialog = OnCreateDialog (null);
			Dialog.Dismissed = Dismiss;
			if (view != null) Dialog.SetContentView (view);
		}

		internal override void Started () => Dialog?.Show ();

		internal override void Destroyed ()
		{
			var dialog = Dialog;
			Dialog = null;
			if (dialog != null) {
				dialog.Dismissed = null;
				dialog.Dismiss ();
			}
		}
	}
}
