using BelreLix.Core;

namespace BelreLix.BindingContext
{
    /// <summary>One attached camera as the camera list shows it.</summary>
    public sealed class CameraInfo
    {
        public CameraInfo(IcCamera camera)
        {
            Camera = camera;
        }

        public IcCamera Camera { get; }

        public string DisplayName => Camera.Model;

        public override string ToString() => DisplayName;
    }
}
