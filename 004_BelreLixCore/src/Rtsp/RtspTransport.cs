/*
 * How RtspReceiver takes RTP after PLAY: on its own UDP sockets (the default), or interleaved in
 * '$'-framed blocks on the RTSP TCP connection (RFC 2326 10.12).
 */
namespace BelreLix.Core.Rtsp
{
    internal enum RtspTransport
    {
        Udp,
        Tcp
    }
}
