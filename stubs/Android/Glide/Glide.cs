// Stands in for Glide: the placeholder shows at once, then the image address once it downloads, or the error drawable when it is empty or cannot be had.
using Android.Content;
using Android.Host;
using Android.Widget;
using Microsoft.Maui.ApplicationModel;

namespace Bumptech.Glide.Request
{
	public partial class RequestOptions : Java.Lang.Object
	{
		internal int placeholder, error;

		/// <summary>
		/// This has no effect here, whereas Glide scales and crops the image to fill the view.
		/// </summary>
		public RequestOptions CenterCrop () => this;

		public RequestOptions Placeholder (int resourceId)
		{
			placeholder = resourceId;
			return this;
		}

		public RequestOptions Error (int resourceId)
		{
			error = resourceId;
			return this;
		}
	}
}

namespace Bumptech.Glide
{
	using Bumptech.Glide.Request;

	public partial class Glide : Java.Lang.Object
	{
		internal static readonly HttpClient Http = new () { Timeout = TimeSpan.FromSeconds (10) };

		public static RequestManager With (Context context) => new ();
	}

	public partial class RequestManager : Java.Lang.Object
	{
		public RequestBuilder Load (string url) => new () { url = url };
	}

	public partial class RequestBuilder : Java.Lang.Object
	{
		internal string url;
		internal RequestOptions options = new ();

		public RequestBuilder Apply (RequestOptions value)
		{
			options = value;
			return this;
		}

		public void Into (ImageView view)
		{
			// A null view is silently ignored here, whereas Glide rejects it with an exception.
			if (view == null) return;
			var (address, opts) = (url, options);
			view.Image = opts.placeholder != 0 ? Res.Value (opts.placeholder) : null;
			Task.Run (async () => {
				bool ok = false;
				try {
					if (!string.IsNullOrWhiteSpace (address))
						using (var r = await Glide.Http.GetAsync (address).ConfigureAwait (false))
							ok = r.IsSuccessStatusCode;
				} catch (Exception) {
				}
				MainThread.BeginInvokeOnMainThread (() => view.Image = ok ? address : opts.error != 0 ? Res.Value (opts.error) : null);
			});
		}
	}
}
