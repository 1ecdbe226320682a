/*
 * Finds network cameras by their mDNS announcements of the "_rtsp._tcp.local" service: the PTR
 * names the camera, its SRV gives port and host, the host's A record the address, and its TXT the
 * stream path ("path=/..."), the model ("model=...") and whether it is redeemed ("redeem=1"). A PTR
 * with TTL 0 says the camera is leaving. The address and port listened on are settings
 * (BELRELIX_MDNS_ADDRESS, BELRELIX_MDNS_PORT; the mDNS group 224.0.0.251:5353 by default).
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BelreLix.Core.MDns;
using BelreLix.Core.ToolKit;

namespace BelreLix.Core.CameraNet
{
    internal sealed class NetCameraFinder : IDisposable
    {
        internal const string ServiceName = "_rtsp._tcp.local";
        private readonly Action<IcNetCamera> found;
        private readonly Action<string> lost;
        /// <summary>
        /// One receive buffer reused for every datagram; after Start only the receive thread reads
        /// into it.
        /// </summary>
        private readonly byte[] buffer = new byte[9000];
        private Socket? socket;
        private Thread? thread;
        /// <summary>
        /// Volatile so the receive thread sees the stop flag that Dispose sets from another thread.
        /// </summary>
        private volatile bool isStopped;

        public NetCameraFinder(Action<IcNetCamera> found, Action<string> lost)
        {
            this.found = found;
            this.lost = lost;
        }

        /// <summary>
        /// An unset or unparsable variable falls back to the default; for example,
        /// BELRELIX_MDNS_PORT="abc" gives port 5353.
        /// </summary>
        internal static IPEndPoint Endpoint()
        {
            var address = IPAddress.TryParse(Environment.GetEnvironmentVariable("BELRELIX_MDNS_ADDRESS"), out var a) ? a : IPAddress.Parse("224.0.0.251");
            var port = int.TryParse(Environment.GetEnvironmentVariable("BELRELIX_MDNS_PORT"), out var p) ? p : 5353;
            return new IPEndPoint(address, port);
        }

        public void Start()
        {
            var endpoint = Endpoint();
            try
            {
                var s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Lets this socket bind the port while other listeners on the host also hold it.
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                // Bounds each blocking Receive to 500 ms, so the loop rechecks isStopped about
                // twice a second.
                s.ReceiveTimeout = 500;
                // A multicast endpoint is joined on the wildcard address; a unicast one is bound
                // directly.
                if (IsMulticast(endpoint.Address))
                {
                    s.Bind(new IPEndPoint(IPAddress.Any, endpoint.Port));
                    s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(endpoint.Address));
                }
                else
                {
                    s.Bind(endpoint);
                }
                // Stored before sending so that the catch below disposes the socket if SendTo
                // fails.
                socket = s;
                // Ask who offers the service; cameras also announce themselves unasked.
                s.SendTo(Query(), endpoint);
            }
            catch (SocketException ex)
            {
                NotificationCenter.Log(this, nameof(NetCameraFinder), $"mDNS on {endpoint} unavailable: {ex.Message}");
                socket?.Dispose();
                socket = null;
                // Without the socket no thread is started, so the finder stays idle and Dispose
                // has nothing to join.
                return;
            }
            thread = new Thread(ReceiveLoop) { IsBackground = true, Name = nameof(NetCameraFinder) };
            thread.Start();
        }

        public void Dispose()
        {
            isStopped = true;
            // If the thread is still blocked, disposing the socket makes Receive throw
            // ObjectDisposedException, which ends the loop.
            thread?.Join(2000);
            socket?.Dispose();
        }

        /// <summary>
        /// Checks that the top four bits of the first octet are 1110 (224–239): 224 is 0xE0, so
        /// multicast; 192 is 0xC0, so not. IPv6 addresses always give false.
        /// </summary>
        private static bool IsMulticast(IPAddress address) => address.AddressFamily == AddressFamily.InterNetwork && (address.GetAddressBytes()[0] & 0xF0) == 0xE0;

        private void ReceiveLoop()
        {
            while (!isStopped)
            {
                int length;
                try
                {
                    // Non-null here because the thread is started only after Start has stored the
                    // socket.
                    length = socket!.Receive(buffer);
                }
                catch (SocketException)
                {
                    continue; // receive timeout: look at the stop flag again
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    var message = DnsMessageReader.Read(buffer, length);
                    // Queries, including this finder's own query if it is looped back, are
                    // ignored.
                    if (message.IsResponse)
                        Handle(message);
                }
                catch (Exception ex)
                {
                    NotificationCenter.Log(this, nameof(NetCameraFinder), $"Bad mDNS message: {ex.Message}");
                }
            }
        }

        private void Handle(DnsMessage message)
        {
            // Answers and additionals are searched together, since the SRV, A and TXT records may
            // arrive in either section.
            var records = message.Answers.Concat(message.Additionals).ToList();
            // One message can announce several cameras, so each matching PTR is handled on its
            // own.
            foreach (var ptr in records.Where(r => r.Type == RecordType.PTR && string.Equals(r.Name, ServiceName, StringComparison.OrdinalIgnoreCase)))
            {
                var instance = (string)ptr.RData;
                // A goodbye (TTL 0) needs only the instance name, so no other records are looked
                // up.
                if (ptr.Ttl == 0)
                {
                    lost(instance);
                    continue;
                }
                var srv = records.FirstOrDefault(r => r.Type == RecordType.SRV && string.Equals(r.Name, instance, StringComparison.OrdinalIgnoreCase))?.RData as SrvData;
                // A camera missing its SRV or A record is skipped here and can be found from a
                // later announcement.
                if (srv == null)
                    continue;
                var address = records.FirstOrDefault(r => r.Type == RecordType.A && string.Equals(r.Name, srv.Target, StringComparison.OrdinalIgnoreCase))?.RData as IPAddress;
                if (address == null)
                    continue;
                // Each entry is split at its first '=' only, entries without '=' are dropped, keys
                // are lowercased, and for a repeated key the last value wins: "Path=/a=1" gives
                // key "path" with value "/a=1".
                var txt = records.Where(r => r.Type == RecordType.TXT && string.Equals(r.Name, instance, StringComparison.OrdinalIgnoreCase))
                    .SelectMany(r => r.RData as IEnumerable<string> ?? Enumerable.Empty<string>())
                    .Select(t => t.Split('=', 2))
                    .Where(kv => kv.Length == 2)
                    .GroupBy(kv => kv[0].ToLowerInvariant())
                    .ToDictionary(g => g.Key, g => g.Last()[1]);
                var path = txt.TryGetValue("path", out var p) ? p.TrimStart('/') : string.Empty;
                var model = txt.TryGetValue("model", out var m) ? m : instance.Split('.')[0];
                var url = new Uri($"rtsp://{address}:{srv.Port}/{path}");
                // Only the exact value "1" counts as redeemed.
                found(new IcNetCamera(instance, model, url, txt.TryGetValue("redeem", out var r) && r == "1"));
            }
        }

        /// <summary>A standard query (RFC 6762) for the PTR records of the service.</summary>
        private static byte[] Query()
        {
            // A 12-byte header: ID 0, flags 0 (a standard query), one question, and zero answer,
            // authority and additional records.
            var bytes = new List<byte> { 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0 };
            foreach (var label in ServiceName.Split('.'))
            {
                // Each label is length-prefixed: "_rtsp" is written as 5 followed by its five
                // ASCII bytes.
                bytes.Add((byte)label.Length);
                bytes.AddRange(Encoding.ASCII.GetBytes(label));
            }
            // The zero byte ends the name, then come QTYPE (PTR, two bytes) and QCLASS 1 (IN).
            bytes.AddRange(new byte[] { 0, 0, (byte)RecordType.PTR, 0, 1 });
            return bytes.ToArray();
        }
    }
}
