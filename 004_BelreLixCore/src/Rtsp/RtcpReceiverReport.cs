/*
 * Keeps receive-side statistics for one RTP stream and turns them into a compound receiver report
 * followed by a CNAME description. OnRtpPacket locks onto the first valid packet's source and
 * updates the sequence range, the packet count and the jitter. OnRtcpPacket records the latest
 * sender report timestamp and when it arrived. Build reads that shared state, advances the
 * per-interval counters and writes the packet, so each call reports loss since the previous call.
 * All ticks are Stopwatch ticks, and no method takes a lock, so callers must not run them at the
 * same time.
 */
using System;
using System.Text;

namespace BelreLix.Core.Rtsp
{
    /// <summary>
    /// RTCP reception statistics for one RTP stream: tracks the RFC 3550
    /// interarrival jitter, sequence loss, and the most recent sender report,
    /// and builds the receiver report that also identifies us to the camera
    /// with an SDES CNAME.
    /// </summary>
    internal sealed class RtcpReceiverReport
    {
        private const int RtpHeaderLength = 12;
        private const int PacketTypeSenderReport = 200;
        private const int PacketTypeReceiverReport = 201;
        private const int PacketTypeSourceDescription = 202;
        private const byte VersionWithOneItem = 0x81;
        private const byte SdesCname = 1;
        private const int SenderReportMinLength = 28;
        // v/p/rc + pt + len + ssrc, then one 24-byte report block.
        private const int ReceiverReportLength = 32;
        /// <summary>
        /// Cumulative loss goes into a signed 24-bit field, so it is clamped to this range before
        /// masking; it can go negative because duplicate packets still count as received.
        /// </summary>
        private const long MaxCumulativeLost = 0x7FFFFFL;
        private const long MinCumulativeLost = -0x800000L;

        private static readonly byte[] Cname = Encoding.ASCII.GetBytes("belrelix");

        private readonly uint localSsrc;
        private readonly int clockRate;

        private bool hasSource;
        private uint sourceSsrc;
        private ushort baseSequence;
        private ushort maxSequence;
        /// <summary>
        /// cycles counts sequence wraps in steps of 65536, so cycles + maxSequence is the extended
        /// highest sequence number written by Build.
        /// </summary>
        private uint cycles;
        private long received;
        private long expectedPrior;
        private long receivedPrior;
        private long firstArrivalTicks;
        private int transit;
        /// <summary>
        /// Holds the jitter estimate times 16, so the 1/16 smoothing keeps fractional precision in
        /// integer math; Build shifts it back down.
        /// </summary>
        private long jitter;
        private uint lastSenderReport;
        private long lastSenderReportTicks;

        public RtcpReceiverReport(uint localSsrc, int clockRate)
        {
            this.localSsrc = localSsrc;
            this.clockRate = clockRate;
        }

        public int SenderReportCount { get; private set; }

        public void OnRtpPacket(byte[] packet, int offset, int count, long arrivalTicks)
        {
            // Packets shorter than the fixed header, or whose top two bits are not version 2, are
            // dropped before any state changes.
            if (count < RtpHeaderLength || (packet[offset] >> 6) != 2)
                return;

            var sequence = (ushort)((packet[offset + 2] << 8) | packet[offset + 3]);
            var timestamp = ReadUInt32(packet, offset + 4);
            var ssrc = ReadUInt32(packet, offset + 8);

            // The first valid packet fixes the source and the base sequence; later packets from
            // any other SSRC are ignored, so a change of source is not followed.
            if (!hasSource)
            {
                hasSource = true;
                sourceSsrc = ssrc;
                baseSequence = sequence;
                maxSequence = sequence;
                firstArrivalTicks = arrivalTicks;
            }
            else
            {
                if (ssrc != sourceSsrc)
                    return;
                unchecked
                {
                    // A forward distance of 1..32767 from the highest seen
                    // sequence means a new packet; anything else is a reordered
                    // or duplicate one. Moving ahead to a smaller number counts
                    // a wrap of 65536.
                    ushort delta = (ushort)(sequence - maxSequence);
                    // For example, with maxSequence 65535 and sequence 2, delta is 3 and the
                    // number got smaller, so cycles grows by 65536 and the extended maximum
                    // becomes 65538.
                    if (delta != 0 && delta < 32768)
                    {
                        if (sequence < maxSequence)
                            cycles += 65536;
                        maxSequence = sequence;
                    }
                }
            }
            // Every packet that gets here counts, including duplicates and late ones, so received
            // can exceed expected.
            received++;

            // RFC 3550 interarrival jitter, in RTP timestamp units.
            var arrival = (int)((uint)((arrivalTicks - firstArrivalTicks) * clockRate
                / System.Diagnostics.Stopwatch.Frequency) - timestamp);
            // arrival is the elapsed ticks in RTP clock units minus the packet timestamp, wrapped
            // to 32 bits; only the change between packets matters, so the first packet only seeds
            // transit.
            if (received > 1)
            {
                var delta = Math.Abs((long)(arrival - transit));
                // Fixed-point form of J += (|D| - J) / 16 with J stored times 16: jitter 160 (J =
                // 10) and |D| = 26 gives 160 + 26 - 10 = 176 (J = 11).
                jitter += delta - ((jitter + 8) >> 4);
            }
            transit = arrival;
        }

        public void OnRtcpPacket(byte[] packet, int offset, int count, long arrivalTicks)
        {
            var pos = offset;
            var end = offset + count;
            // Walks a compound RTCP packet; each length field counts 32-bit words minus one, so
            // every step moves at least 4 bytes and the loop always ends.
            while (end - pos >= 4)
            {
                var packetLength = (((packet[pos + 2] << 8) | packet[pos + 3]) + 1) * 4;
                if (packetLength > end - pos)
                    return; // malformed / truncated
                // Only sender reports are used; other packet types are stepped over by their
                // length.
                if (packet[pos + 1] == PacketTypeSenderReport && packetLength >= SenderReportMinLength)
                {
                    // NTP msw/lsw at offset 8..16; keep the middle 32 bits.
                    lastSenderReport = ReadUInt32(packet, pos + 10);
                    // The arrival time is kept so Build can report the delay since this sender
                    // report.
                    lastSenderReportTicks = arrivalTicks;
                    SenderReportCount++;
                }
                pos += packetLength;
            }
        }

        /// <summary>
        /// Builds the compound packet into <paramref name="buffer"/> (which
        /// must hold at least 64 bytes) and returns its length in bytes.
        /// </summary>
        public int Build(byte[] buffer, long nowTicks)
        {
            // Until an RTP packet has been accepted there is nothing to report, so nothing is
            // written and 0 is returned.
            if (!hasSource)
                return 0;

            var extendedMax = cycles + maxSequence;
            // Example: base 100 and extended max 199 give 100 expected; with 97 received, the
            // cumulative loss is 3.
            var expected = (long)extendedMax - baseSequence + 1;
            var cumulativeLost = Math.Max(MinCumulativeLost,
                Math.Min(MaxCumulativeLost, expected - received));

            var expectedInterval = expected - expectedPrior;
            var lostInterval = expectedInterval - (received - receivedPrior);
            // The priors move forward on every call, so calling Build twice in a row reports an
            // empty second interval.
            expectedPrior = expected;
            receivedPrior = received;
            // Fraction lost is an 8-bit fixed-point ratio: 5 lost of 100 expected gives (5 << 8) /
            // 100 = 12; a zero or negative interval loss reports 0.
            var fraction = expectedInterval == 0 || lostInterval <= 0
                ? 0U
                : (uint)((lostInterval << 8) / expectedInterval);

            // lsr: middle 32 bits of the last SR NTP timestamp echoed back;
            // dlsr: time since it arrived, in 1/65536 s units.
            uint lsr = 0, dlsr = 0;
            if (SenderReportCount > 0)
            {
                lsr = lastSenderReport;
                // Example: half a second since the sender report arrived gives 32768; the result
                // is clamped to what the 32-bit field can hold.
                var dlsrTicks = (nowTicks - lastSenderReportTicks) * 65536
                    / System.Diagnostics.Stopwatch.Frequency;
                dlsr = (uint)Math.Max(0, Math.Min(uint.MaxValue, dlsrTicks));
            }

            // Report block: source ssrc, fraction lost + 24-bit cumulative lost,
            // ext. max seq, jitter, lsr, dlsr.
            buffer[0] = VersionWithOneItem;
            buffer[1] = PacketTypeReceiverReport;
            // Length in words minus one: the 32-byte receiver report gives 7.
            WriteUInt16(buffer, 2, 7);
            WriteUInt32(buffer, 4, localSsrc);
            WriteUInt32(buffer, 8, sourceSsrc);
            WriteUInt32(buffer, 12, (fraction << 24) | ((uint)cumulativeLost & 0xFFFFFF));
            WriteUInt32(buffer, 16, extendedMax);
            // Only the integer part of the scaled jitter is reported.
            WriteUInt32(buffer, 20, (uint)(jitter >> 4));
            WriteUInt32(buffer, 24, lsr);
            WriteUInt32(buffer, 28, dlsr);

            // SDES: v=2/p=0/sc=1, CNAME item, ending the list with a null
            // item and padding to a 32-bit boundary.
            var sdesStart = ReceiverReportLength;
            var pos = sdesStart;
            buffer[pos++] = VersionWithOneItem;
            buffer[pos++] = PacketTypeSourceDescription;
            pos += 2; // length, patched below
            WriteUInt32(buffer, pos, localSsrc);
            pos += 4;
            buffer[pos++] = SdesCname;
            buffer[pos++] = (byte)Cname.Length;
            Buffer.BlockCopy(Cname, 0, buffer, pos, Cname.Length);
            pos += Cname.Length;
            // At least one zero byte always follows the item, ending the item list, and more are
            // added up to a 4-byte boundary; with the nine-byte CNAME, one zero byte brings the
            // end to byte 52.
            do
            {
                buffer[pos++] = 0;
            } while (pos % 4 != 0);
            // The 20-byte description gives 4, and the whole packet is 52 bytes, within the
            // required 64.
            WriteUInt16(buffer, sdesStart + 2, (pos - sdesStart) / 4 - 1);
            return pos;
        }

        /// <summary>
        /// Big-endian read; the caller must make sure all four bytes are in range.
        /// </summary>
        private static uint ReadUInt32(byte[] buffer, int offset)
        {
            return ((uint)buffer[offset] << 24) | ((uint)buffer[offset + 1] << 16)
                 | ((uint)buffer[offset + 2] << 8) | buffer[offset + 3];
        }

        private static void WriteUInt16(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 8);
            buffer[offset + 1] = (byte)value;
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
