// Generates a few Ken Burns transitions for a drawable and a viewport and prints interpolated rectangles.
using Android.Graphics;
using Android.Views.Animations;
using RenraRo.KenBurnsViewLib;

// Transitions last 4000 ms with linear easing until the settings change on the third pass.
var generator = new RandomTransitionGenerator(4000, new LinearInterpolator());
var drawable = new RectF(0, 0, 1920, 1080);
var viewport = new RectF(0, 0, 400, 300);

for (int i = 1; i <= 3; i++)
{
    if (i == 3)
    {
        generator.SetTransitionDuration(2000);
        generator.SetTransitionInterpolator(new AccelerateDecelerateInterpolator());
    }
    var transition = generator.GenerateNextTransition(drawable, viewport);
    Console.WriteLine($"transition {i}: {transition.SourceRect} -> {transition.DestinyRect} in {transition.Duration} ms");
    // The same times are sampled for every transition, so for the third, which lasts 2000 ms,
    // three of them fall at or after its end.
    foreach (long ms in new long[] { 0, 1000, 2000, 3000, 4000 })
    {
        Console.WriteLine($"  at {ms,4} ms: {transition.GetInterpolatedRect(ms)}");
    }
}
