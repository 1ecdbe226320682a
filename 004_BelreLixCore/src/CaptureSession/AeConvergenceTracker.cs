/*
 * Watches the picture's brightness after auto exposure was switched on, to tell when it has
 * settled so the exposure can be locked again. Converged when the last few samples stay within a
 * small band for long enough, or when the exposure has had its maximum time.
 */
using System.Collections.Generic;
using System.Diagnostics;
using BelreLix.Core;

namespace BelreLix.CaptureSession
{
    public sealed class AeConvergenceTracker
    {
        /// <summary>Samples that must agree, and how closely (luma levels, 0..255).</summary>
        private const int WindowSize = 5;
        private const double Band = 2.0;
        /// <summary>Auto exposure gets at least this long before it may count as settled, and at most MaxMs.</summary>
        private const int MinMs = 200;
        private const int MaxMs = 3000;
        /// <summary>Every Step-th pixel in each direction is sampled.</summary>
        private const int Step = 8;

        private readonly Queue<double> window = new();
        private long firstTimestamp;

        public AeConvergenceTracker(IcCamera camera)
        {
            Camera = camera;
        }

        public IcCamera Camera { get; }

        public bool IsDone { get; private set; }

        /// <summary>
        /// Adds one frame's mean luma taken at a Stopwatch timestamp; true once exposure has
        /// settled (then IsDone stays set). A negative luma (unreadable frame) is skipped.
        /// </summary>
        public bool AddLuma(double luma, long timestamp)
        {
            if (IsDone)
                return true;
            if (luma < 0)
                return false;
            if (window.Count == 0 && firstTimestamp == 0)
                firstTimestamp = timestamp;
            window.Enqueue(luma);
            if (window.Count > WindowSize)
                window.Dequeue();

            var elapsedMs = (timestamp - firstTimestamp) * 1000.0 / Stopwatch.Frequency;
            if (elapsedMs >= MaxMs)
                return IsDone = true;
            if (window.Count < WindowSize || elapsedMs < MinMs)
                return false;
            double min = double.MaxValue, max = double.MinValue;
            foreach (var v in window)
            {
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            return IsDone = max - min <= Band;
        }

        /// <summary>
        /// Mean luma (0..255) of a frame, from a sparse grid of its pixels; -1 for a format whose
        /// pixels cannot be read without decoding (Jpeg) or a buffer too small for its size.
        /// </summary>
        public static double SampleLuma(byte[] buffer, int width, int height, VideoPixelFormat format)
        {
            if (width <= 0 || height <= 0)
                return -1;
            var isRaw = format == VideoPixelFormat.Raw;
            if (format == VideoPixelFormat.Jpeg || buffer.Length < (long)width * height * (isRaw ? 3 : 1))
                return -1;
            double sum = 0;
            var count = 0;
            for (var y = Step / 2; y < height; y += Step)
            {
                for (var x = Step / 2; x < width; x += Step)
                {
                    if (isRaw)
                    {
                        var i = (y * width + x) * 3;
                        // BT.601 luma of the B, G, R bytes.
                        sum += 0.114 * buffer[i] + 0.587 * buffer[i + 1] + 0.299 * buffer[i + 2];
                    }
                    else
                    {
                        // Yuv420 and Nv12 both start with the full-size Y plane.
                        sum += buffer[y * width + x];
                    }
                    count++;
                }
            }
            return count == 0 ? -1 : sum / count;
        }
    }
}
