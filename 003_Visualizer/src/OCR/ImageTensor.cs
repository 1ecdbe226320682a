/*
 * Converts 8-bit three-channel OpenCV images into normalized float tensors in planar,
 * channel-first layout. It can build a new single-image tensor or fill one slot of a batch tensor
 * that the caller allocates. Both paths copy the pixel bytes into a pooled buffer and then split
 * the interleaved channels into three planes, keeping the B, G, R order of the source.
 */
using OpenCvSharp;
using System.Buffers;
using System.Runtime.InteropServices;
using Microsoft.ML.OnnxRuntime.Tensors;

namespace Visualizer.OCR;

public static class ImageTensor
{
    /// <summary>
    /// Assumes continuous pixel data of exactly Rows×Cols×3 bytes, because the copy reads that many
    /// bytes straight from the Data pointer.
    /// </summary>
    public static DenseTensor<float> FromBgrMat(Mat bgr)
    {
        var height = bgr.Rows;
        var width = bgr.Cols;
        var channels = 3;
        var count = height * width * channels;
        var tensor = new DenseTensor<float>(new[] { 1, 3, height, width });
        var span = tensor.Buffer.Span;
        var rented = ArrayPool<byte>.Shared.Rent(count);
        try
        {
            Marshal.Copy(bgr.Data, rented, 0, count);
            var pixels = height * width;
            for (var i = 0; i < pixels; i++)
            {
                var o = i * 3;
                // Maps 0..255 onto -1..1: a byte of 0 gives -1 and a byte of 255 gives 1.
                span[i] = (rented[o] / 255f - 0.5f) / 0.5f;
                span[pixels + i] = (rented[o + 1] / 255f - 0.5f) / 0.5f;
                span[pixels * 2 + i] = (rented[o + 2] / 255f - 0.5f) / 0.5f;
            }
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(rented);
        }
        return tensor;
    }
    
    public static void FillBatchSlot(DenseTensor<float> tensor, int batchIndex, Mat bgr)
    {
        var maxH = tensor.Dimensions[2];
        var maxW = tensor.Dimensions[3];
        var h = maxH;
        var w = bgr.Cols;
        var count = h * w * 3;
        var span = tensor.Buffer.Span;
        var pixels = maxH * maxW;
        // For a [N,3,48,320] tensor, pixels is 15360 and slot 2 starts at index 92160. Columns at
        // or beyond the image width are never written.
        var slotOffset = batchIndex * 3 * pixels;
        var rented = ArrayPool<byte>.Shared.Rent(count);
        try
        {
            Marshal.Copy(bgr.Data, rented, 0, count);
            for (var y = 0; y < h; y++)
            {
                for (var x = 0; x < w; x++)
                {
                    var srcIdx = (y * w + x) * 3;
                    var dstIdx = y * maxW + x;
                    span[slotOffset + dstIdx] = (rented[srcIdx] / 255f - 0.5f) / 0.5f;
                    span[slotOffset + pixels + dstIdx] = (rented[srcIdx + 1] / 255f - 0.5f) / 0.5f;
                    span[slotOffset + pixels * 2 + dstIdx] = (rented[srcIdx + 2] / 255f - 0.5f) / 0.5f;
                }
            }
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(rented);
        }
    }
}
