/*
 * Opens an RTSP session on one TCP connection and streams H.264 frames from it on a background
 * thread. OPTIONS, DESCRIBE, SETUP and PLAY share one 2-second budget, measured by a stopwatch
 * that starts in Open. After PLAY, the receive thread takes RTP either from a UDP socket or from
 * '$'-framed blocks on the RTSP connection itself. Each packet goes to the receiver-report
 * statistics and to the depacketizer, whose callback OnFrame updates the frame counters and then
 * calls the caller's handler. The same thread sends keep-alives and RTCP reports and raises
 * silence timeouts, which reach onFailed unless a stop was requested. Close sets the stop flag,
 * waits for the thread, then sends TEARDOWN and closes the sockets exactly once; SdpVideoTrack
 * supplies the track control, SPS and PPS from the DESCRIBE body. A request answered 401 goes once
 * more with the login of the URL's user info, and every later request of the session carries it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace BelreLix.Core.Rtsp
{
    // Минимальный RTSP-приёмник H.264 (RFC 2326 + RFC 3550 + RFC 6184).
    // Любая ошибка на любой стадии (соединение, DESCRIBE/SETUP/PLAY,
    // таймаут приёма) прерывает открытие или сессию.
    //
    // Рабочий поток:
    //   - receive loop: RTP-пакет -> депакетизатор -> onFrame;
    //   - та же петля раз в CheckIntervalMs: таймаут без RTP-пакетов (8 с)
    //     и без полного кадра (15 с);
    //   - та же петля: периодический GET_PARAMETER (session keep-alive,
    //     иначе камера закрывает сессию) и RTCP-отчёт (RFC 3550) по таймеру.
    //
    // TCP-interleaved (RTP/AVP/TCP) — резерв для сетей без UDP. В TCP-режиме
    // трафик идёт в том же TCP-соединении сессии, на котором вызвана Open();
    // транспорт задаётся в конструкторе, UDP по умолчанию.
    internal sealed class RtspReceiver : IDisposable
    {
        private const int DefaultPort = 554;       // RFC 2326
        private const int HandshakeTimeoutMs = 2000; // DESCRIBE/SETUP/PLAY
        private const int NoPacketTimeoutMs = 8000;  // RTP-потока нет
        private const int NoFrameTimeoutMs = 15000;  // есть RTP, но ни одного полного кадра
        private const int PollMicroseconds = 100000; // Poll receive loop: 0.1 с
        private const int CheckIntervalMs = 200;     // проверка таймаутов
        private const int ReportIntervalMs = 5000;   // RTCP-отчёт
        private const int RtpClockRate = 90000;      // H.264, RFC 6184
        private const int JoinTimeoutMs = 2000;      // ожидание receive loop в Close
        private const int TeardownTimeoutMs = 300;   // TEARDOWN
        /// <summary>
        /// 4 MiB (4 × 1024 × 1024) is requested as the kernel receive buffer. It applies to the UDP
        /// RTP socket, and in TCP mode to the session socket, before it connects.
        /// </summary>
        private const int RtpReceiveBufferSize = 4194304;
        // SIO_UDP_CONNRESET: ICMP port unreachable не даёт фатального
        // WSAECONNRESET в receive loop
        private const int SioUdpConnReset = unchecked((int)0x9800000C);
        private const byte InterleavedMarker = (byte)'$';   // RFC 2326 10.12
        private const int InterleavedHeaderSize = 4;
        /// <summary>
        /// 256 KiB is larger than any single interleaved block, whose size is at most 4 + 65535
        /// bytes because the length field is 16 bits. So after the tail is moved to the front,
        /// there is always room for the next Receive.
        /// </summary>
        private const int TcpBufferSize = 262144;
        private const int TcpStreamSendTimeoutMs = 2000; // TCP-send блок в TCP-режиме
        private const int UnsupportedTransportStatus = 461; // Unsupported Transport (RFC 2326)
        private readonly Uri url;
        private readonly RtspTransport transportMode;
        private readonly RtspFrameHandler onFrame;
        private readonly Action<Exception> onFailed;
        private byte[] tcpBuffer;    // TCP-стрим в TCP-режиме (чтение и раскладка в петле)
        /// <summary>
        /// Filled only while the PLAY response is being read, then handed once to ConsumeTcpData
        /// when ReceiveLoopTcp starts.
        /// </summary>
        private int tcpPending;      // interleaved-данные, принятые до ответа на PLAY
        private Socket tcp;
        private Socket rtp;
        private Socket rtcp;
        private Thread thread;
        private H264RtpDepacketizer depacketizer;
        private RtcpReceiverReport report;
        private int opened;          // Interlocked: Open один раз
        private volatile bool stop;
        /// <summary>
        /// Read and written only under gate, so a Close racing with Dispose sends TEARDOWN at most
        /// once.
        /// </summary>
        private bool closed;         // TEARDOWN + закрытие сокетов — ровно один раз (Close->Dispose)
        /// <summary>
        /// Incremented before every request, so the first request carries CSeq 1. After Open it is
        /// used by both the receive thread (GET_PARAMETER) and Close (TEARDOWN).
        /// </summary>
        private int cseq;
        private string playUri;
        private string session;
        /// <summary>The camera's WWW-Authenticate challenge, once it asked for a login.</summary>
        private string authenticate;
        private bool supportsGetParameter;
        /// <summary>
        /// Half the Session timeout, so a renewal is sent well before the camera expires the
        /// session. For example, timeout=60 gives 30000 ms.
        /// </summary>
        private long keepAliveIntervalMs;
        private long lastFrameMs;    // Stopwatch: последний полный кадр
        private long rtpPacketCount; // RTP-пакетов за сессию (диагностика таймаутов)
        private long frameCount;     // кадров за сессию
        private long packetCountAtLastFrame; // rtpPacketCount в момент последнего кадра
        private int rtpChannel;                 // канал RTP в TCP-транспорте
        /// <summary>
        /// Kept across ConsumeTcpData calls, so a response body that is split between two TCP reads
        /// is still skipped in the next call.
        /// </summary>
        private int bodySkipRemaining;          // пропуск тела RTSP-ответа в interleaved-потоке

        public RtspReceiver(Uri url, RtspFrameHandler onFrame, Action<Exception> onFailed, RtspTransport transport = RtspTransport.Udp)
        {
            this.url = url;
            this.onFrame = onFrame;
            this.onFailed = onFailed;
            this.transportMode = transport;
        }

        /// <summary>
        /// Guards thread and closed. Open creates the thread under it only after re-checking stop,
        /// so a concurrent Close either sees the thread or makes Open fail.
        /// </summary>
        private readonly object gate = new object();
        private readonly Stopwatch clock = new Stopwatch();
        /// <summary>
        /// One UDP datagram per receive. It is also reused to discard keep-alive replies in the UDP
        /// loop and to hold interleaved header bytes during the handshake; 64 KiB also covers the
        /// largest interleaved block length, 65535.
        /// </summary>
        private readonly byte[] buffer = new byte[65536];
        private readonly byte[] rtcpBuffer = new byte[1500];
        /// <summary>
        /// Defaults 0 (RTP) and 1 (RTCP) match the interleaved=0-1 that SETUP requests; they are
        /// replaced only if the SETUP reply names other channels.
        /// </summary>
        private int rtcpChannel = 1;                 // канал RTCP в TCP-транспорте

        // Рукопожатие с общим потолком 2 с, затем запуск receive loop.
        public void Open()
        {
            // The flag is never reset, so a second Open throws even after a failed first attempt;
            // a new receiver must be created instead.
            if (Interlocked.Exchange(ref opened, 1) != 0)
            {
                throw new InvalidOperationException("Open can only be called once");
            }
            try
            {
                // The handshake budget in Remaining counts from this start. The same stopwatch
                // keeps running and later drives the keep-alive, report and silence timers.
                clock.Start();
                // A socket built without an address family is dual-mode on platforms that support
                // it. That is why the peer address may come back IPv4-mapped and is converted
                // below.
                tcp = new Socket(SocketType.Stream, ProtocolType.Tcp)
                {
                    NoDelay = true // RTSP — мелкие запросы: Nagle добавляет задержку
                };
                if (transportMode == RtspTransport.Tcp)
                {
                    // In TCP mode RTP arrives on this socket, so it gets the large receive buffer
                    // that UDP mode gives the RTP socket.
                    tcp.ReceiveBufferSize = RtpReceiveBufferSize;
                }
                // url.Port is -1 when the URI has no port and its scheme has no known default, and
                // then 554 is used. The connect wait is capped by what is left of the 2-second
                // budget.
                var async = tcp.BeginConnect(url.DnsSafeHost, url.Port > 0 ? url.Port : DefaultPort, null, null);
                if (!async.AsyncWaitHandle.WaitOne(Remaining()))
                {
                    throw new TimeoutException("RTSP connect timeout");
                }
                tcp.EndConnect(async);
                // The server address decides the family of the UDP sockets and is the target they
                // connect to.
                var serverAddress = ((IPEndPoint)tcp.RemoteEndPoint).Address;
                if (serverAddress.IsIPv4MappedToIPv6)
                {
                    serverAddress = serverAddress.MapToIPv4();
                }
                // ownsSocket is false, so the stream never closes tcp; CloseSockets does. Requests
                // are written with tcp.Send, and the stream is used only to read responses.
                var stream = new NetworkStream(tcp, false);

                var control = RtspMessage.BuildTrackUri(url, null, null);

                var response = Request(stream, "OPTIONS", control, null, null);
                // When the Public header does not advertise GET_PARAMETER, neither receive loop
                // sends keep-alives.
                supportsGetParameter = RtspMessage.SupportsGetParameter(response.GetHeader("Public"));

                response = Request(stream, "DESCRIBE", control, null, "Accept: application/sdp\r\n");
                if (response.StatusCode != 200)
                {
                    throw new IOException("RTSP DESCRIBE failed: " + response.StatusCode);
                }
                // Content-Base may be absent (null). It is passed to BuildTrackUri for both the
                // SETUP track URI and the PLAY URI.
                var baseUri = response.GetHeader("Content-Base");
                if (!SdpVideoTrack.TryParse(response.Body, out var trackControl, out var sps, out var pps))
                {
                    throw new IOException("No H.264 video track in SDP");
                }

                var tcpMode = transportMode == RtspTransport.Tcp;
                // В UDP-режиме RTP и RTCP принимаются на разных портах
                var clientPort = 0;
                var rtcpPort = 0;
                if (!tcpMode)
                {
                    // The wildcard address must be in the same family as the server so that the
                    // later Connect to it succeeds.
                    var localAddress = serverAddress.AddressFamily == AddressFamily.InterNetworkV6
                        ? IPAddress.IPv6Any : IPAddress.Any;
                    rtp = CreateUdpSocket(serverAddress.AddressFamily);
                    rtp.ReceiveBufferSize = RtpReceiveBufferSize;
                    rtp.Bind(new IPEndPoint(localAddress, 0));
                    clientPort = ((IPEndPoint)rtp.LocalEndPoint).Port;

                    // RTCP-сокет по возможности на clientPort + 1
                    rtcp = CreateUdpSocket(serverAddress.AddressFamily);
                    try
                    {
                        // The RTCP port is tried at the RTP port plus one, for example 50000 and
                        // 50001. If that port is taken, or the RTP port is 65535, any free port is
                        // used; the actual pair is sent in client_port either way.
                        rtcp.Bind(new IPEndPoint(localAddress, clientPort < ushort.MaxValue ? clientPort + 1 : 0));
                    }
                    catch (SocketException)
                    {
                        rtcp.Bind(new IPEndPoint(localAddress, 0));
                    }
                    rtcpPort = ((IPEndPoint)rtcp.LocalEndPoint).Port;
                }

                response = Request(stream, "SETUP", RtspMessage.BuildTrackUri(url, baseUri, trackControl),
                    null, tcpMode
                        ? "Transport: RTP/AVP/TCP;unicast;interleaved=0-1\r\n"
                        : "Transport: RTP/AVP/UDP;unicast;client_port=" + clientPort + "-" + rtcpPort + "\r\n");
                // 461 is reported with a TCP-specific message so the caller can tell the camera
                // refused interleaved transport rather than the session failing in general.
                if (tcpMode && response.StatusCode == UnsupportedTransportStatus)
                {
                    throw new IOException("RTSP SETUP failed: " + response.StatusCode + " (camera does not support RTP over TCP)");
                }
                if (response.StatusCode != 200)
                {
                    throw new IOException("RTSP SETUP failed: " + response.StatusCode);
                }
                var transport = response.GetHeader("Transport");
                var serverPort = 0;
                var rtcpServerPort = 0;
                string source = null;
                if (tcpMode)
                {
                    // interleaved=N-M: RTP в канале N, RTCP в канале M; без заголовка — 0-1
                    if (transport != null && RtspMessage.ParseInterleaved(transport, out var rtpChannel, out var rtcpChannel))
                    {
                        this.rtpChannel = rtpChannel;
                        this.rtcpChannel = rtcpChannel;
                    }
                    // Allocated before PLAY because ReadResponseKeepingInterleaved stores early
                    // blocks into it.
                    tcpBuffer = new byte[TcpBufferSize];
                }
                else if (transport == null || !RtspMessage.ParseTransport(transport, out serverPort, out rtcpServerPort, out source))
                {
                    throw new IOException("RTSP SETUP response has no server_port");
                }
                var sessionHeader = response.GetHeader("Session");
                if (sessionHeader == null)
                {
                    throw new IOException("RTSP SETUP response has no Session");
                }
                RtspMessage.ParseSession(sessionHeader, out var sessionId, out var timeoutSeconds);
                session = sessionId;
                // The multiplication is done in long so a large timeout cannot overflow int before
                // halving.
                keepAliveIntervalMs = timeoutSeconds * 1000L / 2;
                if (!tcpMode)
                {
                    // Источник — source из Transport, если он того же семейства адресов
                    if (source != null && IPAddress.TryParse(source, out var transportAddress)
                        && transportAddress.AddressFamily == serverAddress.AddressFamily)
                    {
                        serverAddress = transportAddress;
                    }
                    // A connected UDP socket sends to this endpoint by default and accepts
                    // datagrams only from it, so the source address chosen above must be the one
                    // the camera actually sends from.
                    rtp.Connect(serverAddress, serverPort);
                    rtcp.Connect(serverAddress, rtcpServerPort);
                    // Пустые датаграммы открывают путь для входящего трафика до PLAY
                    rtp.Send(Array.Empty<byte>());
                    rtcp.Send(Array.Empty<byte>());
                }

                playUri = RtspMessage.BuildTrackUri(url, baseUri, null);
                // In TCP mode the camera may start sending interleaved RTP before the PLAY reply.
                // keepInterleaved keeps those blocks instead of letting them corrupt the response
                // parse.
                response = Request(stream, "PLAY", playUri, session, "Range: npt=0.000-\r\n", tcpMode);
                if (response.StatusCode != 200)
                {
                    throw new IOException("RTSP PLAY failed: " + response.StatusCode);
                }
                if (tcpMode)
                {
                    // Replaces the handshake-derived send timeout, so a blocked keep-alive or RTCP
                    // send in the TCP loop fails after 2 s instead of hanging the thread.
                    tcp.SendTimeout = TcpStreamSendTimeoutMs;
                }

                depacketizer = new H264RtpDepacketizer(OnFrame);
                depacketizer.SetParameterSets(sps, pps);

                // Four bytes from a cryptographic generator become the first argument of
                // RtcpReceiverReport, together with the 90 kHz H.264 RTP clock rate.
                var seed = new byte[4];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(seed);
                }
                report = new RtcpReceiverReport(BitConverter.ToUInt32(seed, 0), RtpClockRate);

                // Both the no-frame timer and the no-packet timer (the loops copy this value into
                // lastActivity) start at launch, so a camera that never sends fails after 8 s.
                lastFrameMs = clock.ElapsedMilliseconds; // отсчёт таймаута кадра с запуска
                lock (gate)
                {
                    // If Close ran during the handshake, no thread is started; the catch closes
                    // the sockets and the caller sees ObjectDisposedException.
                    if (stop) // Dispose параллельно Open
                    {
                        throw new ObjectDisposedException(nameof(RtspReceiver));
                    }
                    // A background thread does not keep the process alive if the owner forgets to
                    // call Close.
                    thread = new Thread(tcpMode ? new ThreadStart(ReceiveLoopTcp) : new ThreadStart(ReceiveLoop))
                    {
                        IsBackground = true,
                        Name = "RtspReceiver"
                    };
                    thread.Start();
                }
            }
            catch
            {
                // Any failure, including a timeout from Remaining, closes whatever sockets exist
                // and rethrows. opened stays set, so the instance cannot be reopened.
                CloseSockets();
                throw;
            }
        }

        // Останавливает receive loop, отправляет TEARDOWN и закрывает сокеты.
        public void Close()
        {
            // Set first so the loop exits within one 100 ms poll, and so exceptions caused by the
            // socket closes below are swallowed instead of reaching onFailed.
            stop = true;
            Thread thread;
            lock (gate)
            {
                thread = this.thread;
            }
            // No thread means Open never got as far as PLAY, so there is no session to tear down;
            // only the sockets are closed.
            if (thread == null)
            {
                CloseSockets();
                return;
            }
            // In UDP mode, closing the RTP socket makes the pending Poll or Receive throw
            // ObjectDisposedException, which ends the loop quickly; in TCP mode rtp is null.
            rtp?.Close();
            // A Close made from the receive thread itself, for example inside onFrame or onFailed,
            // would only time out joining itself, so it counts as joined.
            var joined = ReferenceEquals(thread, Thread.CurrentThread) || thread.Join(JoinTimeoutMs);
            lock (gate)
            {
                // A second call, for example Dispose after Close, finds closed set and returns
                // without sending anything.
                if (closed)
                {
                    return;
                }
                closed = true;
                try
                {
                    // В TCP-режиме TEARDOWN отправляется только после Join receive loop:
                    // она тоже пишет в тот же сокет (keep-alive/RTCP).
                    if (joined || transportMode != RtspTransport.Tcp)
                    {
                        // Short timeouts keep Close from blocking more than about 0.6 s. The
                        // single Receive only waits for some reply, and its content is ignored.
                        tcp.SendTimeout = TeardownTimeoutMs;
                        tcp.ReceiveTimeout = TeardownTimeoutMs;
                        tcp.Send(Encoding.ASCII.GetBytes(
                            RtspMessage.BuildRequest("TEARDOWN", playUri, ++cseq, session, Authorization("TEARDOWN", playUri))));
                        tcp.Receive(new byte[1024]);
                    }
                }
                catch (Exception)
                {
                    // Закрытие — лучшее усилие
                }
                CloseSockets();
            }
        }

        /// <summary>
        /// Dispose and Close are the same operation, and both are safe to repeat because of closed.
        /// </summary>
        public void Dispose() => Close();

        // Сообщение таймаута с диагностикой: условие, число RTP-пакетов, кадров,
        // потерь и пакетов после последнего кадра.
        private string BuildTimeoutMessage(string condition)
        {
            // Example: "Receive timeout (no packets for 8s, rtp packets=1200, frames=40, lost=3,
            // packets since last frame=25)".
            return "Receive timeout (" + condition +
                ", rtp packets=" + rtpPacketCount + ", frames=" + frameCount +
                ", lost=" + depacketizer.LostCount + ", packets since last frame=" +
                (rtpPacketCount - packetCountAtLastFrame) + ")";
        }

        /// <summary>
        /// Runs on the receive thread. The timestamp feeds the 15 s no-frame check, and the
        /// counters feed BuildTimeoutMessage, before the caller's handler gets the frame.
        /// </summary>
        private void OnFrame(byte[] data, int offset, int count, byte[] spsPps)
        {
            lastFrameMs = clock.ElapsedMilliseconds;
            frameCount++;
            packetCountAtLastFrame = rtpPacketCount;
            onFrame(data, offset, count, spsPps);
        }

        // Receive loop в UDP-режиме: RTP-сокет через Poll, keep-alive по TCP
        // и RTCP-отчёт через RTCP-сокет.
        private void ReceiveLoop()
        {
            try
            {
                // Both timers are measured from the start of the loop, so the first keep-alive
                // goes out one interval after PLAY and the first report after 5 s.
                var nextKeepAlive = clock.ElapsedMilliseconds + keepAliveIntervalMs;
                var nextReport = clock.ElapsedMilliseconds + ReportIntervalMs;
                // Последняя активность: RTP-пакет
                var lastActivity = lastFrameMs;
                var nextCheck = 0L; // первая проверка сразу после запуска
                while (!stop)
                {
                    // Waits at most 100 ms for a datagram. This bounds how late stop, the timeouts
                    // and the timers are noticed.
                    if (rtp.Poll(PollMicroseconds, SelectMode.SelectRead))
                    {
                        var count = rtp.Receive(buffer);
                        lastActivity = clock.ElapsedMilliseconds;
                        rtpPacketCount++;
                        report.OnRtpPacket(buffer, 0, count, clock.ElapsedTicks);
                        depacketizer.Process(buffer, 0, count);
                        // The frame callback may have called Close, so stop is checked again
                        // before any further socket use.
                        if (stop)
                        {
                            break;
                        }
                    }
                    var now = clock.ElapsedMilliseconds;
                    // Timeout, keep-alive and RTCP work runs at most every 200 ms; between checks
                    // the loop only polls for RTP.
                    if (now < nextCheck)
                    {
                        continue;
                    }
                    nextCheck = now + CheckIntervalMs;
                    // Example: last packet at 10000 ms and now 18000 ms gives 8000 ≥ 8000, so the
                    // session fails even while the RTSP connection is still open.
                    if (now - lastActivity >= NoPacketTimeoutMs)
                    {
                        throw new TimeoutException(
                            BuildTimeoutMessage("no packets for " + NoPacketTimeoutMs / 1000 + "s"));
                    }
                    // Packets can keep arriving without ever completing a frame. Last frame at
                    // 5000 ms and now 20000 ms fails the session.
                    if (now - lastFrameMs >= NoFrameTimeoutMs)
                    {
                        throw new TimeoutException(
                            BuildTimeoutMessage("no frame for " + NoFrameTimeoutMs / 1000 + "s"));
                    }
                    try
                    {
                        // The keep-alive goes over the RTSP TCP connection. Its reply is drained
                        // below without being parsed.
                        if (supportsGetParameter && now >= nextKeepAlive)
                        {
                            nextKeepAlive = now + keepAliveIntervalMs;
                            tcp.Send(Encoding.ASCII.GetBytes(
                                RtspMessage.BuildRequest("GET_PARAMETER", playUri, ++cseq, session, Authorization("GET_PARAMETER", playUri))));
                        }
                        // Poll with zero wait does not block. Anything available is read into
                        // buffer and discarded, so replies never pile up in the socket.
                        if (tcp.Poll(0, SelectMode.SelectRead) && tcp.Available > 0)
                        {
                            tcp.Receive(buffer);
                        }
                    }
                    catch (SocketException)
                    {
                        // Сбой keep-alive не фатален; далее решает таймаут
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    try
                    {
                        // All queued RTCP datagrams are drained at each check before a report may
                        // be built.
                        while (rtcp.Available > 0)
                        {
                            var count = rtcp.Receive(rtcpBuffer);
                            report.OnRtcpPacket(rtcpBuffer, 0, count, clock.ElapsedTicks);
                        }
                        if (now >= nextReport)
                        {
                            nextReport = now + ReportIntervalMs;
                            // A length of 0 means there is nothing to report, so no datagram is
                            // sent.
                            var length = report.Build(rtcpBuffer, clock.ElapsedTicks);
                            if (length > 0)
                            {
                                rtcp.Send(rtcpBuffer, 0, length, SocketFlags.None);
                            }
                        }
                    }
                    catch (SocketException)
                    {
                        // Сбой RTCP не фатален
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }
            catch (Exception exception)
            {
                // After stop, errors are the expected result of closed sockets, so onFailed is not
                // called.
                if (stop)
                {
                    return;
                }
                try
                {
                    // The loop has already exited, so onFailed is called at most once per session.
                    onFailed(exception);
                }
                catch (Exception)
                {
                    // Ошибка обработчика не должна ронять поток
                }
            }
        }

        // Receive loop в TCP-режиме: RTP/RTCP в interleaved-блоках, keep-alive
        // (GET_PARAMETER) и RTCP-отчёт по таймерам в том же соединении.
        private void ReceiveLoopTcp()
        {
            try
            {
                var nextKeepAlive = clock.ElapsedMilliseconds + keepAliveIntervalMs;
                var nextReport = clock.ElapsedMilliseconds + ReportIntervalMs;
                var lastActivity = lastFrameMs;
                // Данные, принятые до ответа на PLAY
                int pending = ConsumeTcpData(tcpPending);
                long nextCheck = 0L;
                while (!stop)
                {
                    if (tcp.Poll(PollMicroseconds, SelectMode.SelectRead))
                    {
                        // New data is appended after the leftover tail, so a block split between
                        // reads is reassembled in place.
                        var count = tcp.Receive(tcpBuffer, pending, tcpBuffer.Length - pending,
                            SocketFlags.None);
                        // Zero bytes means the camera shut the connection down in an orderly way;
                        // unlike UDP, this ends the session at once.
                        if (count == 0) // FIN прерывает сессию
                        {
                            throw new IOException("RTSP connection closed by camera");
                        }
                        var packets = rtpPacketCount;
                        pending = ConsumeTcpData(pending + count);
                        // Activity counts only complete blocks on the RTP channel. RTCP blocks and
                        // RTSP replies alone do not hold off the 8 s timeout.
                        if (rtpPacketCount != packets)
                        {
                            lastActivity = clock.ElapsedMilliseconds;
                        }
                        if (stop)
                        {
                            break;
                        }
                    }
                    var now = clock.ElapsedMilliseconds;
                    if (now < nextCheck)
                    {
                        continue;
                    }
                    nextCheck = now + CheckIntervalMs;
                    if (now - lastActivity >= NoPacketTimeoutMs)
                    {
                        throw new TimeoutException(
                            BuildTimeoutMessage("no packets for " + NoPacketTimeoutMs / 1000 + "s"));
                    }
                    if (now - lastFrameMs >= NoFrameTimeoutMs)
                    {
                        throw new TimeoutException(
                            BuildTimeoutMessage("no frame for " + NoFrameTimeoutMs / 1000 + "s"));
                    }
                    // Unlike the UDP loop, these sends are not wrapped in a try, so a socket error
                    // here ends the session through onFailed.
                    if (supportsGetParameter && now >= nextKeepAlive)
                    {
                        nextKeepAlive = now + keepAliveIntervalMs;
                        tcp.Send(Encoding.ASCII.GetBytes(
                            RtspMessage.BuildRequest("GET_PARAMETER", playUri, ++cseq, session, Authorization("GET_PARAMETER", playUri))));
                    }
                    if (now >= nextReport)
                    {
                        nextReport = now + ReportIntervalMs;
                        var length = report.Build(rtcpBuffer, clock.ElapsedTicks);
                        if (length > 0)
                        {
                            // «$|канал|длина.h|длина.l|» + RTCP-пакет
                            Buffer.BlockCopy(rtcpBuffer, 0, rtcpBuffer, InterleavedHeaderSize, length);
                            rtcpBuffer[0] = InterleavedMarker;
                            rtcpBuffer[1] = (byte)rtcpChannel;
                            rtcpBuffer[2] = (byte)(length >> 8);
                            rtcpBuffer[3] = (byte)length;
                            tcp.Send(rtcpBuffer, 0, InterleavedHeaderSize + length, SocketFlags.None);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (stop)
                {
                    return;
                }
                try
                {
                    onFailed(exception);
                }
                catch (Exception)
                {
                    // Ошибка обработчика не должна ронять поток
                }
            }
        }

        // Раскладка TCP-потока: interleaved-блоки канала RTP идут в депакетизатор,
        // канала RTCP — в отчёт; RTSP-ответы (на keep-alive) пропускаются вместе с телом.
        // Неполный хвост сдвигается в начало tcpBuffer, возвращается его длина.
        private int ConsumeTcpData(int count)
        {
            // Stops at the first incomplete unit. Blocks whose channel is neither RTP nor RTCP are
            // consumed and dropped.
            var position = 0;
            while (position < count && !stop)
            {
                if (bodySkipRemaining > 0)
                {
                    // Пропуск тела RTSP-ответа
                    var skip = Math.Min(bodySkipRemaining, count - position);
                    position += skip;
                    bodySkipRemaining -= skip;
                    continue;
                }
                var first = tcpBuffer[position];
                if (first == InterleavedMarker)
                {
                    if (count - position < InterleavedHeaderSize)
                    {
                        break; // неполный заголовок блока
                    }
                    // The 16-bit big-endian length: bytes 0x05 0xDC give 1500.
                    var length = (tcpBuffer[position + 2] << 8) | tcpBuffer[position + 3];
                    if (count - position < InterleavedHeaderSize + length)
                    {
                        break; // неполный блок
                    }
                    var channel = tcpBuffer[position + 1];
                    var payload = position + InterleavedHeaderSize;
                    position = payload + length;
                    if (channel == rtpChannel)
                    {
                        rtpPacketCount++;
                        report.OnRtpPacket(tcpBuffer, payload, length, clock.ElapsedTicks);
                        depacketizer.Process(tcpBuffer, payload, length);
                    }
                    else if (channel == rtcpChannel)
                    {
                        report.OnRtcpPacket(tcpBuffer, payload, length, clock.ElapsedTicks);
                    }
                }
                else if (first == (byte)'\r' || first == (byte)'\n')
                {
                    position++; // разделитель между сообщениями
                }
                else
                {
                    // Any other byte is taken as the start of an RTSP message. Its header block is
                    // passed over, and its Content-Length sets how many body bytes the following
                    // iterations skip.
                    int end = RtspMessage.FindHeaderEnd(tcpBuffer, position, count);
                    if (end < 0)
                    {
                        // Заголовки RTSP-ответа ещё не приняты целиком
                        if (count - position > RtspMessage.MaxHeaderBytes)
                        {
                            throw new InvalidDataException("RTSP interleaved stream out of sync");
                        }
                        break;
                    }
                    bodySkipRemaining = RtspMessage.ParseContentLength(tcpBuffer, position, end - position);
                    position = end;
                }
            }
            // Example: count 1000 and position 990 moves 10 bytes to index 0 and returns 10. When
            // nothing was consumed, the data is already at the front and is not copied.
            var left = count - position;
            if (position > 0 && left > 0)
            {
                Buffer.BlockCopy(tcpBuffer, position, tcpBuffer, 0, left);
            }
            return left;
        }

        /// <summary>
        /// Each request takes a fresh CSeq, and the remaining handshake budget is applied to both
        /// send and receive timeouts. A plain read passes -1 where ReadResponseKeepingInterleaved
        /// passes the first byte it has already consumed. A 401 with a challenge is answered once
        /// with the URL's login (RTSP uses HTTP authentication).
        /// </summary>
        private RtspResponse Request(Stream stream, string method, string uri, string sessionId, string extraHeaders, bool keepInterleaved = false, bool isRetry = false)
        {
            var text = RtspMessage.BuildRequest(method, uri, ++cseq, sessionId, extraHeaders + Authorization(method, uri));
            tcp.SendTimeout = Remaining();
            tcp.Send(Encoding.ASCII.GetBytes(text));
            tcp.ReceiveTimeout = Remaining();
            var response = keepInterleaved
                ? ReadResponseKeepingInterleaved(stream)
                : RtspMessage.ReadResponse(stream, -1);
            var challenge = response.GetHeader("WWW-Authenticate");
            if (response.StatusCode != 401 || challenge == null || url.UserInfo.Length == 0 || isRetry)
            {
                return response;
            }
            authenticate = challenge;
            return Request(stream, method, uri, sessionId, extraHeaders, keepInterleaved, true);
        }

        /// <summary>
        /// The Authorization line answering the camera's challenge with the URL's user info: Basic,
        /// or Digest with MD5 (RFC 2617, realm, nonce, uri and response); empty before a challenge.
        /// </summary>
        private string Authorization(string method, string uri)
        {
            if (authenticate == null)
            {
                return "";
            }
            var login = url.UserInfo.Split(':', 2);
            var user = Uri.UnescapeDataString(login[0]);
            var password = login.Length > 1 ? Uri.UnescapeDataString(login[1]) : "";
            if (!authenticate.StartsWith("Digest", StringComparison.OrdinalIgnoreCase))
            {
                return "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)) + "\r\n";
            }
            string Param(string name) => System.Text.RegularExpressions.Regex.Match(authenticate, "\\b" + name + "=\"([^\"]*)\"").Groups[1].Value;
            string Md5(string value) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(value)));
            var realm = Param("realm");
            var nonce = Param("nonce");
            var response = Md5(Md5(user + ":" + realm + ":" + password) + ":" + nonce + ":" + Md5(method + ":" + uri));
            return "Authorization: Digest username=\"" + user + "\", realm=\"" + realm + "\", nonce=\"" + nonce
                + "\", uri=\"" + uri + "\", response=\"" + response + "\"\r\n";
        }

        // В TCP-режиме перед ответом на PLAY могут прийти interleaved-блоки:
        // они сохраняются в tcpBuffer для receive loop.
        private RtspResponse ReadResponseKeepingInterleaved(Stream stream)
        {
            // Each '$' block is copied to tcpBuffer at tcpPending with its 4-byte header rebuilt.
            // The first non-'$' byte starts the RTSP response and ends the loop.
            while (true)
            {
                tcp.ReceiveTimeout = Remaining();
                var first = stream.ReadByte();
                if (first < 0)
                {
                    throw new EndOfStreamException();
                }
                if (first != InterleavedMarker)
                {
                    return RtspMessage.ReadResponse(stream, first);
                }
                // RFC 2326 10.12: канал и длина блока
                ReadFully(stream, buffer, 1, 3);
                var length = (buffer[2] << 8) | buffer[3];
                // A block that does not fit is still read in full so the stream stays aligned on
                // the next header. It goes into buffer, which holds up to 65536 bytes, more than
                // the 65535 maximum.
                if (tcpPending + InterleavedHeaderSize + length > tcpBuffer.Length)
                {
                    // Не помещается — блок отбрасывается
                    ReadFully(stream, buffer, 0, length);
                    continue;
                }
                tcpBuffer[tcpPending] = InterleavedMarker;
                Buffer.BlockCopy(buffer, 1, tcpBuffer, tcpPending + 1, 3);
                ReadFully(stream, tcpBuffer, tcpPending + InterleavedHeaderSize, length);
                tcpPending += InterleavedHeaderSize + length;
            }
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so it is repeated. Every attempt is
        /// capped by the remaining handshake budget, and 0 bytes means the connection ended.
        /// </summary>
        private void ReadFully(Stream stream, byte[] data, int offset, int count)
        {
            var total = 0;
            while (total < count)
            {
                tcp.ReceiveTimeout = Remaining();
                var read = stream.Read(data, offset + total, count - total);
                if (read == 0)
                {
                    throw new EndOfStreamException();
                }
                total += read;
            }
        }

        // Остаток общего таймаута рукопожатия.
        private int Remaining()
        {
            // Example: 1700 ms elapsed leaves 300 ms. At 2000 ms or later the handshake fails, so
            // every step after the first still shares the one 2-second limit.
            var remaining = HandshakeTimeoutMs - clock.ElapsedMilliseconds;
            if (remaining <= 0)
            {
                throw new TimeoutException("RTSP handshake timeout");
            }
            return (int)remaining;
        }

        private static Socket CreateUdpSocket(AddressFamily family)
        {
            var socket = new Socket(family, SocketType.Dgram, ProtocolType.Udp);
            // Four zero bytes pass false, which disables the reset report described above.
            socket.IOControl(SioUdpConnReset, new byte[4], null);
            return socket;
        }

        private void CloseSockets()
        {
            // Null-conditional because Open can fail before the UDP sockets, or even the TCP
            // socket, exist.
            tcp?.Close();
            rtp?.Close();
            rtcp?.Close();
        }
    }

    // Видеодорожка H.264 из SDP: control, payload type и SPS/PPS.
    internal static class SdpVideoTrack
    {
        /// <summary>
        /// Lines are split on '\n' and trimmed, so CRLF input works. Lines before the first m= are
        /// ignored, and each media section is tested when the next m= appears or the text ends; the
        /// first qualifying video section wins.
        /// </summary>
        public static bool TryParse(string sdp, out string control, out byte[] sps, out byte[] pps)
        {
            control = null;
            sps = null;
            pps = null;
            if (sdp == null)
            {
                return false;
            }
            var section = new List<string>();
            string mediaLine = null;
            var lines = sdp.Split('\n');
            foreach (var raw in lines)
            {
                var line = raw.Trim();
                if (line.StartsWith("m=", StringComparison.Ordinal))
                {
                    // For the first m= no section has been collected yet, and TryParseSection
                    // returns false for the null media line.
                    if (TryParseSection(mediaLine, section, out control, out sps, out pps))
                    {
                        return true;
                    }
                    mediaLine = line;
                    section.Clear();
                }
                else if (mediaLine != null && line.Length > 0)
                {
                    section.Add(line);
                }
            }
            return TryParseSection(mediaLine, section, out control, out sps, out pps);
        }

        private static bool TryParseSection(string mediaLine, List<string> lines, out string control, out byte[] sps, out byte[] pps)
        {
            control = null;
            sps = null;
            pps = null;
            if (mediaLine == null)
            {
                return false;
            }
            // «m=<media> <port> <proto> <payload-types...>»
            var fields = mediaLine.Substring(2).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length < 4 || !fields[0].Equals("video", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var payloadTypes = new List<string>(fields);
            payloadTypes.RemoveRange(0, 3); // media, port, proto

            // payload type по rtpmap H264
            string payloadType = null;
            var anyRtpMap = false;
            foreach (var line in lines)
            {
                // Example: "a=rtpmap:96 H264/90000" gives pt "96" and name "H264". A mapping
                // counts only if its type is listed in the m= line, and the first match wins.
                if (line.StartsWith("a=rtpmap:", StringComparison.OrdinalIgnoreCase))
                {
                    anyRtpMap = true;
                    var map = line.Substring(9).Trim();
                    var space = map.IndexOf(' ');
                    if (space < 0)
                    {
                        continue;
                    }
                    var pt = map.Substring(0, space);
                    var name = map.Substring(space + 1).Trim();
                    var slash = name.IndexOf('/');
                    if (slash >= 0)
                    {
                        name = name.Substring(0, slash);
                    }
                    if (payloadType == null && name.Equals("H264", StringComparison.OrdinalIgnoreCase)
                        && payloadTypes.Contains(pt))
                    {
                        payloadType = pt;
                    }
                }
            }
            if (payloadType == null && !anyRtpMap && payloadTypes.Contains("105"))
            {
                payloadType = "105"; // rtpmap нет вовсе: payload 105 считается H.264
            }
            if (payloadType == null)
            {
                return false;
            }

            // a=control и a=fmtp
            foreach (var line in lines)
            {
                // The first a=control in the section wins. Without one, control stays null and the
                // track URI is built from the base alone.
                if (line.StartsWith("a=control:", StringComparison.OrdinalIgnoreCase))
                {
                    if (control == null)
                    {
                        control = line.Substring(10).Trim();
                    }
                }
                else if (line.StartsWith("a=fmtp:", StringComparison.OrdinalIgnoreCase))
                {
                    // Only fmtp lines for the chosen payload type are used; ParseFmtp ignores the
                    // others.
                    ParseFmtp(line.Substring(7).Trim(), payloadType, ref sps, ref pps);
                }
            }
            return true;
        }

        private static void ParseFmtp(string value, string payloadType, ref byte[] sps, ref byte[] pps)
        {
            // «<payload-type> <параметр>;<параметр>...»; sprop-parameter-sets — SPS и PPS
            // в base64 без стартового кода.
            var space = value.IndexOf(' ');
            // Example: "96 packetization-mode=1;sprop-parameter-sets=<sps>,<pps>" matches payload
            // type 96, and the parameter list after the space is searched.
            if (space < 0 || value.Substring(0, space) != payloadType)
            {
                return;
            }
            foreach (var parameter in value.Substring(space + 1).Split(';'))
            {
                var pair = parameter.IndexOf('=');
                if (pair < 0)
                {
                    continue;
                }
                if (!parameter.Substring(0, pair).Trim().Equals("sprop-parameter-sets", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var sets = parameter.Substring(pair + 1).Trim().Split(',');
                // Split always returns at least one element, so the first set is always tried. A
                // third or later set is ignored, and only the first sprop-parameter-sets parameter
                // is used.
                if (sets.Length >= 1)
                {
                    sps = DecodeBase64(sets[0]);
                }
                if (sets.Length >= 2)
                {
                    pps = DecodeBase64(sets[1]);
                }
                break;
            }
        }

        private static byte[] DecodeBase64(string text)
        {
            try
            {
                var value = Convert.FromBase64String(text.Trim());
                // Both empty and invalid base64 yield null, so sps or pps may stay null even when
                // the track is found.
                return value.Length > 0 ? value : null;
            }
            catch (FormatException)
            {
                return null; // некорректное значение игнорируется
            }
        }
    }
}
