namespace BelreLix.BindingContext
{
    /// <summary>A scale mode the camera offers and the capture scale it means (2 = the centre half, enlarged).</summary>
    public sealed record CameraScaleInfo(CameraScaleMode Mode, double Scale);
}
