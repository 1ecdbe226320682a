/*
 * Converts frames between YUV layouts (NV12, I420, YUY2) and 32-bit BGRA in unmanaged memory,
 * using 16.16 fixed-point integer arithmetic for a limited-range matrix. Each public entry point
 * checks the dimensions, then walks the image one row at a time, or one pair of rows for NV12,
 * where two luma rows share one chroma row. The NV12, YUY2 and BGRA-to-NV12 workers run an 8-pixel
 * AVX2 loop when the CPU supports it and finish the rest of the row two pixels at a time with a
 * scalar loop that uses the same integer formula. I420 uses only the scalar loop. Planes are read
 * and written with no row padding: a luma row is width bytes and a BGRA row is width*4 bytes. The
 * only shared state is the read-only vector constants and shuffle masks held in static fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace BelreLix.ImageFlow.Transform;

/// <summary>
/// YUV to BGRA color conversion. Pure interop with no dependency on Graph or
/// MediaFoundation. Accepts native pointers, writes to native buffers.
///
/// <para><strong>Formats:</strong> NV12 (semi-planar), YUY2 (packed). Each has a
/// BT.709 limited-range scalar path and an AVX2-accelerated pair/quad path.</para>
/// </summary>
internal static class BgraConverter
{
    /// <summary>
    /// Half of 2^16, added before every &gt;&gt;16 so fixed-point results round to nearest instead
    /// of truncating.
    /// </summary>
    private const int Round = 32768;
    /// <summary>
    /// The decode coefficients (YScale, RCr, GCb, GCr, BCb) are multiplied by a biased luma or
    /// chroma value, and the sum is shifted right by 16.
    /// </summary>
    private const int YScale = 76309;   // round(255/219 * 65536)
    private const int RCr = 117489;      // ≈ 1.793 * 65536
    private const int GCb = -13975;      // ≈ -0.213 * 65536
    private const int GCr = -34925;      // ≈ -0.533 * 65536
    private const int BCb = 138438;      // ≈ 2.112 * 65536
    /// <summary>
    /// YR+YG+YB = 56284, which is about 219/255*65536, so full-scale RGB lands on the 16..235 luma
    /// span once 16 is added.
    /// </summary>
    private const int YR = 11966;        // ≈ 0.183 * 65536
    private const int YG = 40254;        // ≈ 0.614 * 65536
    private const int YB = 4064;         // ≈ 0.062 * 65536
    /// <summary>
    /// Each Cb and Cr coefficient row sums to about zero (CbB+CbG+CbR = -1, CrB+CrG+CrR = 0), so a
    /// gray block encodes to chroma 128.
    /// </summary>
    private const int CbR = -6596;       // ≈ -0.101 * 65536
    private const int CbG = -22189;      // ≈ -0.339 * 65536
    private const int CbB = 28784;       // ≈ 0.439 * 65536
    private const int CrR = 28784;       // ≈ 0.439 * 65536
    private const int CrG = -26145;      // ≈ -0.399 * 65536
    private const int CrB = -2639;       // ≈ -0.040 * 65536
    /// <summary>
    /// Chroma encoding multiplies the sum of a 2x2 block, so the extra factor of 4 is folded into a
    /// &gt;&gt;18 instead of averaging first.
    /// </summary>
    private const int RoundQuad = 1 << 17; // rounding for sums scaled by 2^18

    // AVX2 per-lane broadcast constants.

    private static readonly Vector256<int> vec16 = Vector256.Create(16);
    /// <summary>
    /// vec16 and vec128 are the luma floor and chroma midpoint; vec255 is both the clamp ceiling
    /// and the byte mask used when splitting BGRA channels.
    /// </summary>
    private static readonly Vector256<int> vec128 = Vector256.Create(128);
    private static readonly Vector256<int> vec255 = Vector256.Create(255);
    private static readonly Vector256<int> vecRound = Vector256.Create(Round);
    private static readonly Vector256<int> vecYScale = Vector256.Create(YScale);
    private static readonly Vector256<int> vecRCr = Vector256.Create(RCr);
    private static readonly Vector256<int> vecGCb = Vector256.Create(GCb);
    private static readonly Vector256<int> vecGCr = Vector256.Create(GCr);
    private static readonly Vector256<int> vecBCb = Vector256.Create(BCb);
    /// <summary>
    /// ORed into every output pixel so the alpha byte is always 255.
    /// </summary>
    private static readonly Vector256<int> vecAlpha = Vector256.Create(unchecked((int)0xFF000000));

    // NV12 U/V duplication shuffles — even/odd UV pairs shared by two pixels.

    private static readonly Vector128<byte> maskNv12DupU = Vector128.Create(
        (byte)0, 0, 2, 2, 4, 4, 6, 6,
        (byte)128, 128, 128, 128, 128, 128, 128, 128);
    /// <summary>
    /// Each chroma byte is repeated twice, which expands 4 U/V pairs to 8 per-pixel lanes. Indices
    /// of 128 have the high bit set, so the shuffle writes zero there; the widening conversion
    /// reads only the low 8 bytes anyway.
    /// </summary>
    private static readonly Vector128<byte> maskNv12DupV = Vector128.Create(
        (byte)1, 1, 3, 3, 5, 5, 7, 7,
        (byte)128, 128, 128, 128, 128, 128, 128, 128);

    // YUY2 shuffles — even bytes are Y, odd are U/V.

    private static readonly Vector128<byte> maskYuy2Y = Vector128.Create(
        (byte)0, 2, 4, 6, 8, 10, 12, 14,
        (byte)128, 128, 128, 128, 128, 128, 128, 128);
    /// <summary>
    /// In a Y0 U Y1 V group, U sits at offset 1 and V at offset 3, so these masks take offsets
    /// 1,5,9,13 and 3,7,11,15, each twice.
    /// </summary>
    private static readonly Vector128<byte> maskYuy2DupU = Vector128.Create(
        (byte)1, 1, 5, 5, 9, 9, 13, 13,
        (byte)128, 128, 128, 128, 128, 128, 128, 128);
    private static readonly Vector128<byte> maskYuy2DupV = Vector128.Create(
        (byte)3, 3, 7, 7, 11, 11, 15, 15,
        (byte)128, 128, 128, 128, 128, 128, 128, 128);

    // BGRA→NV12 constants

    private static readonly Vector256<int> vecYR = Vector256.Create(YR);
    private static readonly Vector256<int> vecYG = Vector256.Create(YG);
    private static readonly Vector256<int> vecYB = Vector256.Create(YB);
    private static readonly Vector256<int> vecCbR = Vector256.Create(CbR);
    private static readonly Vector256<int> vecCbG = Vector256.Create(CbG);
    private static readonly Vector256<int> vecCbB = Vector256.Create(CbB);
    private static readonly Vector256<int> vecCrR = Vector256.Create(CrR);
    private static readonly Vector256<int> vecCrG = Vector256.Create(CrG);
    private static readonly Vector256<int> vecCrB = Vector256.Create(CrB);
    private static readonly Vector256<int> vecRoundQuad = Vector256.Create(RoundQuad);
    private static readonly Vector128<byte> maskLaneByte0Half = Vector128.Create(
        (byte)0, 4, 8, 12,
        (byte)128, 128, 128, 128,
        (byte)128, 128, 128, 128,
        (byte)128, 128, 128, 128);
    /// <summary>
    /// A 256-bit byte shuffle works within each 128-bit lane. This mask gathers byte 0 of each int
    /// into the first dword of lane 0 (pixels 0-3) and of lane 1 (pixels 4-7).
    /// </summary>
    private static readonly Vector256<byte> maskLaneByte0 = Vector256.Create(maskLaneByte0Half, maskLaneByte0Half);
    private static readonly Vector128<byte> maskChromaPackHalf = Vector128.Create(
        (byte)0, 1, 4, 5,
        (byte)128, 128, 128, 128,
        (byte)128, 128, 128, 128,
        (byte)128, 128, 128, 128);
    /// <summary>
    /// Takes bytes 0 and 1 (U, V) from ints 0 and 1 of each lane, giving u0 v0 u1 v1 in lane 0 and
    /// u2 v2 u3 v3 in lane 1.
    /// </summary>
    private static readonly Vector256<byte> maskChromaPack = Vector256.Create(maskChromaPackHalf, maskChromaPackHalf);
    /// <summary>
    /// Moves dword 4 (lane 1's packed bytes) next to dword 0, so the low 8 bytes hold the whole
    /// result. The other indices are ignored.
    /// </summary>
    private static readonly Vector256<int> permLowDwords = Vector256.Create(0, 4, 0, 0, 0, 0, 0, 0);

    /// <summary>
    /// Saturates to the byte range; inputs outside 16..235 and strong chroma push results below 0
    /// or above 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int Clamp8(int v) => v < 0 ? 0 : v > 255 ? 255 : v;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static Vector256<int> ClampVec(Vector256<int> v) => Avx2.Min(Avx2.Max(v, Vector256<int>.Zero), vec255);

    /// <summary>
    /// Turns one luma sample into a packed BGRA pixel. The chroma offsets are already multiplied by
    /// their coefficients, so one chroma pair is computed once and reused for two or four pixels.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static uint YuvToBgra(int y, int bOff, int gOff, int rOff)
    {
        // Operator precedence makes t + bOff >> 16 mean (t + bOff) >> 16. Example with neutral
        // chroma: y=16 gives t=32768 and 0, while y=235 gives 16744439 >> 16 = 255.
        var t = (y - 16) * YScale + Round;
        int bb = Clamp8(t + bOff >> 16);
        int gg = Clamp8(t + gOff >> 16);
        int rr = Clamp8(t + rOff >> 16);
        // In little-endian memory this uint lays out as bytes B, G, R, A.
        return unchecked((uint)(unchecked((int)0xFF000000) | rr << 16 | gg << 8 | bb));
    }

    /// <summary>
    /// Convert 8 pixels of YUV→BGRA using precomputed chroma offsets.
    /// y: 8 luma values. bOff/gOff/rOff: precomputed chroma contribution per pixel.
    /// Stores 32 bytes (8 BGRA pixels) to dstPtr.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static unsafe void PackStoreBgra(Vector256<int> y, Vector256<int> bOff, Vector256<int> gOff, Vector256<int> rOff, uint* dstPtr)
    {
        // The same formula as YuvToBgra in 8 lanes. MultiplyLow keeps the low 32 bits, and the
        // products stay far below overflow (239*76309 is about 18.2 million).
        var t = Avx2.Add(Avx2.MultiplyLow(Avx2.Subtract(y, vec16), vecYScale), vecRound);
        var bb = ClampVec(Avx2.ShiftRightArithmetic(Avx2.Add(t, bOff), 16));
        var gg = ClampVec(Avx2.ShiftRightArithmetic(Avx2.Add(t, gOff), 16));
        var rr = ClampVec(Avx2.ShiftRightArithmetic(Avx2.Add(t, rOff), 16));
        var pixel = Avx2.Or(Avx2.Or(bb, Avx2.ShiftLeftLogical(gg, 8)), Avx2.Or(Avx2.ShiftLeftLogical(rr, 16), vecAlpha));
        // Avx.Store does not require 32-byte alignment; it writes exactly 8 pixels.
        Avx.Store((int*)dstPtr, pixel);
    }

    /// <summary>Convert NV12 (semi-planar 4:2:0) to BGRA using BT.709 limited-range matrix.</summary>
    public static void Nv12ToBgra(nint src, nint dst, int width, int height)
    {
        // Throws before any memory is touched; the parameter name is width even when only height
        // is odd.
        if (width <= 0 || height <= 0 || (width & 1) != 0 || (height & 1) != 0)
            throw new ArgumentOutOfRangeException(nameof(width), $"NV12 requires positive even size, got {width}x{height}");

        // Each iteration converts two luma rows and the one interleaved UV row they share.
        int rowPairs = height / 2;
        for (int rp = 0; rp < rowPairs; rp++)
            ConvertNv12RowPair(src, dst, width, height, rp);
    }

    /// <summary>
    /// Convert two Y rows that share one UV row; both rows use the same chroma offsets.
    /// </summary>
    private static unsafe void ConvertNv12RowPair(nint src, nint dst, int width, int height, int uvRow)
    {
        var ySrc = (byte*)src;
        // The UV plane starts right after width*height luma bytes. Its rows are also width bytes
        // (width/2 U,V pairs), so the source spans width*height*3/2 bytes.
        var uvSrc = ySrc + (nint)width * height;
        int rowA = uvRow * 2;       // top Y row index
        var yTop = ySrc + (nint)rowA * width;
        var yBot = yTop + width;
        var uvRowPtr = uvSrc + (nint)uvRow * width;  // one UV row per two Y rows
        // The destination must hold width*height*4 bytes with no padding between rows.
        var dstTop = (uint*)(dst + (nint)rowA * width * 4);
        var dstBot = dstTop + width;

        int x = 0;
        if (Avx2.IsSupported)
        {
            // The x+8 <= width guard keeps the 8-byte luma and UV loads inside the row. If AVX2 is
            // absent, x stays 0 and the scalar loop handles the whole row.
            for (; x + 8 <= width; x += 8)
            {
                // 8 UV bytes are 4 pairs, which cover the same 8 pixels as the luma loads, because
                // UV bytes are indexed by pixel x.
                var uv = Vector128.AsByte(Sse2.LoadScalarVector128((long*)(uvRowPtr + x))); // 8 bytes: 4 U/V pairs
                var u = Avx2.Subtract(Avx2.ConvertToVector256Int32(Ssse3.Shuffle(uv, maskNv12DupU)), vec128);
                var v = Avx2.Subtract(Avx2.ConvertToVector256Int32(Ssse3.Shuffle(uv, maskNv12DupV)), vec128);
                // The offsets are computed once and shared by the top and bottom rows.
                var bOff = Avx2.MultiplyLow(u, vecBCb);
                var gOff = Avx2.Add(Avx2.MultiplyLow(u, vecGCb), Avx2.MultiplyLow(v, vecGCr));
                var rOff = Avx2.MultiplyLow(v, vecRCr);

                var yTopVec = Avx2.ConvertToVector256Int32(Vector128.AsByte(Sse2.LoadScalarVector128((long*)(yTop + x))));
                var yBotVec = Avx2.ConvertToVector256Int32(Vector128.AsByte(Sse2.LoadScalarVector128((long*)(yBot + x))));
                PackStoreBgra(yTopVec, bOff, gOff, rOff, dstTop + x);
                PackStoreBgra(yBotVec, bOff, gOff, rOff, dstBot + x);
            }
        }

        // Width is even and the vector loop stops on a multiple of 8, so x+1 is always in range.
        // For example, with width=20 the vectors cover 0..15 and the tail handles x=16 and 18.
        for (; x < width; x += 2)
        {
            // Pairs are 2 bytes wide, so the even byte at x is U and x+1 is V for pixels x and
            // x+1.
            int u = uvRowPtr[x] - 128;
            int v = uvRowPtr[x + 1] - 128;
            int bOff = BCb * u;
            int gOff = GCb * u + GCr * v;
            int rOff = RCr * v;

            dstTop[x]     = YuvToBgra(yTop[x],     bOff, gOff, rOff);
            dstTop[x + 1] = YuvToBgra(yTop[x + 1], bOff, gOff, rOff);
            dstBot[x]     = YuvToBgra(yBot[x],     bOff, gOff, rOff);
            dstBot[x + 1] = YuvToBgra(yBot[x + 1], bOff, gOff, rOff);
        }
    }

    /// <summary>
    /// Convert I420 (planar 4:2:0: Y plane, then a width/2 x height/2 U plane, then the V plane) to
    /// BGRA with the same BT.709 limited-range matrix.
    /// </summary>
    public static unsafe void I420ToBgra(nint src, nint dst, int width, int height)
    {
        // Each chroma sample covers a 2x2 block, so both dimensions must be even.
        if (width <= 0 || height <= 0 || (width & 1) != 0 || (height & 1) != 0)
            throw new ArgumentOutOfRangeException(nameof(width), $"I420 requires positive even size, got {width}x{height}");

        var ySrc = (byte*)src;
        // U plane is width/2 by height/2 bytes; V follows immediately, making the source
        // width*height*3/2 bytes.
        var uSrc = ySrc + (nint)width * height;
        var vSrc = uSrc + (nint)(width / 2) * (height / 2);
        var dstPx = (uint*)dst;
        for (int y = 0; y < height; y++)
        {
            var yRow = ySrc + (nint)y * width;
            // y/2 makes rows 2k and 2k+1 share chroma row k; for example, row 5 reads chroma row
            // 2.
            var uRow = uSrc + (nint)(y / 2) * (width / 2);
            var vRow = vSrc + (nint)(y / 2) * (width / 2);
            var dstRow = dstPx + (nint)y * width;
            for (int x = 0; x < width; x += 2)
            {
                // x/2 picks the chroma sample shared by pixels x and x+1.
                int u = uRow[x / 2] - 128;
                int v = vRow[x / 2] - 128;
                int bOff = BCb * u;
                int gOff = GCb * u + GCr * v;
                int rOff = RCr * v;
                dstRow[x] = YuvToBgra(yRow[x], bOff, gOff, rOff);
                dstRow[x + 1] = YuvToBgra(yRow[x + 1], bOff, gOff, rOff);
            }
        }
    }

    /// <summary>Convert YUY2 (packed 4:2:2, YUYV byte order) to BGRA.</summary>
    public static void Yuy2ToBgra(nint src, nint dst, int width, int height)
    {
        // Height may be odd because 4:2:2 has no vertical chroma subsampling.
        if (width <= 0 || height <= 0 || (width & 1) != 0)
            throw new ArgumentOutOfRangeException(nameof(width), $"YUY2 requires positive even width, got {width}x{height}");

        for (int row = 0; row < height; row++)
            ConvertYuy2Row(src, dst, width, row);
    }

    private static unsafe void ConvertYuy2Row(nint src, nint dst, int width, int row)
    {
        // Two bytes per pixel, so source rows are width*2 bytes apart.
        var srcRow = (byte*)(src + (nint)row * width * 2);
        var dstRow = (uint*)(dst + (nint)row * width * 4);

        int x = 0;
        if (Avx2.IsSupported)
        {
            // 16 bytes per iteration: 8 pixels of Y + 4 U/V pairs (2 pixels share each).
            for (; x + 8 <= width; x += 8)
            {
                // 16 bytes hold 8 pixels as Y0 U0 Y1 V0 Y2 U1 Y3 V1 and so on.
                var raw = Sse2.LoadVector128(srcRow + x * 2);
                var yVec = Avx2.ConvertToVector256Int32(Ssse3.Shuffle(raw, maskYuy2Y));
                var u = Avx2.Subtract(Avx2.ConvertToVector256Int32(Ssse3.Shuffle(raw, maskYuy2DupU)), vec128);
                var v = Avx2.Subtract(Avx2.ConvertToVector256Int32(Ssse3.Shuffle(raw, maskYuy2DupV)), vec128);
                var bOff = Avx2.MultiplyLow(u, vecBCb);
                var gOff = Avx2.Add(Avx2.MultiplyLow(u, vecGCb), Avx2.MultiplyLow(v, vecGCr));
                var rOff = Avx2.MultiplyLow(v, vecRCr);

                PackStoreBgra(yVec, bOff, gOff, rOff, dstRow + x);
            }
        }

        for (; x < width; x += 2)
        {
            // p points at one Y0 U Y1 V group that covers pixels x and x+1.
            var p = srcRow + x * 2;
            int u = p[1] - 128, v = p[3] - 128;
            int bOff = BCb * u;
            int gOff = GCb * u + GCr * v;
            int rOff = RCr * v;
            dstRow[x]     = YuvToBgra(p[0], bOff, gOff, rOff);
            dstRow[x + 1] = YuvToBgra(p[2], bOff, gOff, rOff);
        }
    }

    // ── BGRA → YUV ──────────

    /// <summary>Convert BGRA to NV12 (BT.709 limited range). Width and height must be even.</summary>
    public static void BgraToNv12(nint src, nint dst, int width, int height)
    {
        if (width <= 0 || height <= 0 || (width & 1) != 0 || (height & 1) != 0)
            throw new ArgumentOutOfRangeException(nameof(width), $"NV12 requires positive even size, got {width}x{height}");

        int rowPairs = height / 2;
        for (int rp = 0; rp < rowPairs; rp++)
            ConvertBgraRowPair(src, dst, width, height, rp);
    }

    private static unsafe void ConvertBgraRowPair(nint src, nint dst, int width, int height, int uvRow)
    {
        // Destination layout matches the NV12 reader: a width*height luma plane, then one
        // width-byte interleaved UV row for each row pair.
        int rowA = uvRow * 2;
        var topSrc = (uint*)(src + (nint)rowA * width * 4);
        var botSrc = topSrc + width;
        var yDst = (byte*)dst;
        var topYDst = yDst + (nint)rowA * width;
        var botYDst = topYDst + width;
        var uvRowPtr = (byte*)(dst + (nint)width * height) + (nint)uvRow * width;

        int x = 0;
        if (Avx2.IsSupported)
        {
            for (; x + 8 <= width; x += 8)
            {
                var topVec = Avx.LoadVector256((int*)(topSrc + x));
                var botVec = Avx.LoadVector256((int*)(botSrc + x));
                // Logical shifts bring each channel to the low byte, and the mask strips the bytes
                // above it; alpha is never read.
                var topB = Avx2.And(topVec, vec255);
                var topG = Avx2.And(Avx2.ShiftRightLogical(topVec, 8), vec255);
                var topR = Avx2.And(Avx2.ShiftRightLogical(topVec, 16), vec255);
                var botB = Avx2.And(botVec, vec255);
                var botG = Avx2.And(Avx2.ShiftRightLogical(botVec, 8), vec255);
                var botR = Avx2.And(Avx2.ShiftRightLogical(botVec, 16), vec255);
                StoreLuma8(topB, topG, topR, topYDst + x);
                StoreLuma8(botB, botG, botR, botYDst + x);
                // Top and bottom rows are added first. HorizontalAdd then sums neighbouring pairs
                // inside each 128-bit lane, giving 2x2 block sums in elements 0,1 (pixels 0-3) and
                // 4,5 (pixels 4-7). The zero operand fills elements 2,3,6,7, which are later
                // discarded.
                var sumB = Avx2.HorizontalAdd(Avx2.Add(topB, botB), Vector256<int>.Zero);
                var sumG = Avx2.HorizontalAdd(Avx2.Add(topG, botG), Vector256<int>.Zero);
                var sumR = Avx2.HorizontalAdd(Avx2.Add(topR, botR), Vector256<int>.Zero);
                // Writes 4 U/V pairs, 8 bytes, at the UV offset for these 8 pixels.
                StoreChroma4(sumB, sumG, sumR, uvRowPtr + x);
            }
        }

        for (; x < width; x += 2)
        {
            // The sums restart for each 2x2 block; BgraToLuma adds each of the four pixels into
            // them.
            int sumB = 0, sumG = 0, sumR = 0;
            topYDst[x]     = BgraToLuma(topSrc[x],     ref sumB, ref sumG, ref sumR);
            topYDst[x + 1] = BgraToLuma(topSrc[x + 1], ref sumB, ref sumG, ref sumR);
            botYDst[x]     = BgraToLuma(botSrc[x],     ref sumB, ref sumG, ref sumR);
            botYDst[x + 1] = BgraToLuma(botSrc[x + 1], ref sumB, ref sumG, ref sumR);
            // Example for a pure blue block: sumB=1020 gives (28784*1020 + 131072) >> 18 = 112,
            // plus 128 = 240. U goes at x and V at x+1.
            uvRowPtr[x]     = unchecked((byte)(Clamp8((CbB * sumB + CbG * sumG + CbR * sumR + RoundQuad >> 18) + 128)));
            uvRowPtr[x + 1] = unchecked((byte)(Clamp8((CrB * sumB + CrG * sumG + CrR * sumR + RoundQuad >> 18) + 128)));
        }
    }

    /// <summary>
    /// Convert one pixel from BGRA to luma and accumulate RGB sums for chroma.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static byte BgraToLuma(uint bgra, ref int sumB, ref int sumG, ref int sumR)
    {
        int b = unchecked((int)bgra) & 0xFF;
        // >>> is an unsigned shift, so bit 31 of the alpha byte cannot spread into the value
        // before masking.
        int g = unchecked((int)bgra) >>> 8 & 0xFF;
        int r = unchecked((int)bgra) >>> 16 & 0xFF;
        sumB += b;
        sumG += g;
        sumR += r;
        // Example: white gives (56284*255 + 32768) >> 16 = 219, plus 16 = 235, and black gives 16.
        return unchecked((byte)Clamp8((YB * b + YG * g + YR * r + Round >> 16) + 16));
    }

    /// <summary>Store 8 luma bytes (AVX2 lane-0 extraction after shuffle).</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static unsafe void StoreLuma8(Vector256<int> b, Vector256<int> g, Vector256<int> r, byte* dstPtr)
    {
        // The same luma formula as BgraToLuma in 8 lanes, clamped before the low bytes are taken.
        var y = Avx2.Add(Avx2.ShiftRightArithmetic(Avx2.Add(Avx2.Add(Avx2.MultiplyLow(b, vecYB), Avx2.Add(Avx2.MultiplyLow(g, vecYG), Avx2.MultiplyLow(r, vecYR))), vecRound), 16), vec16);
        var packed = Avx2.Shuffle(Vector256.AsByte(ClampVec(y)), maskLaneByte0);
        StoreLowBytes8(packed, dstPtr);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static unsafe void StoreChroma4(Vector256<int> sumB, Vector256<int> sumG, Vector256<int> sumR, byte* dstPtr)
    {
        // Block sums reach at most 1020, so each product stays far within int range before the
        // >>18.
        var u = Avx2.Add(Avx2.MultiplyLow(sumB, vecCbB), Avx2.Add(Avx2.MultiplyLow(sumG, vecCbG), Avx2.MultiplyLow(sumR, vecCbR)));
        var v = Avx2.Add(Avx2.MultiplyLow(sumB, vecCrB), Avx2.Add(Avx2.MultiplyLow(sumG, vecCrG), Avx2.MultiplyLow(sumR, vecCrR)));
        u = ClampVec(Avx2.Add(Avx2.ShiftRightArithmetic(Avx2.Add(u, vecRoundQuad), 18), vec128));
        v = ClampVec(Avx2.Add(Avx2.ShiftRightArithmetic(Avx2.Add(v, vecRoundQuad), 18), vec128));
        // Puts U in byte 0 and V in byte 1 of each int, so the shuffle can take them as adjacent
        // pairs.
        var packed = Avx2.Shuffle(Vector256.AsByte(Avx2.Or(u, Avx2.ShiftLeftLogical(v, 8))), maskChromaPack);
        StoreLowBytes8(packed, dstPtr);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static unsafe void StoreLowBytes8(Vector256<byte> shuffled, byte* dstPtr)
    {
        // Joins the packed dwords of both lanes so that one 8-byte scalar store writes the whole
        // result.
        var extracted = Avx2.PermuteVar8x32(Vector256.AsInt32(shuffled), permLowDwords);
        Sse2.StoreScalar((long*)dstPtr, Vector128.AsInt64(Vector256.GetLower(extracted)));
    }
}
