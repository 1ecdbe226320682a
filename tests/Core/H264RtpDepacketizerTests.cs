/*
 * Feeds H264RtpDepacketizer RTP packets built by RtpPackets and records every frame its callback
 * hands back. The tests cover three cases. A STAP-A packet is split into Annex B NAL units, with
 * its in-band SPS and PPS given as the frame's parameter sets. A lost FU-A fragment drops only its
 * frame and is counted. A frame ends when a new timestamp arrives, while CSRC, header extension
 * and padding are stepped over.
 */
using BelreLix.Core.Rtsp;

namespace Visualizer.Tests.Core
{
    public class H264RtpDepacketizerTests
    {
        private readonly List<(byte[] Data, byte[] SpsPps)> frames = new();
        private readonly H264RtpDepacketizer depacketizer;

        public H264RtpDepacketizerTests()
        {
            // Each frame is copied out of the buffer, offset and count the callback gets, so the
            // list holds its own bytes.
            depacketizer = new H264RtpDepacketizer((data, offset, count, spsPps) => frames.Add((data.AsSpan(offset, count).ToArray(), spsPps)));
        }

        private void Feed(byte[] packet) => depacketizer.Process(packet, 0, packet.Length);

        [Fact]
        public void StapA_SplitsNalUnitsAndKeepsInBandParameterSets()
        {
            byte[] sps = { 0x67, 0x42, 0x00, 0x1E }, pps = { 0x68, 0xCE, 0x06 }, idr = RtpPackets.Nal(0x65, 50);
            // Parameter sets are cleared first, so any SpsPps the frame reports can only come from
            // inside the packet.
            depacketizer.SetParameterSets(null, null);
            var payload = new List<byte> { 0x78 };
            foreach (var nal in new[] { sps, pps, idr })
            {
                // Each aggregated NAL is preceded by its length in two bytes, high byte first.
                payload.AddRange(new[] { (byte)(nal.Length >> 8), (byte)nal.Length });
                payload.AddRange(nal);
            }

            Feed(RtpPackets.Build(1, 0, true, payload.ToArray()));

            var frame = Assert.Single(frames);
            Assert.Equal(RtpPackets.AnnexB(sps, pps, idr), frame.Data);
            Assert.Equal(RtpPackets.AnnexB(sps, pps), frame.SpsPps);
        }

        [Fact]
        public void LostFuAFragment_DropsOnlyThatFrame()
        {
            var parts = RtpPackets.FuA(RtpPackets.Nal(0x65, 300), 100);
            var next = RtpPackets.Nal(0x41, 30);

            // The end fragment (12) is lost; the second slice of the same frame still comes.
            Feed(RtpPackets.Build(10, 0, false, parts[0]));
            Feed(RtpPackets.Build(11, 0, false, parts[1]));
            // Packet 12 never arrives, so the fragmented NAL cannot be finished. The whole
            // timestamp-0 frame, this later slice included, is dropped and one loss is counted.
            Feed(RtpPackets.Build(13, 0, true, RtpPackets.Nal(0x41, 40)));
            Feed(RtpPackets.Build(14, 3000, true, next));

            Assert.Equal(1, depacketizer.LostCount);
            Assert.Equal(RtpPackets.AnnexB(next), Assert.Single(frames).Data);
        }

        [Fact]
        public void NewTimestampEndsFrame_AndHeaderOptionsAreSkipped()
        {
            var first = RtpPackets.Nal(0x41, 20);
            var second = RtpPackets.Nal(0x41, 25);
            // One CSRC, a one-word header extension and three bytes of padding around the NAL.
            var padded = new byte[] { 1, 2, 3, 4, 0xBE, 0xDE, 0, 1, 9, 9, 9, 9 }.Concat(second).Concat(new byte[] { 0, 0, 3 }).ToArray();
            var packet = RtpPackets.Build(2, 3000, true, padded);
            // The first header byte is rewritten so the header announces the CSRC, extension and
            // padding the payload carries.
            packet[0] = 0xB1;

            Feed(RtpPackets.Build(1, 0, false, first));
            Assert.Empty(frames);
            // The first packet has no marker, so its frame is only emitted once this packet's new
            // timestamp arrives; this packet's marker then ends its own frame.
            Feed(packet);

            Assert.Equal(new[] { RtpPackets.AnnexB(first), RtpPackets.AnnexB(second) }, frames.Select(frame => frame.Data));
            // Nothing supplied or carried parameter sets, so SpsPps stays null.
            Assert.Null(frames[0].SpsPps);
        }
    }
}
