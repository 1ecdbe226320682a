/*
 * Keeps the list of cameras attached to this machine. StartMonitor reads the device list once at
 * once, then again at every interval, and reports each camera that arrived or left (CameraArrived,
 * CameraRemoved, raised on the monitor's thread). Network cameras announced over mDNS join the same
 * list when the monitor is asked to look for them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BelreLix.Core.CameraNet;
using BelreLix.Core.ToolKit;
using CameraDriver;

namespace BelreLix.Core
{
    public sealed class CamerasManager
    {
        private readonly object gate = new();
        private readonly List<IcCamera> cameras = new();
        private Timer? monitorTimer;
        private NetCameraFinder? netCameraFinder;
        private bool isVirtualCameraIncluded;

        public static CamerasManager SharedManager { get; } = new();

        internal IReadOnlyList<IcCamera> Cameras
        {
            get
            {
                lock (gate) return cameras.ToArray();
            }
        }

        internal event Action<IcCamera>? CameraArrived;

        internal event Action<IcCamera>? CameraRemoved;

        /// <summary>
        /// A camera of the maker attached over USB (its name spells one of the maker's models).
        /// </summary>
        public static bool IsDormetroUvcCamera(IcCamera camera)
        {
            return camera is UvcCamera && camera.CamType is not (IcCameraType.CAM_TYPE_UVC or IcCameraType.CAM_TYPE_UNKNOWN);
        }

        /// <summary>
        /// A camera of another maker (or none): the program's maker-camera features do not apply.
        /// </summary>
        public static bool IsNonDormetroCamera(IcCamera? camera)
        {
            return camera == null || camera.CamType is IcCameraType.CAM_TYPE_UVC or IcCameraType.CAM_TYPE_UNKNOWN;
        }

        /// <summary>
        /// Reads the device list now and then every intervalMs. Virtual cameras (software sources
        /// posing as cameras) are listed only when asked; network cameras are looked for over mDNS
        /// when isNetCameraSearched is set. A second call while running changes nothing.
        /// </summary>
        public void StartMonitor(int intervalMs, bool isVirtualCameraIncluded, bool isNetCameraSearched)
        {
            lock (gate)
            {
                if (monitorTimer != null)
                    return;
                this.isVirtualCameraIncluded = isVirtualCameraIncluded;
                monitorTimer = new Timer(_ => Scan(), null, Timeout.Infinite, Timeout.Infinite);
            }
            Scan();
            if (isNetCameraSearched)
            {
                var finder = new NetCameraFinder(OnNetCameraFound, OnNetCameraLost);
                lock (gate) netCameraFinder = finder;
                finder.Start();
            }
            lock (gate) monitorTimer?.Change(intervalMs, intervalMs);
            NotificationCenter.Log(this, nameof(CamerasManager), $"Monitor started, every {intervalMs} ms");
        }

        public void StopMonitor()
        {
            Timer? timer;
            NetCameraFinder? finder;
            lock (gate)
            {
                timer = monitorTimer;
                finder = netCameraFinder;
                monitorTimer = null;
                netCameraFinder = null;
            }
            timer?.Dispose();
            finder?.Dispose();
            NotificationCenter.Log(this, nameof(CamerasManager), "Monitor stopped");
        }

        private void Scan()
        {
            if (!Monitor.TryEnter(cameras))
                return; // the previous scan is still running
            try
            {
                var devices = CaptureDeviceList.Enumerate().Where(d => isVirtualCameraIncluded || !d.IsVirtual).ToList();
                var removed = new List<IcCamera>();
                var arrived = new List<IcCamera>();
                lock (gate)
                {
                    foreach (var camera in cameras.OfType<UvcCamera>().Where(c => !devices.Contains(c.Device)).ToList())
                    {
                        cameras.Remove(camera);
                        removed.Add(camera);
                    }
                    foreach (var device in devices.Where(d => !cameras.OfType<UvcCamera>().Any(c => c.Device == d)))
                    {
                        var camera = new UvcCamera(device);
                        cameras.Add(camera);
                        arrived.Add(camera);
                    }
                }
                foreach (var camera in removed)
                    Remove(camera);
                foreach (var camera in arrived)
                    Arrive(camera);
            }
            finally
            {
                Monitor.Exit(cameras);
            }
        }

        private void OnNetCameraFound(IcNetCamera camera)
        {
            lock (gate)
            {
                if (cameras.OfType<IcNetCamera>().Any(c => c.Uuid == camera.Uuid))
                    return;
                cameras.Add(camera);
            }
            Arrive(camera);
        }

        private void OnNetCameraLost(string uuid)
        {
            IcCamera? camera;
            lock (gate)
            {
                camera = cameras.OfType<IcNetCamera>().FirstOrDefault(c => c.Uuid == uuid);
                if (camera == null)
                    return;
                cameras.Remove(camera);
            }
            Remove(camera);
        }

        private void Arrive(IcCamera camera)
        {
            NotificationCenter.Log(this, nameof(CamerasManager), $"Camera arrived: {camera}");
            CameraArrived?.Invoke(camera);
        }

        private void Remove(IcCamera camera)
        {
            NotificationCenter.Log(this, nameof(CamerasManager), $"Camera removed: {camera}");
            camera.OnRemoved();
            CameraRemoved?.Invoke(camera);
        }
    }
}
