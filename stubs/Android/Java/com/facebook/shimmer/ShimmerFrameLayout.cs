// Stands in for the Java class com.facebook.shimmer.ShimmerFrameLayout: its shimmer, and whether it is visible and started.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Java.Interop;

namespace JavaSide.Com.Facebook.Shimmer
{
	[JavaClass ("com/facebook/shimmer/ShimmerFrameLayout")]
	class ShimmerFrameLayout
	{
		Shimmer? shimmer = new AlphaHighlightBuilder ().build ();
		bool visible = true, started;

		public ShimmerFrameLayout (Context context) { }
		/// <summary>
		/// The attributes are ignored here, whereas the library reads shimmer settings from them,
		/// so layouts keep the default alpha shimmer until setShimmer.
		/// </summary>
		public ShimmerFrameLayout (Context context, IAttributeSet? attrs) { }
		public ShimmerFrameLayout (Context context, IAttributeSet? attrs, int defStyleAttr) { }
		public ShimmerFrameLayout (Context context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) { }

		public ShimmerFrameLayout setShimmer (Shimmer? shimmer)
		{
			this.shimmer = shimmer;
			return this;
		}

		public void startShimmer () => started = true;
		public void stopShimmer () => started = false;
		public bool isShimmerStarted () => started;
		public bool isShimmerVisible () => visible;

		public void showShimmer (bool startShimmer)
		{
			visible = true;
			if (startShimmer)
				this.startShimmer ();
		}

		public void hideShimmer ()
		{
			stopShimmer ();
			visible = false;
		}

		public void onAttachedToWindow ()
		{
			if (shimmer != null && shimmer.autoStart)
				startShimmer ();
		}

		public void onDetachedFromWindow () => stopShimmer ();

		// Nothing is drawn or measured in the stand-in.
		public void dispatchDraw (Canvas? canvas) { }
		public void onLayout (bool changed, int left, int top, int right, int bottom) { }
	}
}
