// Stands in for Android.Views: view state (id, visibility, enabled, clicks, children), the layout and menu inflaters and menus.
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.Widget;
using AndroidX.AppCompat.View.Menu;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Gone = 8 }

	public partial class View
	{
		public Context Context { get; internal set; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public ViewGroup Parent { get; internal set; }
		public event EventHandler Click;

		partial void Init (Context context, Android.Util.IAttributeSet attrs) => Context = context;

		public virtual bool PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
			return Click != null;
		}

		/// <summary>
		/// Does nothing here, whereas Android makes the view give up its focus.
		/// </summary>
		public void ClearFocus () { }

		public T FindViewById<T> (int id) where T : View => Tree ().FirstOrDefault (v => v.Id == id) as T;

		// This view and every view under it, depth first.
		public IEnumerable<View> Tree ()
		{
			yield return this;
			if (this is ViewGroup g)
				foreach (var c in g.Children.ToArray ())
					foreach (var v in c.Tree ())
						yield return v;
		}

		// The view's state for the host's screen print.
		internal virtual void Describe (StringBuilder line) { }

		// The view's part of its activity's saved instance state.
		internal virtual void SaveState (Android.OS.Bundle state) { }
		internal virtual void RestoreState (Android.OS.Bundle state) { }
	}

	public partial class ViewGroup
	{
		internal readonly List<View> Children = new ();

		public int ChildCount => Children.Count;
		public View GetChildAt (int index) => index >= 0 && index < Children.Count ? Children [index] : null;

		public virtual void AddView (View child)
		{
			// Android throws when the child already has a parent; this stub quietly detaches it
			// from the old parent first.
			child.Parent?.RemoveView (child);
			Children.Add (child);
			child.Parent = this;
		}

		public virtual void RemoveView (View child)
		{
			if (Children.Remove (child)) child.Parent = null;
		}

		public virtual void RemoveAllViews ()
		{
			foreach (var c in Children) c.Parent = null;
			Children.Clear ();
		}
	}

	public partial class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		LayoutInflater (Context context) { this.context = context; }

		public static LayoutInflater From (Context context) => new (context);

		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Build (Res.Xml (resource));
			if (root == null || !attachToRoot) return view;
			root.AddView (view);
			return root;
		}

		View Build (XElement e)
		{
			var v = (View) Activator.CreateInstance (Res.ViewType (e.Name.LocalName), context);
			v.Context ??= context;
			// Only android: id, text (on a TextView) and visibility are read here. Android's
			// inflater also applies the other attributes it knows, such as layout sizes.
			foreach (var a in e.Attributes ().Where (a => a.Name.Namespace == Res.Android))
				switch (a.Name.LocalName) {
				case "id": v.Id = Res.Id ("id", a.Value [(a.Value.IndexOf ('/') + 1)..]); break;
				case "text" when v is TextView t: t.Text = Res.Text (a.Value); break;
				case "visibility": v.Visibility = Enum.Parse<ViewStates> (a.Value, true); break;
				}
			foreach (var child in e.Elements ())
				((ViewGroup) v).AddView (Build (child));
			return v;
		}
	}

	public partial interface IMenu
	{
		int Size ();
		IMenuItem FindItem (int id);
		IMenuItem Add (int groupId, int itemId, int order, string title);
		void Clear ();
	}

	public partial interface IMenuItem
	{
		int ItemId { get; }
		IMenuItem SetChecked (bool check);
		IMenuItem SetCheckable (bool checkable);
	}

	public partial class MenuInflater : Java.Lang.Object
	{
		public MenuInflater (Context context) { }

		public void Inflate (int menuRes, IMenu menu)
		{
			int group = 0;
			foreach (var e in Res.Xml (menuRes).Elements ()) {
				bool isGroup = e.Name.LocalName == "group";
				string behaviour = isGroup ? e.Attribute (Res.Android + "checkableBehavior")?.Value : null;
				int groupId = isGroup ? Res.Id ("id", e.Attribute (Res.Android + "id")?.Value?.Split ('/') [1] ?? "") is int g and not 0 ? g : --group : 0;
				foreach (var i in isGroup ? e.Elements () : new [] { e }) {
					var item = menu.Add (groupId, Res.Id ("id", i.Attribute (Res.Android + "id")?.Value.Split ('/') [1] ?? ""), menu.Size (),
						Res.Text (i.Attribute (Res.Android + "title")?.Value));
					item.SetCheckable (behaviour is "single" or "all" || i.Attribute (Res.Android + "checkable")?.Value == "true");
					if (item is MenuItemImpl impl) impl.Exclusive = behaviour == "single";
					if (i.Attribute (Res.Android + "checked")?.Value == "true") item.SetChecked (true);
				}
			}
		}
	}
}

namespace AndroidX.AppCompat.View.Menu
{
	using IMenu = Android.Views.IMenu;
	using IMenuItem = Android.Views.IMenuItem;

	// The options menu's items, in order; checking an item of an exclusive group unchecks the others.
	public partial class MenuBuilder : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItemImpl> Items = new ();

		public int Size () => Items.Count;
		public IMenuItem FindItem (int id) => Items.FirstOrDefault (i => i.ItemId == id);
		public void Clear () => Items.Clear ();
		/// <summary>
		/// This is ignored here; in AndroidX it decides whether item icons are shown.
		/// </summary>
		public void SetOptionalIconsVisible (bool visible) { }

		public IMenuItem Add (int groupId, int itemId, int order, string title)
		{
			// The order argument is ignored and items keep insertion order, while Android places
			// each item by its order.
			var item = new MenuItemImpl (this, groupId, itemId, title);
			Items.Add (item);
			return item;
		}
	}

	public partial class MenuItemImpl (MenuBuilder menu, int groupId, int itemId, string title) : Java.Lang.Object, IMenuItem
	{
		internal bool Exclusive;
		public int ItemId => itemId;
		public int GroupId => groupId;
		public string TitleFormatted => title;
		public bool IsChecked { get; private set; }
		public bool IsCheckable { get; private set; }

		public IMenuItem SetCheckable (bool checkable)
		{
			IsCheckable = checkable;
			return this;
		}

		public IMenuItem SetChecked (bool check)
		{
			if (!IsCheckable) return this;
			if (check && Exclusive)
				foreach (var other in menu.Items.Where (i => i.GroupId == groupId))
					other.IsChecked = false;
			IsChecked = check;
			return this;
		}
	}
}
