using System.Threading.Tasks;
using Microsoft.UI.Dispatching;

namespace BelreLix.Core
{
    /// <summary>
    /// Stands where a camera is expected but none is selected: it opens at once and every call
    /// succeeds without doing anything.
    /// </summary>
    public sealed class DummyCamera : IcCamera
    {
        public DummyCamera(DispatcherQueue? dispatcherQueue) : base(dispatcherQueue)
        {
            Model = "Dummy";
            InstanceName = "Dummy";
        }

        public override Task<IcStatus> OpenCamera()
        {
            IsOpened = true;
            return Task.FromResult(IcStatus.IC_STATUS_SUCCESS);
        }

        public override IcStatus SetButtonLock(ButtonLockMode mode, bool isLocked) => IcStatus.IC_STATUS_SUCCESS;

        public override IcStatus SetRotate(bool isRotated) => IcStatus.IC_STATUS_SUCCESS;

        public override IcStatus SetFilter(FilterType filter) => IcStatus.IC_STATUS_SUCCESS;

        public override IcStatus SetZoomLevel(int level) => IcStatus.IC_STATUS_SUCCESS;

        public override IcStatus StartFocus() => IcStatus.IC_STATUS_SUCCESS;
    }
}
