// Stands in for CommunityToolkit.WinUI.Animations.OpacityAnimation (package CommunityToolkit.WinUI.Animations, not
// served here): fades an element's visual from From (or where it is) to To over Duration.
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI.Animations;

public partial class OpacityAnimation : DependencyObject
{
    public double? From { get; set; }

    public double? To { get; set; }

    public TimeSpan? Duration { get; set; }

    internal CompositionAnimation Build(Compositor compositor)
    {
        var animation = compositor.CreateScalarKeyFrameAnimation();
        animation.Target = "Opacity";
        animation.Duration = Duration ?? TimeSpan.FromMilliseconds(400);
        if (From is double from)
            animation.InsertKeyFrame(0f, (float)from);
        animation.InsertKeyFrame(1f, (float)(To ?? 1d));
        return animation;
    }
}
