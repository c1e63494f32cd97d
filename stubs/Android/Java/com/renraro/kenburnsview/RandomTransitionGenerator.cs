// Stands in for the Java class com.renraro.kenburnsview.RandomTransitionGenerator: random crops of the viewport's ratio, chained.
using Android.Graphics;
using Android.Views.Animations;
using Java.Interop;

namespace JavaSide.Com.Renraro.Kenburnsview
{
	[JavaClass ("com/renraro/kenburnsview/RandomTransitionGenerator")]
	class RandomTransitionGenerator
	{
		public const long DEFAULT_TRANSITION_DURATION = 10000;
		// The smallest crop, as a share of the largest one that fits.
		const float MIN_RECT_FACTOR = 0.75f;

		readonly Random random = new ();
		long duration;
		IInterpolator interpolator;
		Transition? last;
		RectF? lastBounds;
		float lastRatio;

		public RandomTransitionGenerator () : this (DEFAULT_TRANSITION_DURATION, new AccelerateDecelerateInterpolator ()) { }

		public RandomTransitionGenerator (long transitionDuration, IInterpolator transitionInterpolator)
		{
			duration = transitionDuration;
			interpolator = transitionInterpolator;
		}

		public void setTransitionDuration (long transitionDuration) => duration = transitionDuration;
		public void setTransitionInterpolator (IInterpolator interpolator) => this.interpolator = interpolator;

		public Transition generateNextTransition (RectF drawableBounds, RectF viewport)
		{
			float ratio = viewport.Width () / viewport.Height ();
			bool same = last != null && lastBounds != null && ratio == lastRatio
				&& lastBounds.Left == drawableBounds.Left && lastBounds.Top == drawableBounds.Top
				&& lastBounds.Right == drawableBounds.Right && lastBounds.Bottom == drawableBounds.Bottom;
			var src = same ? last!.getDestinyRect () : RandomCrop (drawableBounds, ratio);
			last = new Transition (src, RandomCrop (drawableBounds, ratio), duration, interpolator);
			lastBounds = new RectF (drawableBounds);
			lastRatio = ratio;
			return last;
		}

		// A crop of the given ratio at a random size and place inside bounds.
		RectF RandomCrop (RectF bounds, float ratio)
		{
			float w = bounds.Width (), h = bounds.Height ();
			if (w / h > ratio)
				w = h * ratio;
			else
				h = w / ratio;
			float f = MIN_RECT_FACTOR + (float) random.NextDouble () * (1 - MIN_RECT_FACTOR);
			w *= f;
			h *= f;
			float left = bounds.Left + (float) random.NextDouble () * (bounds.Width () - w);
			float top = bounds.Top + (float) random.NextDouble () * (bounds.Height () - h);
			return new RectF (left, top, left + w, top + h);
		}
	}
}
