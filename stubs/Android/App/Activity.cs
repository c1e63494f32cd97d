// Stands in for Android.App: activities run by the host (lifecycle, content view, title, options menu), the application context and dialogs.
using System.Text;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.View.Menu;
using Microsoft.Maui.ApplicationModel;

namespace Android
{
	public sealed partial class Resource
	{
		public sealed partial class Id
		{
			public const int Home = 16908332;
		}
	}
}

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
	}

	public partial class Application : Context
	{
		public static Context Context { get; internal set; }
	}

	public partial class Activity : Context
	{
		internal int State; // 0 none or destroyed, 1 created, 2 started, 3 resumed
		bool postCreated;

		public Intent Intent { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// This is true only once the activity has passed through the started state and then
		/// dropped back to zero. An activity destroyed straight from created reports false here,
		/// whereas Android's isDestroyed is true after any onDestroy.
		/// </summary>
		public bool IsDestroyed => postCreated && State == 0;
		internal View ContentView { get; private set; }
		internal MenuBuilder Menu { get; private set; }
		public virtual MenuInflater MenuInflater => new (this);

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnPostCreate (Bundle savedInstanceState) { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnBackPressed () => Finish ();

		public void SetContentView (int layoutResID) => SetContentView (LayoutInflater.From (this).Inflate (layoutResID, null));
		public virtual void SetContentView (View view) => ContentView = view;
		public T FindViewById<T> (int id) where T : View => ContentView?.FindViewById<T> (id);
		public void RunOnUiThread (Action action) => MainThread.BeginInvokeOnMainThread (action);

		public virtual void Finish () => Device.Finish (this);

		public virtual void Recreate () => Device.Recreate (this);

		/// <summary>
		/// This rebuilds the menu at once and does nothing when no lifecycle state is live. Android
		/// instead schedules the rebuild for later on the UI thread.
		/// </summary>
		public virtual void InvalidateOptionsMenu ()
		{
			if (State == 0) return;
			Menu ??= new MenuBuilder ();
			Menu.Clear ();
			OnCreateOptionsMenu (Menu);
			CreateMenu (Menu);
		}

		// The menu host's part (fragments, menu providers); see FragmentActivity.
		internal virtual void CreateMenu (IMenu menu) { }
		internal virtual bool MenuItemSelected (IMenuItem item) => false;
		internal virtual void Dispatch (int state) { }

		// What a pick in the options menu does.
		internal bool SelectMenuItem (IMenuItem item) => OnOptionsItemSelected (item) || MenuItemSelected (item);

		internal void MoveTo (int target, Bundle saved = null)
		{
			while (State < target)
				switch (++State) {
				case 1: OnCreate (saved); Dispatch (1); break;
				case 2:
					OnStart ();
					Dispatch (2);
					if (!postCreated) {
						postCreated = true;
						foreach (var v in ContentView?.Tree () ?? []) v.RestoreState (saved);
						OnPostCreate (saved);
					}
					break;
				case 3: OnResume (); Dispatch (3); InvalidateOptionsMenu (); break;
				}
			while (State > target)
				switch (State--) {
				case 3: Dispatch (2); OnPause (); break;
				case 2: Dispatch (1); OnStop (); break;
				case 1: Dispatch (0); OnDestroy (); break;
				}
		}

		internal void SaveState (Bundle state)
		{
			foreach (var v in ContentView?.Tree () ?? [])
				v.SaveState (state);
		}
	}

	public partial class Dialog : Java.Lang.Object
	{
		internal Action Dismissed;

		public Dialog (Context context) { }
		/// <summary>
		/// The theme id is ignored here, whereas Android styles the dialog with it.
		/// </summary>
		public Dialog (Context context, int themeResId) : this (context) { }

		internal View ContentView { get; private set; }
		public bool IsShowing => Device.Dialogs.Contains (this);

		public virtual void SetContentView (View view) => ContentView = view;

		public virtual void Show ()
		{
			if (!IsShowing) Device.Dialogs.Add (this);
		}

		public virtual void Dismiss ()
		{
			if (Device.Dialogs.Remove (this)) Dismissed?.Invoke ();
		}
	}

	public partial class AlertDialog : Dialog
	{
		public AlertDialog (Context context, int themeResId) : base (context, themeResId) { }
	}

	public partial class DatePickerDialog : AlertDialog
	{
		readonly IOnDateSetListener listener;

		public DatePickerDialog (Context context, int themeResId, IOnDateSetListener listener, int year, int month, int dayOfMonth)
			: base (context, themeResId)
		{
			this.listener = listener;
			DatePicker = new DatePicker (context);
			DatePicker.UpdateDate (year, month, dayOfMonth);
			SetContentView (DatePicker);
		}

		public DatePicker DatePicker { get; }

		// The OK button: reports the picker's date (month 0-11), then closes.
		internal void Confirm ()
		{
			listener?.OnDateSet (DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);
			Dismiss ();
		}

		public partial interface IOnDateSetListener
		{
			void OnDateSet (DatePicker view, int year, int month, int dayOfMonth);
		}
	}
}
