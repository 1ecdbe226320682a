using ComputeSharp;
using ComputeSharp.D2D1;

namespace BelreLix.ImageFlow.Gpu;

/// <summary>
/// Temporal denoise pixel shader: blends the current frame into the history accumulator.
/// Where a pixel barely changed the result keeps (1 - keep) of the history, which evens out sensor
/// noise; where it changed a lot (motion) the current pixel is taken as is, so moving parts do
/// not ghost.
/// </summary>
/// <param name="keep">Weight of the current frame for a still pixel (0.1 .. 1; 1 = no denoise).</param>
/// <param name="motionLow">Change (0..1, largest of the colour channels) below which a pixel counts as still.</param>
/// <param name="motionHigh">Change above which a pixel counts as moving; between the two the weight fades.</param>
[D2DInputCount(2)]
[D2DInputSimple(0)]
[D2DInputSimple(1)]
[D2DGeneratedPixelShaderDescriptor]
[D2DShaderProfile(D2D1ShaderProfile.PixelShader40Level91)]
internal readonly partial struct TemporalDenoiseShader(float keep, float motionLow, float motionHigh) : ID2D1PixelShader
{
    public float4 Execute()
    {
        float4 current = D2D1.GetInput(0);
        float4 history = D2D1.GetInput(1);

        float3 diff = Hlsl.Abs(current.RGB - history.RGB);
        float change = Hlsl.Max(diff.X, Hlsl.Max(diff.Y, diff.Z));
        // 0 for a still pixel, 1 for a moving one.
        float motion = Hlsl.SmoothStep(motionLow, motionHigh, change);
        float weight = keep + (1.0f - keep) * motion;
        return Hlsl.Lerp(history, current, weight);
    }
}
