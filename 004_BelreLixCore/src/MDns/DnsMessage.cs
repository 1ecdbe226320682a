/*
 * Parses a DNS wire-format message from a byte buffer into header fields, questions and three
 * record sections. Read moves one cursor forward through the buffer, ReadRecord decodes A, AAAA,
 * PTR, SRV and TXT data and keeps other types as raw bytes, and ReadName follows compression
 * pointers without letting them move the caller's cursor. EnsureAvailable guards the fixed-size
 * reads and throws InvalidDataException on truncation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace BelreLix.Core.MDns
{
    internal sealed class DnsQuestion
    {
        public string Name { get; set; }
        public RecordType Type { get; set; }
        public ushort Class { get; set; }
    }

    internal sealed class DnsRecord
    {
        public string Name { get; set; }
        public RecordType Type { get; set; }
        public ushort Class { get; set; }
        public uint Ttl { get; set; }
        public object RData { get; set; }
    }

    internal sealed class DnsMessage
    {
        public ushort TransactionId { get; set; }
        public ushort Flags { get; set; }
        /// <summary>
        /// The QR bit, the top bit of the flags word, marks a response.
        /// </summary>
        public bool IsResponse => (Flags & 0x8000) != 0;
        public List<DnsQuestion> Questions { get; } = new List<DnsQuestion>();
        public List<DnsRecord> Answers { get; } = new List<DnsRecord>();
        public List<DnsRecord> Authorities { get; } = new List<DnsRecord>();
        public List<DnsRecord> Additionals { get; } = new List<DnsRecord>();
    }

    internal static class DnsMessageReader
    {
        public static DnsMessage Read(byte[] buffer, int length)
        {
            // Only the first length bytes are parsed, so the caller may pass a larger reusable
            // receive buffer.
            if (length < 0 || length > buffer.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }
            var message = new DnsMessage();
            var pos = 0;

            // The header is six big-endian 16-bit fields, 12 bytes in all.
            EnsureAvailable(pos, 12, length);
            message.TransactionId = ReadUInt16(buffer, ref pos);
            message.Flags = ReadUInt16(buffer, ref pos);
            var qdCount = ReadUInt16(buffer, ref pos);
            var anCount = ReadUInt16(buffer, ref pos);
            var nsCount = ReadUInt16(buffer, ref pos);
            var arCount = ReadUInt16(buffer, ref pos);

            // Each section loop also stops when the cursor reaches length. If the header claims 3
            // answers but the data ends after two, the third is not attempted.
            for (var i = 0; i < qdCount && pos < length; i++)
            {
                var questionName = ReadName(buffer, ref pos, length);
                EnsureAvailable(pos, 4, length);
                var question = new DnsQuestion
                {
                    Name = questionName,
                    Type = (RecordType)ReadUInt16(buffer, ref pos),
                    Class = ReadUInt16(buffer, ref pos)
                };
                message.Questions.Add(question);
            }

            for (var i = 0; i < anCount && pos < length; i++)
            {
                message.Answers.Add(ReadRecord(buffer, ref pos, length));
            }

            for (var i = 0; i < nsCount && pos < length; i++)
            {
                message.Authorities.Add(ReadRecord(buffer, ref pos, length));
            }

            for (var i = 0; i < arCount && pos < length; i++)
            {
                message.Additionals.Add(ReadRecord(buffer, ref pos, length));
            }

            return message;
        }

        private static DnsRecord ReadRecord(byte[] buffer, ref int pos, int length)
        {
            var recordName = ReadName(buffer, ref pos, length);
            // Type, class, TTL and rdlength take 2 + 2 + 4 + 2 = 10 bytes.
            EnsureAvailable(pos, 10, length);
            var record = new DnsRecord
            {
                Name = recordName,
                Type = (RecordType)ReadUInt16(buffer, ref pos),
                Class = RecordClass.GetClass(ReadUInt16(buffer, ref pos)),
                Ttl = ReadUInt32(buffer, ref pos)
            };
            var rdLength = ReadUInt16(buffer, ref pos);
            // The whole rdata must lie inside length. rdEnd is where the next record starts,
            // whatever the type decoding consumes.
            EnsureAvailable(pos, rdLength, length);
            var rdEnd = pos + rdLength;

            switch (record.Type)
            {
                case RecordType.A:
                    // Shorter address data leaves RData null instead of throwing.
                    if (rdLength >= 4)
                    {
                        var addr = new byte[4];
                        Array.Copy(buffer, pos, addr, 0, 4);
                        record.RData = new IPAddress(addr);
                    }
                    break;
                case RecordType.AAAA:
                    if (rdLength >= 16)
                    {
                        var addr = new byte[16];
                        Array.Copy(buffer, pos, addr, 0, 16);
                        record.RData = new IPAddress(addr);
                    }
                    break;
                case RecordType.PTR:
                    {
                        // A copy of the cursor is used so name parsing, which can follow pointers,
                        // never moves pos; pos is set to rdEnd afterwards.
                        var dataPos = pos;
                        record.RData = ReadName(buffer, ref dataPos, length);
                        break;
                    }
                case RecordType.SRV:
                    {
                        if (rdLength < 6)
                        {
                            break;
                        }
                        var dataPos = pos;
                        var srv = new SrvData
                        {
                            Priority = ReadUInt16(buffer, ref dataPos),
                            Weight = ReadUInt16(buffer, ref dataPos),
                            Port = ReadUInt16(buffer, ref dataPos)
                        };
                        srv.Target = ReadName(buffer, ref dataPos, length);
                        record.RData = srv;
                        break;
                    }
                case RecordType.TXT:
                    {
                        var texts = new List<string>();
                        var dataPos = pos;
                        while (dataPos < rdEnd)
                        {
                            // TXT data is a run of length-prefixed strings. A zero length, or one
                            // that would pass rdEnd, ends the list with what was read so far.
                            var segmentLength = buffer[dataPos++];
                            if (segmentLength == 0 || dataPos + segmentLength > rdEnd)
                            {
                                break;
                            }
                            texts.Add(Encoding.UTF8.GetString(buffer, dataPos, segmentLength));
                            dataPos += segmentLength;
                        }
                        record.RData = texts;
                        break;
                    }
                default:
                    {
                        var raw = new byte[rdLength];
                        Array.Copy(buffer, pos, raw, 0, rdLength);
                        record.RData = raw;
                        break;
                    }
            }

            // Records are always advanced by rdlength, so a partly decoded or unknown rdata cannot
            // shift the next record.
            pos = rdEnd;
            return record;
        }

        /// <summary>
        /// Labels are length-prefixed. A byte with both top bits set starts a 14-bit pointer, so C0
        /// 0C points to offset 12, just past the header. At most 32 jumps are followed, which stops
        /// pointer loops, and truncated data returns the labels read so far.
        /// </summary>
        private static string ReadName(byte[] buffer, ref int pos, int length)
        {
            var name = new StringBuilder();
            var jumps = 0;
            var returnPos = -1;
            var cursor = pos;

            while (cursor < length)
            {
                var b = buffer[cursor];
                if ((b & 0xC0) == 0xC0)
                {
                    if (cursor + 1 >= length)
                    {
                        break;
                    }
                    if (returnPos < 0)
                    {
                        // Only the first pointer sets the return position, two bytes past it,
                        // because the caller's data continues there and not after the labels the
                        // pointer leads to.
                        returnPos = cursor + 2;
                    }
                    cursor = ((b & 0x3F) << 8) | buffer[cursor + 1];
                    if (++jumps > 32)
                    {
                        break;
                    }
                    continue;
                }
                if (b == 0)
                {
                    cursor++;
                    break;
                }
                cursor++;
                // A label that runs past length stops the name rather than reading beyond the
                // message.
                if (cursor + b > length)
                {
                    break;
                }
                if (name.Length > 0)
                {
                    name.Append('.');
                }
                name.Append(Encoding.UTF8.GetString(buffer, cursor, b));
                cursor += b;
            }

            // After a pointer, the caller resumes just past the first pointer; otherwise it
            // resumes after the terminating zero byte.
            pos = returnPos >= 0 ? returnPos : cursor;
            return name.ToString();
        }

        private static void EnsureAvailable(int pos, int count, int length)
        {
            // Comparing pos with length - count avoids the int overflow that pos + count could
            // cause with a huge count.
            if (pos < 0 || count < 0 || pos > length - count)
            {
                throw new InvalidDataException("Truncated DNS message");
            }
        }

        private static ushort ReadUInt16(byte[] buffer, ref int pos)
        {
            var value = (ushort)((buffer[pos] << 8) | buffer[pos + 1]);
            pos += 2;
            return value;
        }

        private static uint ReadUInt32(byte[] buffer, ref int pos)
        {
            // Big-endian: bytes 00 00 0E 10 give 3600.
            var value = ((uint)buffer[pos] << 24) | ((uint)buffer[pos + 1] << 16) | (uint)(buffer[pos + 2] << 8) | buffer[pos + 3];
            pos += 4;
            return value;
        }
    }
}
