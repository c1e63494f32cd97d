// Stands in for Telerik's RadListView, ListViewAdapter and ListViewHolder: a list that makes and binds a holder per item, as RecyclerView does.
using System.Collections;
using Android.Content;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;

namespace Com.Telerik.Widget.List
{
	[Register ("com/telerik/widget/list/RadListView")]
	public partial class RadListView (Context context) : RecyclerView (context);

	public abstract partial class ListViewAdapter (IList items) : RecyclerView.Adapter
	{
		public IList Items { get; } = items;

		public override int ItemCount => Items?.Count ?? 0;

		public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position) => OnBindListViewHolder ((ListViewHolder) holder, position);

		public virtual void OnBindListViewHolder (ListViewHolder holder, int position) { }
	}

	public partial class ListViewHolder (Android.Views.View itemView) : RecyclerView.ViewHolder (itemView);
}
