// Stands in for the Java class com.renraro.kenburnsview.Transition: a rectangle moving from source to destination.
using Android.Graphics;
using Android.Views.Animations;
using Java.Interop;

namespace JavaSide.Com.Renraro.Kenburnsview
{
	[JavaClass ("com/renraro/kenburnsview/Transition")]
	class Transition
	{
		readonly RectF src, dst;
		readonly long duration;
		readonly IInterpolator interpolator;

		public Transition (RectF srcRect, RectF dstRect, long duration, IInterpolator interpolator)
		{
			src = new RectF (srcRect);
			dst = new RectF (dstRect);
			this.duration = duration;
			this.interpolator = interpolator;
		}

		public RectF getSourceRect () => src;
		public RectF getDestinyRect () => dst;
		public long getDuration () => duration;

		// The rectangle at interpolator(elapsed / duration), elapsed clamped to [0, duration].
		public RectF getInterpolatedRect (long elapsedTime)
		{
			float t = duration <= 0 ? 1f : Math.Clamp ((float) elapsedTime / duration, 0f, 1f);
			float f = interpolator.GetInterpolation (t);
			float g = 1 - f;
			return new RectF (g * src.Left + f * dst.Left, g * src.Top + f * dst.Top, g * src.Right + f * dst.Right, g * src.Bottom + f * dst.Bottom);
		}
	}
}
