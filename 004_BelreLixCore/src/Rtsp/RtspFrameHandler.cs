/*
 * Receives one complete H.264 access unit from H264RtpDepacketizer, passed on by RtspReceiver.
 */
namespace BelreLix.Core.Rtsp
{
    /// <summary>
    /// data[offset..offset+count) holds the access unit in Annex-B form, each NAL unit preceded by
    /// the start code 00 00 00 01. The buffer is reused for the next frame, so the bytes are valid
    /// only during the call. spsPps holds the current SPS and PPS in the same form (either may be
    /// missing), or is null while neither is known.
    /// </summary>
    internal delegate void RtspFrameHandler(byte[] data, int offset, int count, byte[] spsPps);
}
