// Stands in for CommunityToolkit.WinUI.Lottie's LottieVisualSource (package CommunityToolkit.WinUI.Lottie, not served
// here), whose real work is a Lottie renderer. This plain stand-in reads the Lottie JSON's size, frame rate and
// in/out frames, and hands AnimatedVisualPlayer an empty visual of that size and length: nothing is drawn.
using System.Numerics;
using System.Text.Json;
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml.Controls;
using Windows.Storage.Streams;

namespace CommunityToolkit.WinUI.Lottie;

public sealed partial class LottieVisualSource : IAnimatedVisualSource
{
    private Vector2 size;
    private TimeSpan duration;

    public async Task SetSourceAsync(IInputStream stream)
    {
        using var json = await JsonDocument.ParseAsync(stream.AsStreamForRead());
        var root = json.RootElement;
        size = new Vector2((float)root.GetProperty("w").GetDouble(), (float)root.GetProperty("h").GetDouble());
        var frames = root.GetProperty("op").GetDouble() - root.GetProperty("ip").GetDouble();
        duration = TimeSpan.FromSeconds(frames / root.GetProperty("fr").GetDouble());
    }

    public IAnimatedVisual TryCreateAnimatedVisual(Compositor compositor, out object diagnostics)
    {
        diagnostics = null!;
        var visual = compositor.CreateContainerVisual();
        visual.Size = size;
        return new EmptyAnimatedVisual(visual, size, duration);
    }

    private sealed partial class EmptyAnimatedVisual(ContainerVisual root, Vector2 size, TimeSpan duration) : IAnimatedVisual
    {
        public Vector2 Size => size;

        public Visual RootVisual => root;

        public TimeSpan Duration => duration;

        public void Dispose() => root.Dispose();
    }
}
