using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BelreLix.Core.Rtsp;

namespace Visualizer.Tests.Core
{
    public class RtspReceiverTests
    {
        private static readonly byte[] Sps = { 0x67, 0x42, 0x00, 0x1E };
        private static readonly byte[] Pps = { 0x68, 0xCE, 0x06, 0xE2 };
        private const string Sdp = "v=0\r\no=- 0 0 IN IP4 127.0.0.1\r\ns=cam\r\nt=0 0\r\n" +
            "m=video 0 RTP/AVP 96\r\na=rtpmap:96 H264/90000\r\n" +
            "a=fmtp:96 packetization-mode=1;sprop-parameter-sets=Z0IAHg==,aM4G4g==\r\na=control:track1\r\n";

        [Fact]
        public async Task Tcp_HandsOnWholeFramesAndTearsDown()
        {
            // Three frames: an IDR in three FU-A fragments, a single-NAL slice, a slice in two
            // FU-A fragments; the last packet of each carries the marker.
            var nals = new[] { RtpPackets.Nal(0x65, 3000), RtpPackets.Nal(0x41, 200), RtpPackets.Nal(0x41, 2500) };
            var packets = new List<byte[]>();
            ushort sequence = 500;
            for (var i = 0; i < nals.Length; i++)
            {
                var payloads = i == 1 ? new List<byte[]> { nals[i] } : RtpPackets.FuA(nals[i], 1400);
                for (var j = 0; j < payloads.Count; j++)
                {
                    packets.Add(RtpPackets.Build(sequence++, (uint)(i * 3000), j == payloads.Count - 1, payloads[j]));
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var requests = new List<string>();
            // Its own thread: the receiver allows its handshake 2 s, however busy the thread pool is.
            var server = Task.Factory.StartNew(() => Serve(listener, packets, requests), TaskCreationOptions.LongRunning);
            var frames = new List<(byte[] Data, byte[] SpsPps)>();
            var done = new ManualResetEventSlim();
            Exception failure = null;
            try
            {
                var receiver = new RtspReceiver(new Uri("rtsp://127.0.0.1:" + port + "/cam"),
                    (data, offset, count, spsPps) =>
                    {
                        frames.Add((data.AsSpan(offset, count).ToArray(), spsPps));
                        if (frames.Count == nals.Length)
                        {
                            done.Set();
                        }
                    },
                    exception => { failure = exception; done.Set(); },
                    RtspTransport.Tcp);
                receiver.Open();
                Assert.True(done.Wait(5000));
                receiver.Close();
                await server.WaitAsync(TimeSpan.FromSeconds(5));
            }
            finally
            {
                listener.Stop();
            }

            Assert.Null(failure);
            Assert.Equal(nals.Select(nal => RtpPackets.AnnexB(nal)), frames.Select(frame => frame.Data));
            Assert.All(frames, frame => Assert.Equal(RtpPackets.AnnexB(Sps, Pps), frame.SpsPps));
            Assert.Equal(new[] { "OPTIONS", "DESCRIBE", "SETUP", "PLAY", "TEARDOWN" }, requests.Select(r => r.Split(' ')[0]));
            Assert.StartsWith("SETUP rtsp://127.0.0.1:" + port + "/cam/track1 RTSP/1.0", requests[2]);
            Assert.Contains("Session: 1234ABCD", requests[4]);
        }

        [Fact]
        public async Task DigestLogin_RightOneStreams_WrongOneIsRefused()
        {
            var packets = new List<byte[]> { RtpPackets.Build(1, 0, true, RtpPackets.Nal(0x65, 100)) };
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var requests = new List<string>();
            try
            {
                var refusing = Task.Factory.StartNew(() => Serve(listener, packets, requests, "user:secret"), TaskCreationOptions.LongRunning);
                var wrong = new RtspReceiver(new Uri("rtsp://user:wrong@127.0.0.1:" + port + "/cam"), (data, offset, count, spsPps) => { }, _ => { }, RtspTransport.Tcp);
                Assert.Equal("RTSP DESCRIBE failed: 401", Assert.Throws<IOException>(wrong.Open).Message);
                await Assert.ThrowsAnyAsync<IOException>(() => refusing.WaitAsync(TimeSpan.FromSeconds(5)));
                requests.Clear();

                var server = Task.Factory.StartNew(() => Serve(listener, packets, requests, "user:secret"), TaskCreationOptions.LongRunning);
                var streamed = new ManualResetEventSlim();
                var right = new RtspReceiver(new Uri("rtsp://user:secret@127.0.0.1:" + port + "/cam"), (data, offset, count, spsPps) => streamed.Set(), _ => { }, RtspTransport.Tcp);
                right.Open();
                Assert.True(streamed.Wait(5000));
                right.Close();
                await server.WaitAsync(TimeSpan.FromSeconds(5));
            }
            finally
            {
                listener.Stop();
            }
            // The first request meets the challenge; the login goes on every one after it, to TEARDOWN.
            Assert.Equal(new[] { "OPTIONS", "OPTIONS", "DESCRIBE", "SETUP", "PLAY", "TEARDOWN" }, requests.Select(r => r.Split(' ')[0]));
            Assert.All(requests.Skip(1), r => Assert.Contains("Authorization: Digest username=\"user\"", r));
        }

        /// <summary>
        /// A camera that answers one connection: the first RTP block goes out before the PLAY
        /// reply, as some cameras do, the rest after it; TEARDOWN ends the conversation. With a
        /// login, a request without its Digest answer gets 401 and a challenge.
        /// </summary>
        private static void Serve(TcpListener listener, List<byte[]> packets, List<string> requests, string login = null)
        {
            var accept = listener.AcceptTcpClientAsync();
            if (!accept.Wait(5000))
            {
                throw new TimeoutException("no client");
            }
            using var client = accept.Result;
            var stream = client.GetStream();
            stream.ReadTimeout = 5000;
            while (true)
            {
                var request = ReadRequest(stream);
                requests.Add(request);
                var lines = request.Split("\r\n");
                var method = lines[0].Split(' ')[0];
                var refused = login != null && !request.Contains("response=\"" + Md5(Md5(login.Replace(":", ":cam:")) + ":4e6f:" + Md5(method + ":" + lines[0].Split(' ')[1])) + "\"");
                var reply = (refused ? "RTSP/1.0 401 Unauthorized\r\n" : "RTSP/1.0 200 OK\r\n") + lines.First(line => line.StartsWith("CSeq:")) + "\r\n" + (refused ? "WWW-Authenticate: Digest realm=\"cam\", nonce=\"4e6f\"\r\n\r\n" : method switch
                {
                    "OPTIONS" => "Public: OPTIONS, DESCRIBE, SETUP, PLAY, TEARDOWN\r\n\r\n",
                    "DESCRIBE" => "Content-Type: application/sdp\r\nContent-Length: " + Sdp.Length + "\r\n\r\n" + Sdp,
                    "SETUP" => "Transport: RTP/AVP/TCP;unicast;interleaved=0-1\r\nSession: 1234ABCD;timeout=60\r\n\r\n",
                    _ => "Session: 1234ABCD\r\n\r\n"
                });
                if (method == "PLAY" && !refused)
                {
                    WriteInterleaved(stream, packets[0]);
                }
                stream.Write(Encoding.ASCII.GetBytes(reply));
                if (method == "PLAY" && !refused)
                {
                    packets.Skip(1).ToList().ForEach(packet => WriteInterleaved(stream, packet));
                }
                if (method == "TEARDOWN")
                {
                    return;
                }
            }
        }

        private static string Md5(string text) => Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text)));

        private static void WriteInterleaved(Stream stream, byte[] packet)
        {
            stream.Write(new byte[] { (byte)'$', 0, (byte)(packet.Length >> 8), (byte)packet.Length });
            stream.Write(packet);
        }

        private static string ReadRequest(Stream stream)
        {
            var text = new StringBuilder();
            while (!text.ToString().EndsWith("\r\n\r\n") && text.Length < 8192)
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    throw new EndOfStreamException();
                }
                text.Append((char)b);
            }
            return text.ToString();
        }
    }
}
