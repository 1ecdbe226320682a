namespace BelreLix.Core
{
    /// <summary>One sensor of a multi-sensor camera: its kind ("Normal", "Front", "Ultra Wide"...) and its place in the camera's list.</summary>
    public sealed record InnerCamera(string CameraType, int Position);
}
