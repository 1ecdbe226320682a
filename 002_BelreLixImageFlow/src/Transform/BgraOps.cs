using System;
using System.Drawing;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BelreLix.ImageFlow.Transform;

/// <summary>
/// Manual, memory-direct 32bpp BGRA kernels for the drawing/blend phase. All buffers are assumed
/// little-endian so a little-endian dword is B | G<<8 | R<<16 | A<<24 — A lives in the top byte.
/// </summary>
internal static class BgraOps {

    /// <summary>Bytes per pixel of the 32bpp BGRA buffers these kernels work on.</summary>
    public const int Bpp = 4;

    /// <summary>Per-byte lerp of a and b by 0..256 (w is 0..256 → (256-w) weight for a): (a*(256-w) + b*w) >> 8. </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static uint LerpPacked(uint a, uint b, uint w) {
        // w runs 0..256, so each 8-bit channel times its weight stays at or below 0xFF00 and two
        // of them fit in a 16-bit lane without spilling into the next channel.
        uint inv = 256U - w;
        // Blue and red are lerped together in the low and high halves of one 32-bit word, so the
        // sum is at most 255*256 per lane.
        uint lo = (a & 0x00FF00FFu) * inv + (b & 0x00FF00FFu) * w;
        uint hi = ((a >> 8) & 0x00FF00FFu) * inv + ((b >> 8) & 0x00FF00FFu) * w;
        // lo is shifted down to drop the fraction, while hi already carries green and alpha in the
        // upper byte of each lane and only needs masking.
        return ((lo >> 8) & 0x00FF00FFu) | (hi & 0xFF00FF00u);
    }

    /// <summary>Buffer-to-buffer resize into the destination rect: outputs larger than 1920x1080 pixels → nearest, everything else → bilinear.</summary>
    public static void Resize(nint src, int srcStride, Rectangle srcRect, nint dst, int dstStride, Rectangle dstRect) {
        long dstPixels = (long)dstRect.Width * dstRect.Height;
        // 2073600 is 1920*1080, so an output of exactly 1080p still goes the bilinear way.
        if (dstPixels > 2073600) {
            // 大画质预览（>1080p）走最近邻：小预览窗口在宽屏下放大倍数大，双线性插值耗时，近邻足够且快
            ResizeNearest(src, srcStride, srcRect, dst, dstStride, dstRect);
        } else {
            ResizeBilinear(src, srcStride, srcRect, dst, dstStride, dstRect);
        }
    }

    public static unsafe void ResizeNearest(nint src, int srcStride, Rectangle srcRect, nint dst, int dstStride, Rectangle dstRect) {
        if (dstRect.Width <= 0 || dstRect.Height <= 0 || srcRect.Width <= 0 || srcRect.Height <= 0) {
            return;
        }
        // With equal sizes the bilinear path takes its plain row copy, so no coordinate table is
        // built here.
        if (srcRect.Width == dstRect.Width && srcRect.Height == dstRect.Height) {
            ResizeBilinear(src, srcStride, srcRect, dst, dstStride, dstRect); // identity → exact copy
            return;
        }
        // The x offsets are computed once and reused by every row, which takes the division out of
        // the inner loop.
        nint tableBuf = Marshal.AllocHGlobal(dstRect.Width * 4);
        try {
            int* offX = (int*)tableBuf;
            for (int x = 0; x < dstRect.Width; x++) {
                // Example: srcRect.X=0, srcW=640 and dstW=1280 give x=3 → source column 1 → byte
                // offset 4.
                offX[x] = (int)(srcRect.X + (long)x * srcRect.Width / dstRect.Width) << 2; // byte offset into the source row
            }
            for (int y = 0; y < dstRect.Height; y++) {
                // The 64-bit product keeps y*srcH from overflowing on large frames, and integer
                // division always rounds down, so srcY stays inside srcRect.
                int srcY = srcRect.Y + (int)((long)y * srcRect.Height / dstRect.Height);
                byte* srcRow = (byte*)(src + (nint)((long)srcY * srcStride));
                byte* dstRow = (byte*)(dst + (nint)((long)(dstRect.Y + y) * dstStride) + (dstRect.X << 2));
                for (int x = 0; x < dstRect.Width; x++) {
                    *(int*)(dstRow + (x << 2)) = *(int*)(srcRow + offX[x]);
                }
            }
        } finally {
            Marshal.FreeHGlobal(tableBuf);
        }
    }

    /// <summary>
    /// Separable bilinear with Q8 fixed point. Identity size → row copy; vertical-only → a single lerp-row pass; general case → a per-row
    /// horizontal lerp into a dstW*4 intermediate, then a per-row vertical lerp across it. The tables are filled once per axis with the
    /// pixel-centre aligned, clamped source coordinate.
    /// </summary>
    public static unsafe void ResizeBilinear(nint src, int srcStride, Rectangle srcRect, nint dst, int dstStride, Rectangle dstRect) {
        if (dstRect.Width <= 0 || dstRect.Height <= 0 || srcRect.Width <= 0 || srcRect.Height <= 0) {
            return;
        }
        bool sameWidth = srcRect.Width == dstRect.Width;
        bool sameHeight = srcRect.Height == dstRect.Height;

        if (sameWidth && sameHeight) {
            uint rowBytesUInt = (uint)(dstRect.Width * 4);
            for (int y = 0; y < dstRect.Height; y++) {
                byte* srcRow = (byte*)(src + (nint)((long)(srcRect.Y + y) * srcStride) + (srcRect.X << 2));
                byte* dstRow = (byte*)(dst + (nint)((long)(dstRect.Y + y) * dstStride) + (dstRect.X << 2));
                Buffer.MemoryCopy(srcRow, dstRow, rowBytesUInt, rowBytesUInt);
            }
            return;
        }

        if (sameWidth) {
            // Only the height changes here, so the source rows are blended directly with no
            // horizontal pass; srcXOffset moves each row to srcRect.X.
            VerticalPass(src, srcStride, srcRect.Y, srcRect.Y + srcRect.Height - 1, srcRect.X * 4L, dst, dstStride, dstRect, srcRect);
            return;
        }

        // 构建水平坐标查表（x0、x1、横向权重）供横向缩放
        nint scratch = Marshal.AllocHGlobal(dstRect.Width * 3 * 4);
        try {
            int* offX0 = (int*)scratch;
            int* offX1 = offX0 + dstRect.Width;
            int* wxArr = offX1 + dstRect.Width;
            // The offsets are absolute (srcRect.X is already included), so the rows passed to
            // HorizontalRow begin at column 0 and not at srcRect.X.
            BuildAxisLut(srcRect.X, srcRect.Width, dstRect.Width, offX0, offX1, wxArr, 4);

            if (sameHeight) {
                RunRows(dstRect.Height, oy => {
                    byte* srcRow = (byte*)(src + (nint)((long)(srcRect.Y + oy) * srcStride));
                    byte* dstRow = (byte*)(dst + (nint)((long)(dstRect.Y + oy) * dstStride) + (dstRect.X << 2));
                    HorizontalRow(srcRow, dstRow, dstRect.Width, offX0, offX1, wxArr);
                });
                return;
            }

            // 两轴均缩放：先逐行横向缩放（中间结果行距=dstW*4），再纵向缩放。
            int interStride = dstRect.Width * 4;
            // The intermediate holds every source row of the rect, already scaled to the output
            // width, so the vertical pass can read it with srcRect's row range rebased to 0.
            nint interBuffer = Marshal.AllocHGlobal((nint)interStride * srcRect.Height);
            try {
                RunRows(srcRect.Height, i => {
                    byte* srcRow = (byte*)(src + (nint)((long)(srcRect.Y + i) * srcStride));
                    byte* interRow = (byte*)(interBuffer + (nint)((long)i * interStride));
                    HorizontalRow(srcRow, interRow, dstRect.Width, offX0, offX1, wxArr);
                });
                // rowMin=0 because interBuffer row i holds source row srcRect.Y+i.
                VerticalPass(interBuffer, interStride, 0, srcRect.Height - 1, 0L, dst, dstStride, dstRect, srcRect);
            } finally {
                Marshal.FreeHGlobal(interBuffer);
            }
        } finally {
            Marshal.FreeHGlobal(scratch);
        }
    }

    /// <summary>
    /// One axis of precomputed linear-sample coordinates: for each of dstLen output samples, the two neighbour
    /// indices (already byte-scaled by 'unit') and the fixed-point weight for the later (neighbour) pixel.
    /// </summary>
    private static unsafe void BuildAxisLut(int srcStart, int srcLen, int dstLen, int* off0, int* off1, int* weight, int unit) {
        int lo = srcStart;
        int hi = srcStart + srcLen - 1;
        // This is a 16.16 fixed-point step. Example: srcLen=640, dstLen=1280 → step=32768 (0.5).
        long step = ((long)srcLen << 16) / dstLen;
        // This samples at pixel centres, (i+0.5)*step-0.5. The result can fall below srcStart at
        // the first output pixel, and the clamp below deals with that.
        long pos = ((long)srcStart << 16) + (step >> 1) - 32768L;
        for (int i = 0; i < dstLen; i++, pos += step) {
            int o0 = (int)(pos >> 16);
            int o1 = o0 + 1;
            // Both neighbours are clamped to the edge, so the first and last outputs repeat the
            // edge pixel and never read outside srcRect.
            o0 = o0 < lo ? lo : (o0 > hi ? hi : o0);
            o1 = o1 < lo ? lo : (o1 > hi ? hi : o1);
            off0[i] = o0 * unit;
            off1[i] = o1 * unit;
            // The top 8 bits of the fraction make the weight 0..255, so LerpPacked never receives
            // a weight of 256.
            weight[i] = (int)(pos & 0xFFFFL) >> 8; // 0..255
        }
    }

    /// <summary>Horizontal bilinear of one row: each output pixel is a SWAR lerp of two adjacent source pixels using the precomputed weight.</summary>
    private static unsafe void HorizontalRow(byte* srcRow, byte* dstRow, int dstW, int* offX0, int* offX1, int* wxArr) {
        for (int x = 0; x < dstW; x++) {
            uint s0 = *(uint*)(srcRow + offX0[x]);
            uint s1 = *(uint*)(srcRow + offX1[x]);
            *(uint*)(dstRow + (x << 2)) = LerpPacked(s0, s1, (uint)wxArr[x]);
        }
    }

    /// <summary>
    /// Vertical bilinear over rows rowMin..rowMax of the source: for each output row, reads those two source rows (offset srcXOffset bytes into
    /// each), blends them with a per-row weight (SIMD lerp when the CPU has it, else exact byte math) and writes a
    /// dstRow-wide span into dst. The y coordinates follow the same recipe/clamp as BuildAxisLut.
    /// </summary>
    private static unsafe void VerticalPass(nint srcBase, int srcStrideBytes, int rowMin, int rowMax, long srcXOffset, nint dst, int dstStride, Rectangle dstRect, Rectangle srcRect) {
        int rowBytes = dstRect.Width * 4;
        long yStep = ((long)srcRect.Height << 16) / dstRect.Height;
        long yInit = ((long)rowMin << 16) + (yStep >> 1) - 32768L;
        RunRows(dstRect.Height, oy => {
            // The Q16 recipe is the same as BuildAxisLut, so the vertical sampling lines up with
            // the horizontal sampling.
            long pos = yInit + oy * yStep;
            int y0 = (int)(pos >> 16);
            int wy = (int)(pos & 0xFFFFL) >> 8;
            int statY0 = y0 < rowMin ? rowMin : (y0 > rowMax ? rowMax : y0);
            int statY1 = y0 + 1 < rowMin ? rowMin : (y0 + 1 > rowMax ? rowMax : y0 + 1);
            byte* srcRow0 = (byte*)(srcBase + (nint)((long)statY0 * srcStrideBytes) + srcXOffset);
            byte* srcRow1 = (byte*)(srcBase + (nint)((long)statY1 * srcStrideBytes) + srcXOffset);
            byte* dstRow = (byte*)(dst + (nint)((long)(dstRect.Y + oy) * dstStride) + (dstRect.X << 2));
            // When the weight is zero or both rows clamp to the same edge row, the blend reduces
            // to a copy.
            if (wy == 0 || statY0 == statY1) {
                Buffer.MemoryCopy(srcRow0, dstRow, rowBytes, rowBytes);
                return;
            }
            LerpRows(srcRow0, srcRow1, dstRow, rowBytes, wy);
        });
    }

    /// <summary>o[i] = (r0[i] * (256 - wy) + r1[i] * wy) >> 8 per byte — SIMD (System.Numerics.Vector lerp, 256-bit where the hardware has it) or an exact scalar fallback.</summary>
    private static unsafe void LerpRows(byte* r0, byte* r1, byte* o, int bytes, int wy) {
        int inv = 256 - wy;
        int i = 0;
        // The vector loop covers whole vector widths only, and the scalar loop after it finishes
        // the tail bytes.
        if (Vector.IsHardwareAccelerated) {
            var wyv = new Vector<ushort>((ushort)wy);
            var invv = new Vector<ushort>((ushort)inv);
            int step = Vector<byte>.Count; // 16 (SSE/NEON) or 32 (AVX2)
            while (i <= bytes - step) {
                var a = Unsafe.ReadUnaligned<Vector<byte>>(r0 + i);
                var b = Unsafe.ReadUnaligned<Vector<byte>>(r1 + i);
                Vector.Widen(a, out var aLo, out var aHi);
                Vector.Widen(b, out var bLo, out var bHi);
                // Widening to ushort keeps 255*256 (65280) from overflowing. Since the weights add
                // up to 256, the shifted result always fits back in a byte.
                var lo = Vector.ShiftRightLogical(aLo * invv + bLo * wyv, 8);
                var hi = Vector.ShiftRightLogical(aHi * invv + bHi * wyv, 8);
                Unsafe.WriteUnaligned(o + i, Vector.Narrow(lo, hi));
                i += step;
            }
        }
        for (; i < bytes; i++) {
            o[i] = (byte)(((r0[i] * inv) + (r1[i] * wy)) >> 8);
        }
    }

    /// <summary>
    /// premultiplied-alpha source-over of the whole layer onto dst. Pixels with a=0 are skipped, a=255 is copied, else each channel is
    /// src + ((dst * (255-a)) / 255). result a = sa + ((da * (255-sa)) / 255).
    /// </summary>
    public static unsafe void BlendPremultiplied(nint layer, nint dst, int width, int height) {
        if (width <= 0 || height <= 0) {
            return;
        }
        // Layer and dst must both be tightly packed at width*4 bytes per row, because no stride is
        // taken.
        int rowBytes = width * 4;
        RunRows(height, y => {
            byte* layerPtr = (byte*)(layer + (nint)((long)y * rowBytes));
            byte* dstPtr = (byte*)(dst + (nint)((long)y * rowBytes));
            for (int x = 0; x < width; x++) {
                byte a = layerPtr[3];
                if (a != 0) {
                    if (a == 255) {
                        *(uint*)dstPtr = *(uint*)layerPtr;
                    } else {
                        int inv = 255 - a;
                        // This assumes the colour is premultiplied (channel <= a). Otherwise the
                        // sum can pass 255 and wrap when cast to byte.
                        dstPtr[0] = (byte)(layerPtr[0] + (dstPtr[0] * inv) / 255);
                        dstPtr[1] = (byte)(layerPtr[1] + (dstPtr[1] * inv) / 255);
                        dstPtr[2] = (byte)(layerPtr[2] + (dstPtr[2] * inv) / 255);
                        dstPtr[3] = (byte)(a + (dstPtr[3] * inv) / 255);
                    }
                }
                layerPtr += 4;
                dstPtr += 4;
            }
        });
    }

    // Runs the row body for each row in order on the calling thread.
    private static void RunRows(int rows, Action<int> body) {
        for (int y = 0; y < rows; y++) {
            body(y);
        }
    }

}
