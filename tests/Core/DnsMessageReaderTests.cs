/*
 * Checks DnsMessageReader against one hand-built mDNS response. It confirms the reader flags the
 * message as a response, sorts records into answers and additionals, and follows name pointers
 * back into earlier names. It also checks that PTR, SRV, TXT and A data come out as a string,
 * SrvData, a string array and an IPAddress. A second test confirms that a buffer cut short of its
 * last record raises InvalidDataException.
 */
using System.IO;
using System.Net;
using BelreLix.Core.MDns;

namespace Visualizer.Tests.Core
{
    public class DnsMessageReaderTests
    {
        // An mDNS answer for _rtsp._tcp.local: PTR in the answers, SRV, TXT and A in the
        // additionals; later names point back into earlier ones (C0 xx).
        private static readonly byte[] Response =
        {
            0x00, 0x00, 0x84, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x03,
            // 12: PTR _rtsp._tcp.local -> cam1._rtsp._tcp.local
            0x05, (byte)'_', (byte)'r', (byte)'t', (byte)'s', (byte)'p',
            0x04, (byte)'_', (byte)'t', (byte)'c', (byte)'p',
            0x05, (byte)'l', (byte)'o', (byte)'c', (byte)'a', (byte)'l', 0x00,
            0x00, 0x0C, 0x00, 0x01, 0x00, 0x00, 0x11, 0x94, 0x00, 0x07,
            // 40: rdata "cam1" + pointer to 12
            0x04, (byte)'c', (byte)'a', (byte)'m', (byte)'1', 0xC0, 0x0C,
            // SRV cam1._rtsp._tcp.local (pointer to 40), class IN with cache-flush bit
            0xC0, 0x28, 0x00, 0x21, 0x80, 0x01, 0x00, 0x00, 0x00, 0x78, 0x00, 0x0C,
            0x00, 0x00, 0x00, 0x00, 0x02, 0x2A,
            // 65: target "cam" + pointer to "local" at 23
            0x03, (byte)'c', (byte)'a', (byte)'m', 0xC0, 0x17,
            // TXT path=/live
            0xC0, 0x28, 0x00, 0x10, 0x80, 0x01, 0x00, 0x00, 0x11, 0x94, 0x00, 0x0B,
            0x0A, (byte)'p', (byte)'a', (byte)'t', (byte)'h', (byte)'=', (byte)'/', (byte)'l', (byte)'i', (byte)'v', (byte)'e',
            // A cam.local (pointer to 65) -> 192.168.1.20
            0xC0, 0x41, 0x00, 0x01, 0x80, 0x01, 0x00, 0x00, 0x00, 0x78, 0x00, 0x04,
            192, 168, 1, 20
        };

        [Fact]
        public void Read_DecodesRecordsAndCompressedNames()
        {
            // The second argument is how many bytes of the buffer to read; here that is all of
            // them.
            var message = DnsMessageReader.Read(Response, Response.Length);

            Assert.True(message.IsResponse);
            var ptr = Assert.Single(message.Answers);
            Assert.Equal(RecordType.PTR, ptr.Type);
            Assert.Equal("_rtsp._tcp.local", ptr.Name);
            Assert.Equal("cam1._rtsp._tcp.local", ptr.RData);
            Assert.Equal(3, message.Additionals.Count);
            // Additionals keep the order they have in the buffer (SRV, TXT, then A), so indexes 0
            // to 2 pick them out.
            var srv = Assert.IsType<SrvData>(message.Additionals[0].RData);
            Assert.Equal("cam1._rtsp._tcp.local", message.Additionals[0].Name);
            // The record sets the cache-flush bit on its class, yet it compares equal to IN, so
            // that bit is taken off before the class is reported.
            Assert.Equal(RecordClass.IN, message.Additionals[0].Class);
            Assert.Equal(554, srv.Port);
            // The target is its own label followed by a pointer into the middle of the PTR owner
            // name, so a pointer may land on any label, not only a name's start.
            Assert.Equal("cam.local", srv.Target);
            // TXT data comes back as one string per length-prefixed entry, with no splitting at
            // the equals sign.
            Assert.Equal(new[] { "path=/live" }, message.Additionals[1].RData);
            Assert.Equal(RecordType.A, message.Additionals[2].Type);
            Assert.Equal("cam.local", message.Additionals[2].Name);
            Assert.Equal(IPAddress.Parse("192.168.1.20"), message.Additionals[2].RData);
        }

        [Fact]
        public void Read_TruncatedBuffer_Throws()
        {
            // Dropping the last two bytes leaves the A record with only half its four address
            // bytes, and the reader throws instead of returning what it had parsed.
            Assert.Throws<InvalidDataException>(() => DnsMessageReader.Read(Response, Response.Length - 2));
        }
    }
}
