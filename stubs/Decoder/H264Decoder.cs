/*
 * Stand-in for the platform's H.264 video decoder (the Media Foundation H.264 decoder transform).
 * Plain: it reads the picture size from the stream's sequence parameter set, as the real decoder
 * does, but does not reconstruct the picture; each access unit becomes a flat NV12 picture of that
 * size whose brightness is taken from the access unit's bytes.
 */
using System;

namespace MediaFoundation.Decoders
{
    public sealed class H264Decoder
    {
        public string Name => "H264 Decoder (software)";

        /// <summary>
        /// Decodes one access unit (Annex B or bare NAL units) with the stream's SPS/PPS (Annex B).
        /// False until a valid SPS has given the picture size.
        /// </summary>
        public bool Decode(byte[] data, int offset, int count, byte[]? spsPps, out byte[] nv12, out int width, out int height)
        {
            nv12 = Array.Empty<byte>();
            width = height = 0;
            if (!TryFindSize(spsPps, out width, out height) && !TryFindSize(data.AsSpan(offset, count).ToArray(), out width, out height))
                return false;
            long sum = 0;
            for (var i = offset; i < offset + count; i++)
                sum += data[i];
            var luma = (byte)(count == 0 ? 0 : sum / count);
            var ySize = width * height;
            nv12 = new byte[ySize + ySize / 2];
            Array.Fill(nv12, luma, 0, ySize);
            Array.Fill(nv12, (byte)128, ySize, ySize / 2);
            return true;
        }

        /// <summary>Finds an SPS NAL unit (type 7), bare or behind a start code, and reads its picture size.</summary>
        private static bool TryFindSize(byte[]? stream, out int width, out int height)
        {
            width = height = 0;
            if (stream == null || stream.Length == 0)
                return false;
            if ((stream[0] & 0x1F) == 7)
                return TryReadSps(stream, 1, out width, out height); // a bare SPS without start code
            for (var i = 0; i + 3 < stream.Length; i++)
            {
                if (stream[i] == 0 && stream[i + 1] == 0 && stream[i + 2] == 1 && (stream[i + 3] & 0x1F) == 7)
                    return TryReadSps(stream, i + 4, out width, out height);
            }
            return false;
        }

        /// <summary>ITU-T H.264 7.3.2.1.1: the fields up to the frame cropping.</summary>
        private static bool TryReadSps(byte[] stream, int start, out int width, out int height)
        {
            width = height = 0;
            // Remove emulation prevention bytes (00 00 03).
            var rbsp = new System.Collections.Generic.List<byte>();
            for (var i = start; i < stream.Length; i++)
            {
                if (i + 2 < stream.Length && stream[i] == 0 && stream[i + 1] == 0 && stream[i + 2] == 3)
                {
                    rbsp.Add(0);
                    rbsp.Add(0);
                    i += 2;
                    continue;
                }
                if (i + 2 < stream.Length && stream[i] == 0 && stream[i + 1] == 0 && stream[i + 2] <= 1)
                    break;
                rbsp.Add(stream[i]);
            }
            var r = new BitReader(rbsp.ToArray());
            try
            {
                var profile = r.Bits(8);
                r.Bits(16); // constraint flags, level
                r.Ue(); // seq_parameter_set_id
                var chromaFormat = 1;
                if (profile is 100 or 110 or 122 or 244 or 44 or 83 or 86 or 118 or 128 or 138 or 139 or 134 or 135)
                {
                    chromaFormat = r.Ue();
                    if (chromaFormat == 3)
                        r.Bits(1);
                    r.Ue();
                    r.Ue();
                    r.Bits(1);
                    if (r.Bits(1) == 1)
                    {
                        for (var i = 0; i < (chromaFormat != 3 ? 8 : 12); i++)
                        {
                            if (r.Bits(1) == 1)
                                SkipScalingList(r, i < 6 ? 16 : 64);
                        }
                    }
                }
                r.Ue(); // log2_max_frame_num_minus4
                var pocType = r.Ue();
                if (pocType == 0)
                {
                    r.Ue();
                }
                else if (pocType == 1)
                {
                    r.Bits(1);
                    r.Se();
                    r.Se();
                    var n = r.Ue();
                    for (var i = 0; i < n; i++)
                        r.Se();
                }
                r.Ue(); // max_num_ref_frames
                r.Bits(1);
                var widthMbs = r.Ue() + 1;
                var heightUnits = r.Ue() + 1;
                var frameMbsOnly = r.Bits(1);
                if (frameMbsOnly == 0)
                    r.Bits(1);
                r.Bits(1);
                int cropLeft = 0, cropRight = 0, cropTop = 0, cropBottom = 0;
                if (r.Bits(1) == 1)
                {
                    cropLeft = r.Ue();
                    cropRight = r.Ue();
                    cropTop = r.Ue();
                    cropBottom = r.Ue();
                }
                var cropUnitX = chromaFormat is 1 or 2 ? 2 : 1;
                var cropUnitY = (chromaFormat == 1 ? 2 : 1) * (2 - frameMbsOnly);
                width = widthMbs * 16 - cropUnitX * (cropLeft + cropRight);
                height = (2 - frameMbsOnly) * heightUnits * 16 - cropUnitY * (cropTop + cropBottom);
                return width > 0 && height > 0;
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
        }

        private static void SkipScalingList(BitReader r, int size)
        {
            int last = 8, next = 8;
            for (var j = 0; j < size; j++)
            {
                if (next != 0)
                    next = (last + r.Se() + 256) % 256;
                last = next == 0 ? last : next;
            }
        }

        private sealed class BitReader
        {
            private readonly byte[] data;
            private int bit;

            public BitReader(byte[] data) => this.data = data;

            public int Bits(int n)
            {
                var v = 0;
                for (var i = 0; i < n; i++, bit++)
                    v = (v << 1) | ((data[bit >> 3] >> (7 - (bit & 7))) & 1);
                return v;
            }

            public int Ue()
            {
                var zeros = 0;
                while (Bits(1) == 0)
                {
                    if (++zeros > 31)
                        throw new IndexOutOfRangeException("not an Exp-Golomb code");
                }
                return (1 << zeros) - 1 + Bits(zeros);
            }

            public int Se()
            {
                var k = Ue();
                return (k & 1) == 1 ? (k + 1) / 2 : -(k / 2);
            }
        }
    }
}
