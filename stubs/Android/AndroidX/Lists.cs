// Stands in for AndroidX RecyclerView, SwipeRefreshLayout and ViewPager2: a holder is made and bound per item (all rows are in the view tree), the pager shows its current page's fragment.
using System.Text;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Adapter;

namespace AndroidX.RecyclerView.Widget
{
	[Register ("androidx/recyclerview/widget/RecyclerView")]
	public partial class RecyclerView : ViewGroup
	{
		Adapter adapter;

		public RecyclerView (Context context) : base (context) { }

		public bool HasFixedSize { get; set; }

		public virtual void SetAdapter (Adapter value)
		{
			adapter = value;
			Rebind ();
		}

		/// <summary>
		/// Ignored in this stub: rows are added whatever the layout manager, whereas a real
		/// RecyclerView without one lays out no items.
		/// </summary>
		public virtual void SetLayoutManager (LayoutManager value) { }

		// Makes and binds a holder for every item.
		internal void Rebind ()
		{
			RemoveAllViews ();
			for (int i = 0; i < (adapter?.ItemCount ?? 0); i++) {
				var holder = adapter.OnCreateViewHolder (this, adapter.GetItemViewType (i));
				holder.AbsoluteAdapterPosition = i;
				adapter.OnBindViewHolder (holder, i);
				AddView (holder.ItemView);
			}
		}

		internal override void Describe (StringBuilder line) => line.Append ($" items={adapter?.ItemCount ?? 0}");

		public abstract partial class Adapter : Java.Lang.Object
		{
			public abstract int ItemCount { get; }
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
			public virtual int GetItemViewType (int position) => 0;
		}

		public abstract partial class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder (Android.Views.View itemView) { ItemView = itemView; }

			public Android.Views.View ItemView { get; }
			public int AbsoluteAdapterPosition { get; internal set; } = -1;
		}

		public abstract partial class LayoutManager : Java.Lang.Object
		{
		}
	}

	public partial class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public LinearLayoutManager (Context context) { }
	}
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
	[Register ("androidx/swiperefreshlayout/widget/SwipeRefreshLayout")]
	public partial class SwipeRefreshLayout : ViewGroup
	{
		IOnRefreshListener listener;

		public SwipeRefreshLayout (Context context) : base (context) { }

		public virtual void SetOnRefreshListener (IOnRefreshListener value) => listener = value;

		public bool Refreshing { get; set; }

		// The pull-down gesture: the spinner starts and the listener is told.
		internal void Pull ()
		{
			Refreshing = true;
			listener?.OnRefresh ();
		}

		public partial interface IOnRefreshListener
		{
			void OnRefresh ();
		}
	}
}

namespace AndroidX.ViewPager2.Adapter
{
	using Fragment = AndroidX.Fragment.App.Fragment;

	// Each page is a fragment, made once by CreateFragment and added to the activity's fragments.
	public abstract partial class FragmentStateAdapter : RecyclerView.Widget.RecyclerView.Adapter
	{
		readonly FragmentActivity activity;
		readonly Dictionary<int, Fragment> pages = new ();

		protected FragmentStateAdapter (FragmentActivity fragmentActivity) { activity = fragmentActivity; }

		public abstract Fragment CreateFragment (int position);

		public override RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType)
			=> new PageHolder (new FrameLayout (parent.Context));

		public override void OnBindViewHolder (RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
		{
			var container = (ViewGroup) holder.ItemView;
			foreach (var f in pages.Values) f.SetMenuVisibility (false);
			// Pages are kept for the adapter's whole lifetime and never removed, unlike the real
			// FragmentStateAdapter, which removes fragments whose holders are recycled.
			if (!pages.TryGetValue (position, out var page)) {
				pages [position] = page = CreateFragment (position);
				activity.SupportFragmentManager.Add (page, "f" + position, container);
			} else if (page.View != null)
				container.AddView (page.View);
			page.SetMenuVisibility (true);
		}

		sealed class PageHolder (Android.Views.View view) : RecyclerView.Widget.RecyclerView.ViewHolder (view);
	}
}

namespace AndroidX.ViewPager2.Widget
{
	[Register ("androidx/viewpager2/widget/ViewPager2")]
	public partial class ViewPager2 : ViewGroup
	{
		RecyclerView.Widget.RecyclerView.Adapter adapter;
		int current;

		public ViewPager2 (Context context) : base (context) { }

		public RecyclerView.Widget.RecyclerView.Adapter Adapter
		{
			get => adapter;
			set
			{
				adapter = value;
				Show ();
			}
		}

		// Only the current page is in the view tree.
		public int CurrentItem
		{
			get => current;
			set
			{
				current = Math.Clamp (value, 0, Math.Max (0, (adapter?.ItemCount ?? 1) - 1));
				Show ();
			}
		}

		void Show ()
		{
			RemoveAllViews ();
			if (adapter == null || adapter.ItemCount == 0) return;
			var holder = adapter.OnCreateViewHolder (this, 0);
			holder.AbsoluteAdapterPosition = current;
			AddView (holder.ItemView);
			adapter.OnBindViewHolder (holder, current);
		}

		internal override void Describe (StringBuilder line) => line.Append ($" page={current + 1}/{adapter?.ItemCount ?? 0}");

		internal override void SaveState (Bundle state) => state.PutInt ("pager:" + Id, current);

		internal override void RestoreState (Bundle state)
		{
			if (state?.ContainsKey ("pager:" + Id) == true) CurrentItem = state.GetInt ("pager:" + Id);
		}
	}
}
