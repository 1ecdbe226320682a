namespace BelreLix.BindingContext
{
    /// <summary>One capture format a camera offers; MediaType is the pixel layout it sends ("NV12", "H264"...).</summary>
    public sealed record FormatInfo(int Width, int Height, int Fps, string MediaType)
    {
        public string DisplayName => $"{Width}x{Height} {Fps}fps {MediaType}";
    }
}
