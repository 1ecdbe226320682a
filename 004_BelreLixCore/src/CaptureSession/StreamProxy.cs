/*
 * One stream per camera, shared by any number of observers. The first observer of a camera starts
 * its stream and the last one to leave stops it; an observer registered for another camera leaves
 * its old one. Every frame goes to each observer of its camera, with its size and pixel format, on
 * the camera's stream thread. A stream failure is kept for GetStreamError and reported through
 * CaptureSessionDiagnostics.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BelreLix.CaptureSession.Diagnostics;
using BelreLix.Core;

namespace BelreLix.CaptureSession
{
    public sealed class StreamProxy
    {
        private readonly object gate = new();
        private readonly Dictionary<IcCamera, Session> sessions = new();

        public static StreamProxy SharedProxy { get; } = new();

        public void RegisterStreamObserver(IcCamera camera, Action<IcCamera, byte[], int, int, VideoPixelFormat> observer)
        {
            bool isFirst;
            IcCamera[] previous;
            lock (gate)
            {
                // An observer is one view of one camera: registering it for another camera moves it.
                previous = sessions.Where(s => s.Key != camera && s.Value.Observers.Contains(observer)).Select(s => s.Key).ToArray();
                var session = GetSession(camera);
                if (session.Observers.Contains(observer))
                    return;
                session.Observers = session.Observers.Append(observer).ToArray();
                isFirst = !session.IsStreaming;
            }
            foreach (var old in previous)
            {
                UnRegisterStreamObserver(old, observer);
                // Nobody shows the old camera any more: its context stops polling.
                if (!IsCameraInStreamObserver(old))
                    old.IsAutoPolling = false;
            }
            if (isFirst)
                StartStreaming(camera);
        }

        /// <summary>A null camera (a view without one) has nothing to unregister.</summary>
        public void UnRegisterStreamObserver(IcCamera? camera, Action<IcCamera, byte[], int, int, VideoPixelFormat> observer)
        {
            bool isLast;
            lock (gate)
            {
                if (camera == null || !sessions.TryGetValue(camera, out var session))
                    return;
                session.Observers = session.Observers.Where(o => o != observer).ToArray();
                isLast = session.Observers.Length == 0;
            }
            if (isLast)
                StopStreaming(camera);
        }

        public bool IsCameraInStreamObserver(IcCamera camera)
        {
            lock (gate) return sessions.TryGetValue(camera, out var session) && session.Observers.Length > 0;
        }

        /// <summary>Stops every stream and forgets every observer (at application close).</summary>
        public void UnRegisterAllCameraStreamObserver()
        {
            IcCamera[] cameras;
            lock (gate)
            {
                cameras = sessions.Keys.ToArray();
                foreach (var session in sessions.Values)
                    session.Observers = Array.Empty<Action<IcCamera, byte[], int, int, VideoPixelFormat>>();
            }
            foreach (var camera in cameras)
                StopStreaming(camera);
        }

        /// <summary>
        /// Starts the camera's stream in its current format (the camera must be open). A failure is
        /// kept as the camera's stream error.
        /// </summary>
        public void StartStreaming(IcCamera camera)
        {
            Session session;
            lock (gate)
            {
                session = GetSession(camera);
                if (session.IsStreaming)
                    return;
                session.IsStreaming = true;
                session.Error = null;
                session.FrameCount = 0;
                session.Clock.Restart();
            }
            var status = camera.IsOpened
                ? camera.StartStream((buffer, width, height, format) => Deliver(camera, session, buffer, width, height, format),
                    error => OnStreamError(camera, session, error))
                : IcStatus.IC_STATUS_NOT_OPENED;
            if (status != IcStatus.IC_STATUS_SUCCESS)
            {
                lock (gate) session.IsStreaming = false;
                OnStreamError(camera, session, new StreamError("Start", HResultOf(status)));
                return;
            }
            CaptureSessionDiagnostics.ReportMessage(nameof(StreamProxy), $"Stream started: {camera}");
        }

        public void StopStreaming(IcCamera camera)
        {
            Session? session;
            lock (gate)
            {
                if (!sessions.TryGetValue(camera, out session) || !session.IsStreaming)
                    return;
                session.IsStreaming = false;
            }
            camera.StopStream();
            CaptureSessionDiagnostics.ReportMessage(nameof(StreamProxy), $"Stream stopped: {camera}");
        }

        /// <summary>The last failure of the camera's stream, or null while it has none.</summary>
        public StreamError? GetStreamError(IcCamera camera)
        {
            lock (gate) return sessions.TryGetValue(camera, out var session) ? session.Error : null;
        }

        public DecodeInfo? GetDecodeInfo(IcCamera camera) => camera.DecodeInfo;

        private Session GetSession(IcCamera camera)
        {
            if (!sessions.TryGetValue(camera, out var session))
                sessions[camera] = session = new Session();
            return session;
        }

        private static void Deliver(IcCamera camera, Session session, byte[] buffer, int width, int height, VideoPixelFormat format)
        {
            if (!session.IsStreaming)
                return;
            camera.FrameWidth = width;
            camera.FrameHeight = height;
            // The rate is measured over the frames of the last second or so.
            var count = ++session.FrameCount;
            var seconds = session.Clock.Elapsed.TotalSeconds;
            if (seconds >= 1.0)
            {
                camera.MeasuredFps = count / seconds;
                session.FrameCount = 0;
                session.Clock.Restart();
            }
            foreach (var observer in session.Observers)
            {
                try
                {
                    observer(camera, buffer, width, height, format);
                }
                catch (Exception ex)
                {
                    CaptureSessionDiagnostics.Report(nameof(StreamProxy), ex, $"observer of {camera}");
                }
            }
        }

        private void OnStreamError(IcCamera camera, Session session, StreamError error)
        {
            lock (gate)
            {
                session.Error = error;
                if (error.Stage != "Start")
                    session.IsStreaming = false;
            }
            CaptureSessionDiagnostics.Report(nameof(StreamProxy), null, $"{camera} stream failed at {error}");
        }

        private static int HResultOf(IcStatus status) => status switch
        {
            IcStatus.IC_STATUS_NOT_OPENED => unchecked((int)0xC00D36B2), // MF_E_INVALIDREQUEST
            IcStatus.IC_STATUS_NOT_SUPPORTED => unchecked((int)0x80004001), // E_NOTIMPL
            IcStatus.IC_STATUS_DEVICE_REMOVED => unchecked((int)0x8007048F), // device not connected
            _ => unchecked((int)0x80004005), // E_FAIL
        };

        private sealed class Session
        {
            public volatile Action<IcCamera, byte[], int, int, VideoPixelFormat>[] Observers = Array.Empty<Action<IcCamera, byte[], int, int, VideoPixelFormat>>();
            public volatile bool IsStreaming;
            public StreamError? Error;
            public int FrameCount;
            public readonly Stopwatch Clock = new();
        }
    }
}
