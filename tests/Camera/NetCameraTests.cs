/*
 * Runs a networked camera end to end over loopback: a hand-built mDNS response announces a camera
 * whose RTSP server is a small in-process TcpListener, the manager lists it as an IcNetCamera, and
 * decoded H.264 frames reach a StreamProxy observer. Announcement assembles the DNS packet byte by
 * byte. RtspTestServer answers each control connection on its own task and, after PLAY, pushes one
 * RTP packet every 20 ms, over UDP or interleaved on the TCP stream. A second announcement with
 * TTL 0 is the goodbye that removes the camera, and the finally block sends it again so the shared
 * manager is left empty.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using BelreLix.BindingContext;
using BelreLix.CaptureSession;
using BelreLix.Core;
using BelreLix.Core.CameraNet;
using static Visualizer.Tests.Camera.CameraTestSupport;

namespace Visualizer.Tests.Camera;

[Collection("Camera")]
public class NetCameraTests
{
    // Baseline SPS for 320x240 and a PPS; each frame is one IDR slice.
    private static readonly byte[] Sps = { 0x67, 0x42, 0xC0, 0x1E, 0xDA, 0x05, 0x07, 0xE4 };
    private static readonly byte[] Pps = { 0x68, 0xCE, 0x38, 0x80 };

    [Fact]
    public async Task CameraAnnouncedOverMdns_StreamsDecodedFramesFromItsRtspServer_AndLeavesOnGoodbye()
    {
        using var server = new RtspTestServer();
        int mdnsPort;
        // Binding to port 0 lets the OS pick a free UDP port; the probe is disposed at once so the
        // port is free again when the monitor starts, and the announcements are later sent there.
        using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            mdnsPort = ((IPEndPoint)probe.Client.LocalEndPoint!).Port;
        // Set before StartMonitor and cleared in finally, so later tests do not inherit them.
        Environment.SetEnvironmentVariable("BELRELIX_MDNS_ADDRESS", "127.0.0.1");
        Environment.SetEnvironmentVariable("BELRELIX_MDNS_PORT", mdnsPort.ToString());
        PlugOnly();
        using var ui = new TestSyncContext();
        CamerasManager.SharedManager.StartMonitor(1000, false, true);
        ManagerContext context = null!;
        try
        {
            ui.Run(() => context = new ManagerContext(ui));
            using var announcer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            // TTL 120 makes the records live; the camera shows up asynchronously, hence Until.
            announcer.Send(Announcement(server.Port, 120), new IPEndPoint(IPAddress.Loopback, mdnsPort));
            Assert.True(Until(() => context.Cameras.Any(c => c.Camera is IcNetCamera)));
            var camera = (IcNetCamera)context.Cameras.Single().Camera;
            // Model and IsRedeem come from the TXT strings model=NetCam and redeem=1 that
            // Announcement writes.
            Assert.Equal(("NetCam", IcCameraType.CAM_TYPE_NET, true), (camera.Model, camera.CamType, camera.IsRedeem));

            Assert.Equal(IcStatus.IC_STATUS_SUCCESS, await camera.OpenCamera());
            using var cameraContext = new CameraContext(camera, ui);
            var frames = new List<(int, int, VideoPixelFormat)>();
            void Observer(IcCamera cam, byte[] buffer, int width, int height, VideoPixelFormat format)
            {
                lock (frames) frames.Add((width, height, format));
            }
            StreamProxy.SharedProxy.RegisterStreamObserver(camera, Observer);
            // The failure message carries the RTSP methods the server saw and any stream error,
            // showing how far the session got.
            Assert.True(Until(() => { lock (frames) return frames.Count >= 3; }, 5000), $"frames from {server.Log} {StreamProxy.SharedProxy.GetStreamError(camera)}");
            StreamProxy.SharedProxy.UnRegisterStreamObserver(camera, Observer);
            lock (frames)
                Assert.All(frames, f => Assert.Equal((320, 240, VideoPixelFormat.Nv12), f));
            Assert.Equal("H264", StreamProxy.SharedProxy.GetDecodeInfo(camera)!.InputFormat);
            // The view's format follows the stream's size.
            Assert.True(Until(() => cameraContext.SelectedFormat == new FormatInfo(320, 240, 0, "H264")));
            // The stream's size is then the only format offered.
            Assert.Equal(cameraContext.SelectedFormat, cameraContext.Formats.Single());

            // The same records with TTL 0 form the goodbye, after which the camera must leave the
            // list.
            announcer.Send(Announcement(server.Port, 0), new IPEndPoint(IPAddress.Loopback, mdnsPort));
            Assert.True(Until(() => context.Cameras.Count == 0));
        }
        finally
        {
            // Sent again here so the shared manager drops the camera even when an assertion failed
            // before the goodbye above; Until's result is ignored because this is cleanup.
            using (var goodbye = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                goodbye.Send(Announcement(server.Port, 0), new IPEndPoint(IPAddress.Loopback, mdnsPort));
            Until(() => CamerasManager.SharedManager.Cameras.Count == 0);
            CamerasManager.SharedManager.StopMonitor();
            // context stays null if its construction inside ui.Run threw, hence the
            // null-conditional call.
            ui.Run(() => context?.Dispose());
            Environment.SetEnvironmentVariable("BELRELIX_MDNS_ADDRESS", null);
            Environment.SetEnvironmentVariable("BELRELIX_MDNS_PORT", null);
        }
    }

    /// <summary>An mDNS response announcing "Desk Cam" (ttl 0: its goodbye).</summary>
    private static byte[] Announcement(int rtspPort, uint ttl)
    {
        // DNS header: ID 0, flags 0x8400 (response, authoritative), no questions, one answer and
        // three additional records, matching the four Record calls below.
        var m = new List<byte> { 0, 0, 0x84, 0, 0, 0, 0, 1, 0, 0, 0, 3 };
        // Writes a name as length-prefixed labels ended by a zero byte, with no compression;
        // _rtsp._tcp.local becomes 5 _rtsp 4 _tcp 5 local 0.
        void Name(string name)
        {
            foreach (var label in name.Split('.'))
            {
                m.Add((byte)label.Length);
                m.AddRange(Encoding.ASCII.GetBytes(label));
            }
            m.Add(0);
        }
        // Big-endian 16-bit value, as DNS requires; 554 would go out as 0x02 0x2A.
        void U16(int v) { m.Add((byte)(v >> 8)); m.Add((byte)v); }
        // Record layout: name, type, class 1 (IN), the 32-bit TTL written as two halves, data
        // length, then data. Every record gets the same ttl, so ttl 0 turns the whole packet into
        // a goodbye.
        void Record(string name, int type, byte[] data)
        {
            Name(name);
            U16(type);
            U16(1);
            U16((int)(ttl >> 16));
            U16((int)ttl);
            U16(data.Length);
            m.AddRange(data);
        }
        // Runs write against m, cuts the bytes it added back out and returns them, so Name and U16
        // can build record data whose length Record must write first.
        byte[] Encoded(Action write)
        {
            var start = m.Count;
            write();
            var bytes = m.GetRange(start, m.Count - start).ToArray();
            m.RemoveRange(start, m.Count - start);
            return bytes;
        }
        const string instance = "Desk Cam._rtsp._tcp.local";
        // PTR (type 12) from the service type to the instance name.
        Record("_rtsp._tcp.local", 12, Encoded(() => Name(instance)));
        // SRV (type 33): priority 0, weight 0, the RTSP server's port, then the host name.
        Record(instance, 33, Encoded(() => { U16(0); U16(0); U16(rtspPort); Name("deskcam.local"); }));
        // A (type 1) record resolving that host to loopback.
        Record("deskcam.local", 1, new byte[] { 127, 0, 0, 1 });
        // TXT (type 16): each string is preceded by its length byte, e.g. 10 for path=/live.
        Record(instance, 16, Encoded(() =>
        {
            foreach (var text in new[] { "path=/live", "model=NetCam", "redeem=1" })
            {
                m.Add((byte)text.Length);
                m.AddRange(Encoding.ASCII.GetBytes(text));
            }
        }));
        return m.ToArray();
    }

    /// <summary>
    /// A small RTSP server on 127.0.0.1: answers OPTIONS, DESCRIBE, SETUP (UDP), PLAY,
    /// GET_PARAMETER and TEARDOWN, and after PLAY sends one single-NAL RTP packet a frame.
    /// </summary>
    private sealed class RtspTestServer : IDisposable
    {
        /// <summary>
        /// Port 0 picks a free port; Port reads the chosen one once Start has run.
        /// </summary>
        private readonly TcpListener listener = new(IPAddress.Loopback, 0);
        /// <summary>
        /// Cancelling stop ends the accept loop and, through the linked session sources, every open
        /// connection.
        /// </summary>
        private readonly CancellationTokenSource stop = new();
        /// <summary>
        /// Each connection's task appends to log, so both the appends and Log lock it.
        /// </summary>
        private readonly StringBuilder log = new();

        public RtspTestServer()
        {
            listener.Start();
            // Accepting runs in the background; the constructor returns once listening has
            // started.
            _ = Task.Run(AcceptLoop);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        public void Dispose()
        {
            // Cancelling and then stopping the listener makes the pending accept throw, which
            // AcceptLoop takes as its exit.
            stop.Cancel();
            listener.Stop();
        }

        private async Task AcceptLoop()
        {
            while (!stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync(stop.Token);
                }
                catch (Exception)
                {
                    return;
                }
                // Each connection is served on its own task so the loop can accept the next one at
                // once.
                _ = Task.Run(() => Serve(client));
            }
        }

        private async Task Serve(TcpClient client)
        {
            using var _ = client;
            // Per-connection UDP sockets on free loopback ports; SETUP reports their ports as
            // server_port, and rtp also sends the frames when the client asked for UDP.
            using var rtp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            using var rtcp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            // target stays null unless SETUP carries client_port, and null means RTP goes
            // interleaved on this TCP stream.
            IPEndPoint? target = null;
            // Keeps replies and interleaved RTP blocks from mixing their bytes on the shared
            // stream.
            var writeLock = new SemaphoreSlim(1);
            Task? sending = null;
            // session ends on TEARDOWN, when the client closes, or when the server stops.
            using var session = CancellationTokenSource.CreateLinkedTokenSource(stop.Token);
            try
            {
                while (!session.IsCancellationRequested)
                {
                    // A null line means the client closed the connection.
                    var request = await reader.ReadLineAsync(session.Token);
                    if (request == null)
                        break;
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    // Headers run up to the empty line that ends the request; names are matched
                    // case-insensitively.
                    for (var line = await reader.ReadLineAsync(session.Token); !string.IsNullOrEmpty(line); line = await reader.ReadLineAsync(session.Token))
                    {
                        var colon = line.IndexOf(':');
                        headers[line[..colon]] = line[(colon + 1)..].Trim();
                    }
                    var method = request.Split(' ')[0];
                    lock (log) log.Append(method).Append(' ');
                    // Every reply echoes the request's CSeq, which is how the client pairs replies
                    // with requests.
                    var reply = $"RTSP/1.0 200 OK\r\nCSeq: {headers["CSeq"]}\r\n";
                    var body = string.Empty;
                    switch (method)
                    {
                        case "OPTIONS":
                            reply += "Public: OPTIONS, DESCRIBE, SETUP, PLAY, GET_PARAMETER, TEARDOWN\r\n";
                            break;
                        case "DESCRIBE":
                            body = "v=0\r\no=- 0 0 IN IP4 127.0.0.1\r\ns=test\r\nc=IN IP4 127.0.0.1\r\nt=0 0\r\nm=video 0 RTP/AVP 96\r\n"
                                + "a=rtpmap:96 H264/90000\r\n"
                                + $"a=fmtp:96 packetization-mode=1;sprop-parameter-sets={Convert.ToBase64String(Sps)},{Convert.ToBase64String(Pps)}\r\n"
                                + "a=control:track1\r\n";
                            // Content-Length counts characters, equal to bytes because the SDP is
                            // ASCII; Content-Base plus control track1 gives the client the URL it
                            // sends SETUP to.
                            reply += $"Content-Base: rtsp://127.0.0.1:{Port}/live/\r\nContent-Type: application/sdp\r\nContent-Length: {body.Length}\r\n";
                            break;
                        case "SETUP":
                            // RTP over UDP to the client's ports, or interleaved on this connection.
                            var ports = headers["Transport"].Split(';').FirstOrDefault(p => p.StartsWith("client_port=", StringComparison.Ordinal))?["client_port=".Length..].Split('-');
                            target = ports == null ? null : new IPEndPoint(IPAddress.Loopback, int.Parse(ports[0]));
                            reply += ports == null
                                ? "Transport: RTP/AVP/TCP;unicast;interleaved=0-1\r\n"
                                : $"Transport: RTP/AVP;unicast;client_port={ports[0]}-{ports[1]};server_port={((IPEndPoint)rtp.Client.LocalEndPoint!).Port}-{((IPEndPoint)rtcp.Client.LocalEndPoint!).Port}\r\n";
                            // PLAY below repeats this fixed session id.
                            reply += "Session: 4242;timeout=60\r\n";
                            break;
                        case "PLAY":
                            reply += "Session: 4242\r\n";
                            // The lambda reads target for each packet, choosing UDP to the
                            // client's RTP port or an interleaved block.
                            sending = SendFrames(packet => target == null ? Interleaved(stream, writeLock, packet, session.Token) : rtp.SendAsync(packet, target, session.Token).AsTask(), session.Token);
                            break;
                        case "TEARDOWN":
                            // The TEARDOWN reply is still written, because the write below waits
                            // on stop.Token rather than session.Token.
                            session.Cancel();
                            break;
                    }
                    await writeLock.WaitAsync(stop.Token);
                    try
                    {
                        await stream.WriteAsync(Encoding.ASCII.GetBytes(reply + "\r\n" + body), stop.Token);
                    }
                    finally
                    {
                        writeLock.Release();
                    }
                }
            }
            catch (Exception ex) when (ex is IOException or OperationCanceledException or SocketException or ObjectDisposedException)
            {
            }
            // Cancelling stops SendFrames, and awaiting it keeps the stream and UDP sockets from
            // being disposed while a packet is still going out; closed connections and stops end
            // up here after the filtered catch above.
            session.Cancel();
            if (sending != null)
                await sending;
        }

        private static async Task Interleaved(Stream stream, SemaphoreSlim writeLock, byte[] packet, CancellationToken token)
        {
            // RTSP interleaved framing: '$', channel byte 0 (left zero, matching interleaved=0-1),
            // then the length big-endian; an 18-byte packet gets the header 24 00 00 12.
            var block = new byte[4 + packet.Length];
            block[0] = (byte)'$';
            block[2] = (byte)(packet.Length >> 8);
            block[3] = (byte)packet.Length;
            packet.CopyTo(block, 4);
            await writeLock.WaitAsync(token);
            try
            {
                await stream.WriteAsync(block, token);
            }
            finally
            {
                writeLock.Release();
            }
        }

        private static async Task SendFrames(Func<byte[], Task> send, CancellationToken token)
        {
            // At most 10 seconds of 50 frames a second.
            for (ushort seq = 0; seq < 500 && !token.IsCancellationRequested; seq++)
            {
                // RTP timestamps run at 90 kHz, as the SDP rtpmap says, so 50 frames a second step
                // by 90000 / 50 = 1800; frame 3 gets 5400.
                var ts = seq * 1800u;
                // Twelve-byte RTP header: version 2, marker bit plus payload type 96 from the SDP,
                // sequence, timestamp, SSRC 1; then one NAL unit starting with 0x65, an IDR slice
                // header, carrying the low byte of seq.
                var packet = new byte[] { 0x80, 0x80 | 96, (byte)(seq >> 8), (byte)seq, (byte)(ts >> 24), (byte)(ts >> 16), (byte)(ts >> 8), (byte)ts, 0, 0, 0, 1, 0x65, 0x88, 0x84, (byte)seq, 0x21, 0x40 };
                try
                {
                    await send(packet);
                    await Task.Delay(20, token);
                }
                catch (Exception)
                {
                    // A failed send or a cancelled delay ends sending for this session.
                    return;
                }
            }
        }
    }
}
