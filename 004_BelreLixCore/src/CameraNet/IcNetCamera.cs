/*
 * A network camera found over mDNS. Its stream is H.264 over RTSP (RTP over UDP, else over the
 * RTSP connection): RtspReceiver brings each complete access unit, the platform's H.264 decoder
 * turns it into an NV12 picture for the observers. Account and Password, when set, go into the RTSP address.
 */
using System.Net.Sockets;
using System.Threading.Tasks;
using BelreLix.BindingContext;
using BelreLix.CaptureSession;
using BelreLix.CaptureSession.Diagnostics;
using BelreLix.Core.Diagnostics;
using BelreLix.Core.Rtsp;
using MediaFoundation.Decoders;

namespace BelreLix.Core.CameraNet
{
    public sealed class IcNetCamera : IcCamera
    {
        private const int ConnectTimeoutMs = 2000;
        private readonly object gate = new();
        private RtspReceiver? receiver;
        private DecodeInfo? decodeInfo;

        internal IcNetCamera(string uuid, string model, Uri url, bool isRedeem) : base(null)
        {
            Uuid = uuid;
            Model = model;
            InstanceName = $"{model}_{url.Host}";
            CamType = IcCameraType.CAM_TYPE_NET;
            Url = url;
            IsRedeem = isRedeem;
        }

        /// <summary>The camera says it has been redeemed (activated for the program's functions).</summary>
        public bool IsRedeem { get; }

        internal Uri Url { get; }

        internal string Account { get; set; } = string.Empty;

        internal string Password { get; set; } = string.Empty;

        /// <summary>The format the camera last streamed in (known once a picture was decoded).</summary>
        internal FormatInfo? Format { get; private set; }

        /// <summary>Raised on the stream thread when Format changes.</summary>
        internal event Action? FormatChanged;

        public override Task<IcStatus> OpenCamera()
        {
            return Task.Run(async () =>
            {
                using var scope = DeviceCallDiagnostics.Begin(nameof(OpenCamera));
                using var client = new TcpClient();
                try
                {
                    var connect = client.ConnectAsync(Url.Host, Url.IsDefaultPort || Url.Port < 0 ? 554 : Url.Port);
                    if (await Task.WhenAny(connect, Task.Delay(ConnectTimeoutMs)) != connect)
                        return IcStatus.IC_STATUS_TIMEOUT;
                    await connect;
                    IsOpened = true;
                    return IcStatus.IC_STATUS_SUCCESS;
                }
                catch (SocketException)
                {
                    return IcStatus.IC_STATUS_FAILED;
                }
            });
        }

        internal override IcStatus StartStream(Action<byte[], int, int, VideoPixelFormat> onFrame, Action<StreamError> onError)
        {
            // A session that failed on its own is still to be closed.
            StopStream();
            var decoder = new H264Decoder();
            decodeInfo = new DecodeInfo
            {
                InputFormat = "H264",
                Decoder = decoder.Name,
                Device = "CPU",
                Reason = "compressed input",
                WorkerCount = 1,
            };
            var url = Url;
            if (!string.IsNullOrEmpty(Account))
                url = new UriBuilder(Url) { UserName = Uri.EscapeDataString(Account), Password = Uri.EscapeDataString(Password) }.Uri;
            RtspFrameHandler onAccessUnit = (data, offset, count, spsPps) =>
            {
                if (!decoder.Decode(data, offset, count, spsPps, out var nv12, out var width, out var height))
                    return;
                if (Format == null || Format.Width != width || Format.Height != height)
                {
                    Format = new FormatInfo(width, height, 0, "H264");
                    FormatChanged?.Invoke();
                }
                onFrame(nv12, width, height, VideoPixelFormat.Nv12);
            };
            Action<Exception> onFailed = ex => onError(new StreamError("Read", ex.HResult));
            using var scope = DeviceCallDiagnostics.Begin(nameof(StartStream));
            RtspReceiver rtsp;
            try
            {
                rtsp = Open(new RtspReceiver(url, onAccessUnit, onFailed));
            }
            catch (Exception udpFailure)
            {
                // RTP over the RTSP connection is the fallback where the UDP session cannot be set up.
                CaptureSessionDiagnostics.ReportMessage(nameof(IcNetCamera), $"{this}: RTP over UDP failed ({udpFailure.Message}), trying TCP");
                try
                {
                    rtsp = Open(new RtspReceiver(url, onAccessUnit, onFailed, RtspTransport.Tcp));
                }
                catch (Exception ex)
                {
                    onError(new StreamError("Start", ex.HResult));
                    return IcStatus.IC_STATUS_FAILED;
                }
            }
            lock (gate)
                receiver = rtsp;
            return IcStatus.IC_STATUS_SUCCESS;
        }

        private static RtspReceiver Open(RtspReceiver rtsp)
        {
            try
            {
                rtsp.Open();
                return rtsp;
            }
            catch
            {
                rtsp.Dispose();
                throw;
            }
        }

        internal override void StopStream()
        {
            RtspReceiver? rtsp;
            lock (gate)
            {
                rtsp = receiver;
                receiver = null;
            }
            rtsp?.Close();
        }

        internal override DecodeInfo? DecodeInfo => decodeInfo;
    }
}
