// Stands in for the Java classes com.facebook.shimmer.Shimmer and its builders: a Shimmer keeps what it was built with.
using Java.Interop;

namespace JavaSide.Com.Facebook.Shimmer
{
	[JavaClass ("com/facebook/shimmer/Shimmer")]
	class Shimmer
	{
		public float baseAlpha = 1f;
		public bool autoStart = true;

		public Shimmer copy () => (Shimmer) MemberwiseClone ();
	}

	[JavaClass ("com/facebook/shimmer/Shimmer$Builder")]
	class Builder
	{
		protected readonly Shimmer shimmer = new ();

		public Builder setBaseAlpha (float alpha)
		{
			shimmer.baseAlpha = Math.Clamp (alpha, 0f, 1f);
			return this;
		}

		public Builder setRepeatCount (int repeatCount) => this;

		public Shimmer build () => shimmer.copy ();
	}

	[JavaClass ("com/facebook/shimmer/Shimmer$AlphaHighlightBuilder")]
	class AlphaHighlightBuilder : Builder
	{
	}

	[JavaClass ("com/facebook/shimmer/Shimmer$ColorHighlightBuilder")]
	class ColorHighlightBuilder : Builder
	{
	}
}
