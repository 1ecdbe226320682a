// Stands in for CommunityToolkit.WinUI.Animations.ImplicitAnimationSet (package CommunityToolkit.WinUI.Animations,
// not served here): the animations an element runs together when it is shown or hidden (see Implicit).
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Hosting;

namespace CommunityToolkit.WinUI.Animations;

public partial class ImplicitAnimationSet : DependencyObjectCollection
{
    internal CompositionAnimationGroup Build(UIElement element)
    {
        var compositor = ElementCompositionPreview.GetElementVisual(element).Compositor;
        var group = compositor.CreateAnimationGroup();
        foreach (var item in this)
        {
            if (item is OpacityAnimation animation)
                group.Add(animation.Build(compositor));
        }

        return group;
    }
}
