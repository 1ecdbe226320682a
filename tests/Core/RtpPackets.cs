namespace Visualizer.Tests.Core
{
    /// <summary>Builds RTP packets (12-byte header, payload type 96) for the RTSP tests.</summary>
    internal static class RtpPackets
    {
        public const uint Ssrc = 0xCAFEBABE;

        public static byte[] Build(ushort sequence, uint timestamp, bool marker, byte[] payload)
        {
            var packet = new byte[12 + payload.Length];
            packet[0] = 0x80;
            packet[1] = (byte)((marker ? 0x80 : 0) | 96);
            packet[2] = (byte)(sequence >> 8);
            packet[3] = (byte)sequence;
            WriteUInt32(packet, 4, timestamp);
            WriteUInt32(packet, 8, Ssrc);
            payload.CopyTo(packet, 12);
            return packet;
        }

        /// <summary>A NAL unit of the given header byte followed by size - 1 counting bytes.</summary>
        public static byte[] Nal(byte header, int size)
        {
            var nal = new byte[size];
            nal[0] = header;
            for (var i = 1; i < size; i++)
            {
                nal[i] = (byte)(i * 7);
            }
            return nal;
        }

        /// <summary>Splits a NAL unit into FU-A payloads of at most chunk body bytes each.</summary>
        public static List<byte[]> FuA(byte[] nal, int chunk)
        {
            var parts = new List<byte[]>();
            for (var pos = 1; pos < nal.Length; pos += chunk)
            {
                var size = Math.Min(chunk, nal.Length - pos);
                var part = new byte[2 + size];
                part[0] = (byte)((nal[0] & 0xE0) | 28);
                part[1] = (byte)((pos == 1 ? 0x80 : 0) | (pos + size >= nal.Length ? 0x40 : 0) | (nal[0] & 0x1F));
                Array.Copy(nal, pos, part, 2, size);
                parts.Add(part);
            }
            return parts;
        }

        /// <summary>The Annex-B form the frame handler gets: 00 00 00 01 before each NAL unit.</summary>
        public static byte[] AnnexB(params byte[][] nals)
        {
            return nals.SelectMany(nal => new byte[] { 0, 0, 0, 1 }.Concat(nal)).ToArray();
        }

        private static void WriteUInt32(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
