namespace BelreLix.ImageFlow
{
    /// <summary>
    /// Source of a <see cref="FrameData"/> payload.
    /// </summary>
    public enum FrameSourceFormat
    {
        /// <summary>
        /// 32-bit color, 4 bytes per pixel.
        /// </summary>
        Bgra,

        /// <summary>
        /// 24-bit color, 3 bytes per pixel.
        /// </summary>
        Bgr24,

        /// <summary>
        /// 12-bit YUV in YCbCr format, 1.5 bytes per pixel.
        /// </summary>
        Nv12,

        /// <summary>
        /// 16-bit YUV in YCbCr format, 2 bytes per pixel.
        /// </summary>
        Yuy2,

        /// <summary>
        /// 12-bit planar YUV 4:2:0 (I420): the Y plane, then the U plane, then the V plane, 1.5 bytes per pixel.
        /// </summary>
        Yuv420,

        /// <summary>
        /// A complete JPEG picture (e.g. MJPG); its length is read from its markers.
        /// </summary>
        Jpeg,
    }
}
