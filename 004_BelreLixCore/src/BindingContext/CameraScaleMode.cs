namespace BelreLix.BindingContext
{
    /// <summary>
    /// How the camera frames its picture: the full sensor, or a crop of its centre.
    /// </summary>
    public enum CameraScaleMode
    {
        Full,
        Center,
    }
}
