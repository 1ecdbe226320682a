/*
 * Stand-in for Win2D's effects (Microsoft.Graphics.Canvas.Effects): the effect objects hold their
 * source and settings; a plain stand-in, nothing is rendered.
 */
using System.Numerics;

namespace Microsoft.Graphics.Canvas.Effects
{
    public enum EffectBorderMode
    {
        Soft = 0,
        Hard = 1,
    }

    public sealed class GaussianBlurEffect : ICanvasImage
    {
        public float BlurAmount { get; set; } = 3.0f;

        public EffectBorderMode BorderMode { get; set; }

        public ICanvasImage? Source { get; set; }

        public void Dispose()
        {
        }
    }

    public sealed class Transform3DEffect : ICanvasImage
    {
        public CanvasImageInterpolation InterpolationMode { get; set; } = CanvasImageInterpolation.Linear;

        public Matrix4x4 TransformMatrix { get; set; } = Matrix4x4.Identity;

        public ICanvasImage? Source { get; set; }

        public void Dispose()
        {
        }
    }
}
