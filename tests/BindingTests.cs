/*
 * Exercises the Shimmer layout and drawable and the Transition and RandomTransitionGenerator
 * classes through their bindings, asserting only on what their public members report. The shimmer
 * tests walk a fixed order of show, start, hide, stop and window attach calls and check the
 * visible and started flags after each step, and tie Opacity to the shimmer's base alpha and the
 * drawable's alpha. One test creates a Java object by its JNI class name and checks that the
 * handle comes back as the registered managed builder type. The transition tests build rectangles
 * with the helpers below and compare them edge by edge to two decimals.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views.Animations;
using Facebook.Shimmer;
using RenraRo.KenBurnsViewLib;
using Xunit;

public class BindingTests
{
    // android.graphics.PixelFormat
    const int Opaque = -1, Transparent = -2, Translucent = -3;

    /// <summary>
    /// Interpolator f(t) = t², so half the duration gives a fraction of 0.25; the Transition test
    /// relies on this for 500 of 1000 ms.
    /// </summary>
    class Square : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input * input;
    }

    /// <summary>
    /// Each edge is compared after rounding to two decimal places, so float error in the
    /// interpolation does not fail a test.
    /// </summary>
    static void AssertRect(RectF expected, RectF actual)
    {
        Assert.Equal(expected.Left, actual.Left, 2);
        Assert.Equal(expected.Top, actual.Top, 2);
        Assert.Equal(expected.Right, actual.Right, 2);
        Assert.Equal(expected.Bottom, actual.Bottom, 2);
    }

    /// <summary>
    /// Blends each edge linearly from a (f = 0) to b (f = 1); e.g. f = 0.25 between (0,0,100,50)
    /// and (100,50,300,150) gives (25,12.5,150,75).
    /// </summary>
    static RectF Between(RectF a, RectF b, float f) =>
        new RectF(a.Left + f * (b.Left - a.Left), a.Top + f * (b.Top - a.Top), a.Right + f * (b.Right - a.Right), a.Bottom + f * (b.Bottom - a.Bottom));

    /// <summary>
    /// A crop must lie inside the bounds, with 0.01 of slack for float rounding, and must keep the
    /// viewport's width-to-height ratio to two decimals.
    /// </summary>
    static void AssertCrop(RectF crop, RectF bounds, RectF viewport)
    {
        Assert.True(crop.Left >= bounds.Left - 0.01f && crop.Top >= bounds.Top - 0.01f, crop.ToString());
        Assert.True(crop.Right <= bounds.Right + 0.01f && crop.Bottom <= bounds.Bottom + 0.01f, crop.ToString());
        Assert.Equal(viewport.Width() / viewport.Height(), crop.Width() / crop.Height(), 2);
    }

    [Fact]
    public void ShimmerLayout_ShowsHidesStartsStops()
    {
        var layout = new ShimmerFrameLayout(new Context());
        Assert.Same(layout, layout.SetShimmer(new Shimmer.AlphaHighlightBuilder().Build()));
        // ShowShimmer(false) makes the shimmer visible but leaves it stopped; ShowShimmer(true),
        // further down, makes it visible and starts it.
        layout.ShowShimmer(false);
        Assert.True(layout.IsShimmerVisible);
        Assert.False(layout.IsShimmerStarted);
        layout.StartShimmer();
        Assert.True(layout.IsShimmerStarted);
        // Hiding is expected to stop a started shimmer as well.
        layout.HideShimmer();
        Assert.False(layout.IsShimmerVisible);
        Assert.False(layout.IsShimmerStarted);
        layout.ShowShimmer(true);
        Assert.True(layout.IsShimmerVisible && layout.IsShimmerStarted);
        layout.StopShimmer();
        Assert.False(layout.IsShimmerStarted);
        // Even after an explicit StopShimmer, attaching to a window is expected to start the
        // shimmer again, and detaching stops it.
        layout.OnAttachedToWindow();
        Assert.True(layout.IsShimmerStarted);
        layout.OnDetachedFromWindow();
        Assert.False(layout.IsShimmerStarted);
    }

    [Fact]
    public void ShimmerDrawable_StartsOnlyWithShimmer_OpacityFromAlpha()
    {
        var drawable = new ShimmerDrawable();
        // With no shimmer set, StartShimmer has no effect and the drawable reports Transparent.
        drawable.StartShimmer();
        Assert.False(drawable.IsShimmerStarted);
        Assert.Equal(Transparent, drawable.Opacity);

        // A base alpha of 0.5 gives Translucent and 1 gives Opaque; setting the drawable's own
        // alpha to 0 then turns it back to Transparent.
        drawable.SetShimmer(new Shimmer.ColorHighlightBuilder().SetBaseAlpha(0.5f)!.Build());
        drawable.StartShimmer();
        Assert.True(drawable.IsShimmerStarted);
        Assert.Equal(Translucent, drawable.Opacity);
        drawable.StopShimmer();
        Assert.False(drawable.IsShimmerStarted);

        drawable.SetShimmer(new Shimmer.ColorHighlightBuilder().SetBaseAlpha(1f)!.Build());
        Assert.Equal(Opaque, drawable.Opacity);
        drawable.SetAlpha(0);
        Assert.Equal(Transparent, drawable.Opacity);
    }

    [Fact]
    public unsafe void JavaMadeObject_GetsManagedTypeFromRegistrations()
    {
        // Creates a new Java instance through the class's no-argument constructor signature ()V
        // and keeps only its raw handle.
        var members = new XAPeerMembers("com/facebook/shimmer/Shimmer$ColorHighlightBuilder", typeof(Java.Lang.Object));
        var handle = members.InstanceMethods.StartCreateInstance("()V", typeof(Java.Lang.Object), null).Handle;

        // TransferLocalRef hands the local reference over to GetObject. The test expects the
        // registered binding type for that Java class to come back, not a plain Java.Lang.Object.
        var peer = Java.Lang.Object.GetObject<Java.Lang.Object>(handle, JniHandleOwnership.TransferLocalRef);

        var builder = Assert.IsType<Shimmer.ColorHighlightBuilder>(peer);
        // The setter returns the same builder, so calls can be chained.
        Assert.Same(builder, builder.SetRepeatCount(2));
        Assert.IsType<Shimmer>(builder.Build());
    }

    [Fact]
    public void Transition_InterpolatesWithItsInterpolator_Clamped()
    {
        var src = new RectF(0, 0, 100, 50);
        var dst = new RectF(100, 50, 300, 150);
        var transition = new Transition(src, dst, 1000, new Square());

        // With the Square interpolator, 500 of 1000 ms gives 0.25. Times before 0 or past the
        // duration are clamped to the source and destination rectangles.
        AssertRect(Between(src, dst, 0.25f), transition.GetInterpolatedRect(500));
        AssertRect(src, transition.GetInterpolatedRect(-200));
        AssertRect(dst, transition.GetInterpolatedRect(5000));
    }

    [Fact]
    public void Generator_ChainsCropsInBounds_AndAppliesNewSettings()
    {
        var generator = new RandomTransitionGenerator();
        var bounds = new RectF(10, 20, 1010, 520);
        var viewport = new RectF(0, 0, 300, 200);

        // The bounds are 1000 x 500 and the viewport has a 3:2 ratio. The default duration is
        // 10000 ms, so 2500 ms is a fraction of 0.25, which is then passed through
        // AccelerateDecelerateInterpolator.
        var first = generator.GenerateNextTransition(bounds, viewport);
        AssertCrop(first.SourceRect, bounds, viewport);
        AssertCrop(first.DestinyRect, bounds, viewport);
        Assert.Equal(10000, first.Duration);
        var f = new AccelerateDecelerateInterpolator().GetInterpolation(0.25f);
        AssertRect(Between(first.SourceRect, first.DestinyRect, f), first.GetInterpolatedRect(2500));

        // The new settings apply to the next transition. It starts where the first one ended,
        // lasts 400 ms and is linear, so 100 ms gives exactly 0.25.
        generator.SetTransitionDuration(400);
        generator.SetTransitionInterpolator(new LinearInterpolator());
        var second = generator.GenerateNextTransition(bounds, viewport);
        AssertRect(first.DestinyRect, second.SourceRect);
        AssertCrop(second.DestinyRect, bounds, viewport);
        Assert.Equal(400, second.Duration);
        AssertRect(Between(second.SourceRect, second.DestinyRect, 0.25f), second.GetInterpolatedRect(100));

        // For a viewport of another ratio (100 x 400, or 1:4), the test expects the new source not
        // to reuse the last destination, and to fit the tall ratio inside the bounds.
        var tall = new RectF(0, 0, 100, 400);
        var third = generator.GenerateNextTransition(bounds, tall);
        Assert.NotEqual(second.DestinyRect.Left, third.SourceRect.Left);
        AssertCrop(third.SourceRect, bounds, tall);
    }
}
