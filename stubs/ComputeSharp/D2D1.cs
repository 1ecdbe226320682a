/*
 * Stand-in for ComputeSharp.D2D1 (Direct2D pixel shaders written in C#) and its WinUI effect
 * PixelShaderEffect<T>, not served here. A plain stand-in: the attributes and interface a shader
 * declares, and an effect that holds its sources and constant buffer for Win2D's stand-in. There is
 * no Direct2D here, so D2D1.GetInput has no pixel to give.
 */
using System;
using Microsoft.Graphics.Canvas;

namespace ComputeSharp.D2D1
{
    public enum D2D1ShaderProfile
    {
        PixelShader40Level91,
        PixelShader40Level93,
        PixelShader40,
        PixelShader41,
        PixelShader50,
    }

    /// <summary>A pixel shader: Execute returns the colour of one output pixel.</summary>
    public interface ID2D1PixelShader
    {
        float4 Execute();
    }

    public static class D2D1
    {
        public static float4 GetInput(int index) =>
            throw new PlatformNotSupportedException("Direct2D pixel shaders run only on Windows.");
    }

    [AttributeUsage(AttributeTargets.Struct)]
    public sealed class D2DInputCountAttribute(int count) : Attribute
    {
        public int Count { get; } = count;
    }

    [AttributeUsage(AttributeTargets.Struct, AllowMultiple = true)]
    public sealed class D2DInputSimpleAttribute(int index) : Attribute
    {
        public int Index { get; } = index;
    }

    [AttributeUsage(AttributeTargets.Struct)]
    public sealed class D2DGeneratedPixelShaderDescriptorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Struct)]
    public sealed class D2DShaderProfileAttribute(D2D1ShaderProfile profile) : Attribute
    {
        public D2D1ShaderProfile Profile { get; } = profile;
    }
}

namespace ComputeSharp.D2D1.WinUI
{
    /// <summary>A Win2D effect running the pixel shader T over its sources.</summary>
    public sealed class PixelShaderEffect<T> : ICanvasImage
        where T : unmanaged, ID2D1PixelShader
    {
        public SourceCollection Sources { get; } = new();

        public T ConstantBuffer { get; set; }

        public void Dispose()
        {
        }

        public sealed class SourceCollection
        {
            private readonly ICanvasImage?[] sources = new ICanvasImage?[16];

            public ICanvasImage? this[int index]
            {
                get => sources[index];
                set => sources[index] = value;
            }
        }
    }
}
