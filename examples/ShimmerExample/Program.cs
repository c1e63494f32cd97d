// Builds a Shimmer with the builder, sets it on a ShimmerFrameLayout, then shows, starts, stops and hides it.
using Android.Content;
using Facebook.Shimmer;

// Each setter returns a nullable builder, hence the ! before the next call in the chain.
var shimmer = new Shimmer.AlphaHighlightBuilder().SetBaseAlpha(0.4f)!.SetRepeatCount(3)!.Build();
var layout = new ShimmerFrameLayout(new Context());

void Print(string step) =>
    Console.WriteLine($"{step,-20} visible={layout.IsShimmerVisible} started={layout.IsShimmerStarted}");

// ReferenceEquals checks that SetShimmer returns the layout itself, which is what allows calls on
// it to be chained.
Console.WriteLine($"built {shimmer!.GetType().FullName}; setShimmer returns the layout: {ReferenceEquals(layout.SetShimmer(shimmer), layout)}");
Print("new layout");
// false shows the shimmer without starting its animation; the later ShowShimmer(true) both shows
// and starts it.
layout.ShowShimmer(false);
Print("showShimmer(false)");
layout.StartShimmer();
Print("startShimmer()");
layout.StopShimmer();
Print("stopShimmer()");
layout.HideShimmer();
Print("hideShimmer()");
layout.ShowShimmer(true);
Print("showShimmer(true)");

var drawable = new ShimmerDrawable();
drawable.SetShimmer(shimmer);
drawable.StartShimmer();
// Opacity is printed as its raw PixelFormat number.
Console.WriteLine($"drawable started={drawable.IsShimmerStarted} opacity={drawable.Opacity} (PixelFormat)");
