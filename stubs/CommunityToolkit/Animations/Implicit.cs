// Stands in for CommunityToolkit.WinUI.Animations.Implicit (package CommunityToolkit.WinUI.Animations, not served
// here): the attached ShowAnimations / HideAnimations, handed to the composition layer as the element's implicit
// show and hide animations.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Hosting;

namespace CommunityToolkit.WinUI.Animations;

public static class Implicit
{
    public static readonly DependencyProperty ShowAnimationsProperty =
        DependencyProperty.RegisterAttached("ShowAnimations", typeof(ImplicitAnimationSet), typeof(Implicit), new PropertyMetadata(null, OnShowAnimationsChanged));

    public static readonly DependencyProperty HideAnimationsProperty =
        DependencyProperty.RegisterAttached("HideAnimations", typeof(ImplicitAnimationSet), typeof(Implicit), new PropertyMetadata(null, OnHideAnimationsChanged));

    public static ImplicitAnimationSet GetShowAnimations(UIElement element) => (ImplicitAnimationSet)element.GetValue(ShowAnimationsProperty);

    public static void SetShowAnimations(UIElement element, ImplicitAnimationSet value) => element.SetValue(ShowAnimationsProperty, value);

    public static ImplicitAnimationSet GetHideAnimations(UIElement element) => (ImplicitAnimationSet)element.GetValue(HideAnimationsProperty);

    public static void SetHideAnimations(UIElement element, ImplicitAnimationSet value) => element.SetValue(HideAnimationsProperty, value);

    private static void OnShowAnimationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The set is built once, when the property is set; animations added to it afterwards are
        // ignored here, unlike the toolkit, which rebuilds the group when the set changes.
        if (d is UIElement element)
            ElementCompositionPreview.SetImplicitShowAnimation(element, (e.NewValue as ImplicitAnimationSet)?.Build(element));
    }

    private static void OnHideAnimationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is UIElement element)
            ElementCompositionPreview.SetImplicitHideAnimation(element, (e.NewValue as ImplicitAnimationSet)?.Build(element));
    }
}
