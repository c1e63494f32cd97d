// Stands in for the Java class com.facebook.shimmer.ShimmerDrawable: its shimmer, started state, alpha and bounds.
using Android.Graphics;
using Java.Interop;

namespace JavaSide.Com.Facebook.Shimmer
{
	[JavaClass ("com/facebook/shimmer/ShimmerDrawable")]
	class ShimmerDrawable
	{
		// android.graphics.PixelFormat values
		const int OPAQUE = -1, TRANSPARENT = -2, TRANSLUCENT = -3;

		Shimmer? shimmer;
		bool started;
		int alpha = 255;
		readonly Rect bounds = new ();

		public void setShimmer (Shimmer? shimmer)
		{
			this.shimmer = shimmer;
			if (shimmer == null)
				started = false;
		}

		// Without a shimmer there is nothing to run.
		public void startShimmer () => started = shimmer != null;
		public void stopShimmer () => started = false;
		public bool isShimmerStarted () => started;

		public int getOpacity ()
		{
			if (shimmer == null)
				return TRANSPARENT;
			float a = alpha / 255f * shimmer.baseAlpha;
			return a >= 1f ? OPAQUE : a <= 0f ? TRANSPARENT : TRANSLUCENT;
		}

		public void setAlpha (int alpha) => this.alpha = Math.Clamp (alpha, 0, 255);
		public void setColorFilter (ColorFilter? colorFilter) { }

		// The stand-in draws nothing.
		public void draw (Canvas? canvas) { }

		public void onBoundsChange (Rect? bounds)
		{
			if (bounds != null) {
				this.bounds.Left = bounds.Left;
				this.bounds.Top = bounds.Top;
				this.bounds.Right = bounds.Right;
				this.bounds.Bottom = bounds.Bottom;
			}
		}
	}
}
