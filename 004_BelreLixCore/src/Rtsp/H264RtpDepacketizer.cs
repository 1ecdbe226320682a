/*
 * Rebuilds H.264 access units from the RTP packets of one stream (RFC 6184, packetization modes 0
 * and 1: single NAL unit, STAP-A and FU-A packets). Process strips the RTP header, follows the
 * sequence number and appends each NAL unit of the payload, behind an Annex-B start code, to the
 * frame being built. A packet with the marker bit, or a packet with a new timestamp, ends the
 * frame; it is handed to the handler only when none of its packets was lost. SPS and PPS, from the
 * SDP or seen in the stream, are kept as one Annex-B block that goes with every frame. Like the
 * report statistics, the class takes no lock: one receive thread calls it.
 */
using System;

namespace BelreLix.Core.Rtsp
{
    internal sealed class H264RtpDepacketizer
    {
        private const int RtpHeaderLength = 12;
        private const int NalTypeMask = 0x1F;
        private const int NalTypeSps = 7;
        private const int NalTypePps = 8;
        private const int NalTypeStapA = 24;
        private const int NalTypeFuA = 28;
        /// <summary>
        /// A frame that grows past 16 MiB (a stream that never ends its frames) is dropped instead
        /// of growing the buffer without bound.
        /// </summary>
        private const int MaxFrameBytes = 16 * 1024 * 1024;
        private static readonly byte[] StartCode = { 0, 0, 0, 1 };

        private readonly RtspFrameHandler onFrame;
        private byte[] frame = new byte[256 * 1024];
        private int frameLength;
        /// <summary>
        /// Set once the first packet of a frame has arrived; frameTimestamp is valid only then.
        /// </summary>
        private bool hasFrame;
        private uint frameTimestamp;
        /// <summary>
        /// A lost packet, a broken aggregation or an unfinished fragment marks the frame; a
        /// damaged frame is dropped when it ends, so the handler never gets a partial one.
        /// </summary>
        private bool damaged;
        /// <summary>
        /// True between the FU-A start fragment and its end fragment; fragmentStart is where the
        /// rebuilt NAL header sits in frame.
        /// </summary>
        private bool inFragment;
        private int fragmentStart;
        private bool hasSequence;
        private ushort lastSequence;
        private byte[] sps;
        private byte[] pps;
        private byte[] spsPps;

        public H264RtpDepacketizer(RtspFrameHandler onFrame)
        {
            this.onFrame = onFrame;
        }

        /// <summary>
        /// Packets missing from the sequence: 10, 11, 14 counts 2.
        /// </summary>
        public long LostCount { get; private set; }

        /// <summary>
        /// SPS and PPS without start codes, as decoded from sprop-parameter-sets; either may be
        /// null. Sets that arrive later in the stream replace them.
        /// </summary>
        public void SetParameterSets(byte[] sps, byte[] pps)
        {
            this.sps = sps;
            this.pps = pps;
            spsPps = BuildSpsPps();
        }

        /// <summary>
        /// packet[offset..offset+count) is one RTP packet, header included.
        /// </summary>
        public void Process(byte[] packet, int offset, int count)
        {
            // Packets shorter than the fixed header, or not RTP version 2, are dropped before any
            // state changes.
            if (count < RtpHeaderLength || (packet[offset] >> 6) != 2)
            {
                return;
            }
            var first = packet[offset];
            var marker = (packet[offset + 1] & 0x80) != 0;
            var sequence = (ushort)((packet[offset + 2] << 8) | packet[offset + 3]);
            var timestamp = ((uint)packet[offset + 4] << 24) | ((uint)packet[offset + 5] << 16)
                | ((uint)packet[offset + 6] << 8) | packet[offset + 7];

            // The payload follows the CSRC list (4 bytes per entry) and, when the X bit is set, an
            // extension of 4 bytes plus its length in 32-bit words; with the P bit set, the last
            // byte counts the padding bytes at the end.
            var start = offset + RtpHeaderLength + (first & 0x0F) * 4;
            var end = offset + count;
            if ((first & 0x10) != 0)
            {
                if (end - start < 4)
                {
                    return;
                }
                start += 4 + ((packet[start + 2] << 8) | packet[start + 3]) * 4;
            }
            if ((first & 0x20) != 0)
            {
                end -= packet[end - 1];
            }
            if (start > end)
            {
                return;
            }

            // The same rule as the report statistics: a forward step of 1..32767 is a new packet,
            // anything else a duplicate or a late one, which is dropped.
            if (hasSequence)
            {
                var delta = (ushort)(sequence - lastSequence);
                if (delta == 0 || delta >= 32768)
                {
                    return;
                }
                if (delta > 1)
                {
                    // The missing packets may be the tail of the frame being built or the head
                    // of the one this packet belongs to, so both are given up: what was built is
                    // discarded and this packet's frame is marked damaged.
                    LostCount += delta - 1;
                    ResetFrame();
                    hasFrame = true;
                    frameTimestamp = timestamp;
                    damaged = true;
                }
            }
            hasSequence = true;
            lastSequence = sequence;

            // A new timestamp means the previous frame is over even though its marker packet
            // never came.
            if (hasFrame && timestamp != frameTimestamp)
            {
                EndFrame();
            }
            if (!hasFrame)
            {
                hasFrame = true;
                frameTimestamp = timestamp;
            }

            if (end > start)
            {
                ProcessPayload(packet, start, end);
            }
            if (marker)
            {
                EndFrame();
            }
        }

        private void ProcessPayload(byte[] packet, int start, int end)
        {
            var type = packet[start] & NalTypeMask;
            // Only FU-A packets may continue a fragmented NAL unit; anything else leaves it cut
            // short.
            if (inFragment && type != NalTypeFuA)
            {
                inFragment = false;
                damaged = true;
            }
            if (type >= 1 && type <= 23)
            {
                // Single NAL unit packet: the payload is the NAL unit itself.
                AppendNal(packet, start, end - start);
            }
            else if (type == NalTypeStapA)
            {
                // STAP-A: after the one-byte header, each NAL unit comes behind its 16-bit
                // big-endian size.
                var pos = start + 1;
                while (pos < end)
                {
                    if (end - pos < 2)
                    {
                        damaged = true;
                        break;
                    }
                    var size = (packet[pos] << 8) | packet[pos + 1];
                    pos += 2;
                    if (size == 0 || size > end - pos)
                    {
                        damaged = true;
                        break;
                    }
                    AppendNal(packet, pos, size);
                    pos += size;
                }
            }
            else if (type == NalTypeFuA)
            {
                ProcessFragment(packet, start, end);
            }
            // Types 0 and 25-27, 29-31 (interleaved mode or undefined) carry nothing this
            // receiver uses and are skipped.
        }

        private void ProcessFragment(byte[] packet, int start, int end)
        {
            if (end - start < 2)
            {
                damaged = true;
                return;
            }
            var indicator = packet[start];
            var header = packet[start + 1];
            var isStart = (header & 0x80) != 0;
            var isEnd = (header & 0x40) != 0;
            if (isStart)
            {
                // A new start while a fragment is open means the old one lost its end.
                if (inFragment)
                {
                    damaged = true;
                }
                // The NAL header is rebuilt from F and NRI of the indicator and the type of the
                // FU header: indicator 0x7C with header 0x85 gives 0x65, an IDR slice.
                if (!Append(StartCode, 0, StartCode.Length))
                {
                    return;
                }
                fragmentStart = frameLength;
                var nalHeader = new[] { (byte)((indicator & 0xE0) | (header & NalTypeMask)) };
                if (!Append(nalHeader, 0, 1))
                {
                    return;
                }
                inFragment = true;
            }
            else if (!inFragment)
            {
                // A middle or end fragment whose start was not seen.
                damaged = true;
                return;
            }
            if (!Append(packet, start + 2, end - start - 2))
            {
                return;
            }
            if (isEnd)
            {
                inFragment = false;
                KeepParameterSet(frame, fragmentStart, frameLength - fragmentStart);
            }
        }

        private void AppendNal(byte[] data, int offset, int count)
        {
            KeepParameterSet(data, offset, count);
            if (Append(StartCode, 0, StartCode.Length))
            {
                Append(data, offset, count);
            }
        }

        /// <summary>
        /// Copies into the frame buffer, growing it as needed; false when the frame is past its
        /// size limit, which marks it damaged.
        /// </summary>
        private bool Append(byte[] data, int offset, int count)
        {
            if (frameLength + count > MaxFrameBytes)
            {
                damaged = true;
                inFragment = false;
                return false;
            }
            if (frameLength + count > frame.Length)
            {
                Array.Resize(ref frame, Math.Min(MaxFrameBytes, Math.Max(frame.Length * 2, frameLength + count)));
            }
            Buffer.BlockCopy(data, offset, frame, frameLength, count);
            frameLength += count;
            return true;
        }

        /// <summary>
        /// An SPS or PPS NAL unit in the stream replaces the one known so far, so the block passed
        /// with the frames follows a camera that changes its parameters.
        /// </summary>
        private void KeepParameterSet(byte[] data, int offset, int count)
        {
            var type = data[offset] & NalTypeMask;
            if (type != NalTypeSps && type != NalTypePps)
            {
                return;
            }
            var current = type == NalTypeSps ? sps : pps;
            if (current != null && data.AsSpan(offset, count).SequenceEqual(current))
            {
                return;
            }
            var copy = data.AsSpan(offset, count).ToArray();
            if (type == NalTypeSps)
            {
                sps = copy;
            }
            else
            {
                pps = copy;
            }
            spsPps = BuildSpsPps();
        }

        private byte[] BuildSpsPps()
        {
            if (sps == null && pps == null)
            {
                return null;
            }
            var length = (sps != null ? StartCode.Length + sps.Length : 0) + (pps != null ? StartCode.Length + pps.Length : 0);
            var block = new byte[length];
            var pos = 0;
            foreach (var set in new[] { sps, pps })
            {
                if (set == null)
                {
                    continue;
                }
                Buffer.BlockCopy(StartCode, 0, block, pos, StartCode.Length);
                pos += StartCode.Length;
                Buffer.BlockCopy(set, 0, block, pos, set.Length);
                pos += set.Length;
            }
            return block;
        }

        /// <summary>
        /// Hands the frame on when it is whole and not empty, then starts afresh. The state is
        /// reset first, so a handler that throws leaves a clean depacketizer behind.
        /// </summary>
        private void EndFrame()
        {
            var complete = !damaged && !inFragment && frameLength > 0;
            var length = frameLength;
            ResetFrame();
            if (complete)
            {
                onFrame(frame, 0, length, spsPps);
            }
        }

        private void ResetFrame()
        {
            frameLength = 0;
            hasFrame = false;
            damaged = false;
            inFragment = false;
        }
    }
}
