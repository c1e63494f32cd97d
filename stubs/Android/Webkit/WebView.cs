// Stands in for Android.Webkit.WebView and WebSettings: the view keeps the page it was given and its settings; nothing is rendered.
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Webkit
{
	public partial class WebView : ViewGroup
	{
		public WebView (Context context) : base (context) { }

		public WebSettings Settings { get; } = new ();
		public string Data { get; private set; }

		/// <summary>
		/// Only the data is kept. The base URL, MIME type, encoding and history URL are ignored,
		/// and nothing is loaded or rendered, unlike Android.
		/// </summary>
		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Data = data;

		public void SetInitialScale (int scaleInPercent) { }
		public void SetBackgroundColor (Color color) { }

		// The page's text, as a reader sees it.
		public string Text => Data == null ? null
			: System.Net.WebUtility.HtmlDecode (Regex.Replace (Regex.Replace (Data, "<(style|script)[^>]*>.*?</\\1>", "", RegexOptions.Singleline), "<[^>]+>", " ")).Trim ();

		internal override void Describe (StringBuilder line)
		{
			var text = Regex.Replace (Text ?? "", "\\s+", " ");
			line.Append ($" page=\"{(text.Length > 60 ? text [..60] + "…" : text)}\" font={Settings.DefaultFontSize}");
		}
	}

	public partial class WebSettings : Java.Lang.Object
	{
		public enum LayoutAlgorithm { Normal = 0 }

		public bool BuiltInZoomControls { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		public bool JavaScriptEnabled { get; set; }
		public bool AllowFileAccess { get; set; } = true;
		public bool AllowFileAccessFromFileURLs { get; set; }
		public bool AllowUniversalAccessFromFileURLs { get; set; }
		public bool AllowContentAccess { get; set; } = true;
		public bool DomStorageEnabled { get; set; }
		public bool UseWideViewPort { get; set; }
		public int DefaultFontSize { get; set; } = 16;
		public bool LoadsImagesAutomatically { get; set; } = true;

		public void SetSupportZoom (bool support) { }
		public void SetLayoutAlgorithm (LayoutAlgorithm l) { }
	}
}
