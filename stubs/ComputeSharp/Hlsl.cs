/*
 * Stand-in for ComputeSharp's HLSL types (float3, float4, Hlsl intrinsics), which are not served
 * here. The vector types and the intrinsics the shaders call do their arithmetic on the CPU.
 */
using System;

namespace ComputeSharp
{
    public struct float3
    {
        public float X;
        public float Y;
        public float Z;

        public float3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static float3 operator +(float3 a, float b) => new(a.X + b, a.Y + b, a.Z + b);

        public static float3 operator -(float3 a, float3 b) => new(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    }

    public struct float4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public float4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public float3 RGB
        {
            readonly get => new(X, Y, Z);
            set
            {
                X = value.X;
                Y = value.Y;
                Z = value.Z;
            }
        }
    }

    /// <summary>
    /// These bodies compute on the CPU, unlike ComputeSharp, whose Hlsl methods are meant for
    /// shader code and throw when called from ordinary C#.
    /// </summary>
    public static class Hlsl
    {
        public static float Dot(float3 a, float3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static float Saturate(float x) => Math.Clamp(x, 0f, 1f);

        public static float3 Saturate(float3 x) => new(Saturate(x.X), Saturate(x.Y), Saturate(x.Z));

        public static float3 Abs(float3 x) => new(Math.Abs(x.X), Math.Abs(x.Y), Math.Abs(x.Z));

        public static float Max(float a, float b) => Math.Max(a, b);

        public static float SmoothStep(float min, float max, float x)
        {
            float t = Saturate((x - min) / (max - min));
            return t * t * (3f - 2f * t);
        }

        public static float4 Lerp(float4 a, float4 b, float s) =>
            new(a.X + (b.X - a.X) * s, a.Y + (b.Y - a.Y) * s, a.Z + (b.Z - a.Z) * s, a.W + (b.W - a.W) * s);
    }
}
