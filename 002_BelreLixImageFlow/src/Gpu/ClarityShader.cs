using ComputeSharp;
using ComputeSharp.D2D1;

namespace BelreLix.ImageFlow.Gpu;

/// <summary>
/// Clarity pixel shader: boosts local contrast against a blurred copy of the input,
/// then lifts highlights and shadows weighted by the blurred luminance.
/// </summary>
/// <param name="clarity">Clarity factor applied to the difference between source and blurred luminance.</param>
/// <param name="highlights">Highlight boost, weighted by how bright the blurred luminance is.</param>
/// <param name="shadows">Shadow lift, weighted by how dark the blurred luminance is.</param>
[D2DInputCount(2)]
[D2DInputSimple(0)]
[D2DInputSimple(1)]
[D2DGeneratedPixelShaderDescriptor]
[D2DShaderProfile(D2D1ShaderProfile.PixelShader40Level91)]
internal readonly partial struct ClarityShader(float clarity, float highlights, float shadows) : ID2D1PixelShader
{
    public float4 Execute()
    {
        float4 src = D2D1.GetInput(0);
        float4 blur = D2D1.GetInput(1);
        float3 lumWeights = new float3(0.299f, 0.587f, 0.114f);

        float lumSrc = Hlsl.Dot(src.RGB, lumWeights);
        float lumBlur = Hlsl.Dot(blur.RGB, lumWeights);
        // A clarity of 0.5 adds the full source-minus-blur difference; for example lumSrc 0.6 and
        // lumBlur 0.5 give 0.6 + 0.5*2*0.1 = 0.7.
        float lum = lumSrc + clarity * 2.0f * (lumSrc - lumBlur);
        // Highlight weight rises smoothly from 0 at blurred luminance 0.5 to 1 at 1.0; the shadow
        // weight mirrors it over 0 to 0.5, so at most one is non-zero.
        float highlightMask = Hlsl.SmoothStep(0.5f, 1.0f, lumBlur);
        float shadowMask = 1.0f - Hlsl.SmoothStep(0.0f, 0.5f, lumBlur);
        lum *= 1.0f + highlights * 0.7f * highlightMask;
        // The (1 - saturate(lum)) factor shrinks the lift as luminance nears 1, so shadows that
        // are already bright barely move.
        lum += shadows * 0.3f * shadowMask * (1.0f - Hlsl.Saturate(lum));

        // 只調亮度、保色相：整體平移 (lum - lumSrc)，再 clamp。
        float4 result = src;
        // Adding one offset to all three channels keeps their differences, so hue holds until a
        // channel clamps; alpha is left as it was.
        result.RGB = Hlsl.Saturate(src.RGB + (lum - lumSrc));
        return result;
    }
}
