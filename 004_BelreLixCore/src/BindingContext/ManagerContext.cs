/*
 * The attached cameras for one view. The list follows CamerasManager: arrivals are added (and
 * passed to NewCameraArrived), removals taken out, both on the SynchronizationContext given to the
 * constructor. Changing SelectedCamera calls CameraChangeAction with the new camera (null when the
 * selected camera left or the selection was cleared).
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using BelreLix.Core;

namespace BelreLix.BindingContext
{
    public sealed class ManagerContext : BaseContext
    {
        private readonly CamerasManager manager = CamerasManager.SharedManager;
        private CameraInfo? selectedCamera;

        public ManagerContext(SynchronizationContext syncContext) : base(syncContext)
        {
            manager.CameraArrived += OnCameraArrived;
            manager.CameraRemoved += OnCameraRemoved;
            foreach (var camera in manager.Cameras)
                Cameras.Add(new CameraInfo(camera));
        }

        public ObservableCollection<CameraInfo> Cameras { get; } = new();

        public CameraInfo? SelectedCamera
        {
            get => selectedCamera;
            set
            {
                if (SetField(ref selectedCamera, value))
                    CameraChangeAction?.Invoke(value?.Camera);
            }
        }

        /// <summary>Called with each camera that arrives after the context was made.</summary>
        public Action<CameraInfo>? NewCameraArrived { get; set; }

        public Action<IcCamera?>? CameraChangeAction { get; set; }

        public override void Dispose()
        {
            base.Dispose();
            manager.CameraArrived -= OnCameraArrived;
            manager.CameraRemoved -= OnCameraRemoved;
        }

        private void OnCameraArrived(IcCamera camera)
        {
            Post(() =>
            {
                if (IsDisposed || Cameras.Any(c => c.Camera == camera))
                    return;
                var info = new CameraInfo(camera);
                Cameras.Add(info);
                NewCameraArrived?.Invoke(info);
            });
        }

        private void OnCameraRemoved(IcCamera camera)
        {
            Post(() =>
            {
                var info = Cameras.FirstOrDefault(c => c.Camera == camera);
                if (IsDisposed || info == null)
                    return;
                Cameras.Remove(info);
                if (SelectedCamera == info)
                    SelectedCamera = null;
            });
        }
    }
}
