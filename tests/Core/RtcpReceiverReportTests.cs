using System.Buffers.Binary;
using System.Text;
using BelreLix.Core.Rtsp;

namespace Visualizer.Tests.Core
{
    public class RtcpReceiverReportTests
    {
        [Fact]
        public void Build_ReportsSequenceGapAsLoss()
        {
            var report = new RtcpReceiverReport(0x11223344, 90000);
            foreach (ushort sequence in new[] { 100, 101, 103, 104 })
            {
                var packet = RtpPackets.Build(sequence, sequence * 3000u, false, new byte[] { 0x41 });
                report.OnRtpPacket(packet, 0, packet.Length, sequence * 1000L);
            }
            var buffer = new byte[64];

            Assert.Equal(52, report.Build(buffer, 0));
            Assert.Equal(201, buffer[1]);
            Assert.Equal(0x11223344u, BinaryPrimitives.ReadUInt32BigEndian(buffer.AsSpan(4)));
            Assert.Equal(RtpPackets.Ssrc, BinaryPrimitives.ReadUInt32BigEndian(buffer.AsSpan(8)));
            // One of five expected packets lost: fraction 256 / 5 = 51, cumulative 1, highest 104.
            Assert.Equal(51, buffer[12]);
            Assert.Equal(1u, BinaryPrimitives.ReadUInt32BigEndian(buffer.AsSpan(12)) & 0xFFFFFF);
            Assert.Equal(104u, BinaryPrimitives.ReadUInt32BigEndian(buffer.AsSpan(16)));
            Assert.Equal(202, buffer[33]);
            Assert.Equal("belrelix", Encoding.ASCII.GetString(buffer, 42, 8));
        }
    }
}
