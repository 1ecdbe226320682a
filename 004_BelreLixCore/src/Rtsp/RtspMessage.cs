/*
 * Builds RTSP request text and parses responses and header values for the streaming session.
 * ReadResponse takes one response from a stream byte by byte up to the blank line, so nothing past
 * the headers is consumed before Content-Length says how much body to read. FindHeaderEnd and
 * ParseContentLength do the same framing over bytes already held in a buffer. The other helpers
 * pull values out of Session, Transport and Public headers and resolve per-track control URLs;
 * none of them share state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BelreLix.Core.Rtsp
{
    /// <summary>
    /// Header names match case-insensitively, a repeated header keeps its last value, and GetHeader
    /// returns null for an absent name.
    /// </summary>
    internal sealed class RtspResponse
    {
        public int StatusCode;
        internal readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Stays empty when the response has no Content-Length header.
        /// </summary>
        public string Body = "";

        public string GetHeader(string name)
        {
            return Headers.TryGetValue(name, out var value) ? value : null;
        }
    }

    internal static class RtspMessage
    {
        /// <summary>Maximum size of a response's header section, a defensive read bound.</summary>
        public const int MaxHeaderBytes = 8192;
        /// <summary>
        /// ReadResponse rejects a declared body larger than 64 KiB instead of allocating it.
        /// </summary>
        private const int MaxBodyBytes = 64 * 1024;
        private const int DefaultSessionTimeoutSeconds = 60;

        /// <summary>
        /// extraHeaders must be whole lines, each ending in CRLF, because the CRLF appended after
        /// them is the blank line that ends the request; a null session leaves out the Session
        /// header.
        /// </summary>
        public static string BuildRequest(string method, string uri, int cseq, string session, string extraHeaders)
        {
            var sb = new StringBuilder();
            sb.Append(method).Append(' ').Append(uri).Append(" RTSP/1.0\r\n");
            sb.Append("CSeq: ").Append(cseq).Append("\r\n");
            sb.Append("User-Agent: BelreLix\r\n");
            if (session != null)
                sb.Append("Session: ").Append(session).Append("\r\n");
            sb.Append(extraHeaders);
            sb.Append("\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// firstByte lets a caller hand back one byte it already took from the stream; -1 means
        /// there is none.
        /// </summary>
        public static RtspResponse ReadResponse(Stream stream, int firstByte = -1)
        {
            var headerBuffer = new List<byte>(512);
            if (firstByte >= 0) headerBuffer.Add((byte)firstByte);
            // Reading one byte at a time leaves the stream just past the header terminator, so
            // body or following data is not swallowed.
            while (true)
            {
                var b = stream.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                headerBuffer.Add((byte)b);
                var n = headerBuffer.Count;
                if (n >= 4 && headerBuffer[n - 4] == '\r' && headerBuffer[n - 3] == '\n' && headerBuffer[n - 2] == '\r' && headerBuffer[n - 1] == '\n')
                    break;
                // The bound is checked after every byte, so a header that never ends fails once it
                // passes 8192 bytes.
                if (n > MaxHeaderBytes)
                    throw new InvalidDataException("RTSP header too large");
            }
            var text = Encoding.UTF8.GetString(headerBuffer.ToArray());
            var lines = text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting into at most three parts keeps a reason phrase that contains spaces in one
            // piece; only the version prefix and the numeric code are checked.
            var statusParts = lines.Length > 0 ? lines[0].Split(new[] { ' ' }, 3) : new string[0];
            var response = new RtspResponse();
            if (statusParts.Length < 2 || !statusParts[0].StartsWith("RTSP/", StringComparison.Ordinal) || !int.TryParse(statusParts[1], out response.StatusCode))
                throw new InvalidDataException("Invalid RTSP status line");
            for (var i = 1; i < lines.Length; i++)
            {
                var line = lines[i];
                var colon = line.IndexOf(':');
                // Lines with no colon, or with one as their first character, are skipped instead
                // of rejected.
                if (colon <= 0)
                    continue;
                response.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            var contentLength = response.GetHeader("Content-Length");
            if (contentLength != null)
            {
                if (!int.TryParse(contentLength, out var length) || length < 0 || length > MaxBodyBytes)
                    throw new InvalidDataException("Invalid RTSP Content-Length");
                var body = new byte[length];
                var offset = 0;
                // Stream.Read may return fewer bytes than asked, so this loops until the whole
                // body arrives, and a 0 return means the stream ended early.
                while (offset < length)
                {
                    var read = stream.Read(body, offset, length - offset);
                    if (read == 0)
                        throw new EndOfStreamException();
                    offset += read;
                }
                response.Body = Encoding.UTF8.GetString(body);
            }
            return response;
        }

        /// <summary>
        /// Parses a Session header value: the session id (without its
        /// parameters) and the timeout in seconds (60 default).
        /// </summary>
        public static void ParseSession(string header, out string id, out int timeoutSeconds)
        {
            // header must not be null. The default stays unless a timeout parameter holds a
            // positive integer: "12AB;timeout=30" gives id "12AB" and 30, while "12AB;timeout=0"
            // keeps 60.
            timeoutSeconds = DefaultSessionTimeoutSeconds;
            var parts = header.Split(';');
            id = parts[0].Trim();
            for (var i = 1; i < parts.Length; i++)
            {
                var equals = parts[i].IndexOf('=');
                // Surrounding quotes are stripped from the value, so timeout="30" also parses.
                if (equals >= 0 && parts[i].Substring(0, equals).Trim().Equals("timeout", StringComparison.OrdinalIgnoreCase)
                    && int.TryParse(parts[i].Substring(equals + 1).Trim().Trim('"').Trim(), out var timeout) && timeout > 0)
                {
                    timeoutSeconds = timeout;
                }
            }
        }

        /// <summary>Parses a Transport header for the server's "server_port=" pair and the "source=" address.</summary>
        public static bool ParseTransport(string header, out int serverRtpPort, out int serverRtcpPort, out string source)
        {
            serverRtpPort = 0;
            serverRtcpPort = 0;
            source = null;
            var found = false;
            // Parts with no "=" are ignored, and a later source or server_port replaces an earlier
            // one.
            foreach (var part in header.Split(';'))
            {
                var equals = part.IndexOf('=');
                if (equals < 0) continue;
                var key = part.Substring(0, equals).Trim();
                var value = part.Substring(equals + 1).Trim();
                if (key.Equals("source", StringComparison.OrdinalIgnoreCase))
                {
                    source = value;
                }
                else if (key.Equals("server_port", StringComparison.OrdinalIgnoreCase))
                {
                    // A single port such as server_port=6970 gives RTCP on 6971, and an unparsable
                    // second port falls back to that same RTP + 1.
                    var ports = value.Split('-');
                    if (int.TryParse(ports[0].Trim(), out var rtp))
                    {
                        var rtcp = rtp + 1;
                        if (ports.Length > 1 && int.TryParse(ports[1].Trim(), out var parsedRtcp)) rtcp = parsedRtcp;
                        serverRtpPort = rtp;
                        serverRtcpPort = rtcp;
                        found = true;
                    }
                }
            }
            // Only a parsed server_port makes this true; source is set on its own and stays null
            // when absent.
            return found;
        }

        /// <summary>Parses the "interleaved=" pair of a TCP transport header ("rtp-rtcp" or a single channel).</summary>
        public static bool ParseInterleaved(string header, out int rtpChannel, out int rtcpChannel)
        {
            rtpChannel = 0;
            rtcpChannel = 0;
            // Only the first interleaved part is used, because the loop returns from inside
            // whether or not that part parses.
            foreach (var part in header.Split(';'))
            {
                var equals = part.IndexOf('=');
                if (equals < 0 || !part.Substring(0, equals).Trim().Equals("interleaved", StringComparison.OrdinalIgnoreCase))
                    continue;
                var channels = part.Substring(equals + 1).Split('-');
                if (!int.TryParse(channels[0].Trim(), out var rtp)) return false;
                var rtcp = rtp + 1;
                if (channels.Length > 1 && int.TryParse(channels[1].Trim(), out var parsedRtcp)) rtcp = parsedRtcp;
                // Channels outside 0..255 are rejected because interleaved framing carries the
                // channel in one byte; interleaved=0-1 gives 0 and 1, and interleaved=2 gives 2
                // and 3.
                if (rtp < 0 || rtp > 255 || rtcp < 0 || rtcp > 255) return false;
                rtpChannel = rtp;
                rtcpChannel = rtcp;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the end of the header section (the index just past the
        /// "\r\n\r\n" terminator) within a byte range, or -1 when absent.
        /// </summary>
        public static int FindHeaderEnd(byte[] data, int start, int end)
        {
            // end is exclusive, and i + 4 <= end keeps all four compared bytes inside the range; a
            // terminator starting at index 10 returns 14.
            for (var i = start; i + 4 <= end; i++)
            {
                if (data[i] == '\r' && data[i + 1] == '\n' && data[i + 2] == '\r' && data[i + 3] == '\n')
                    return i + 4;
            }
            return -1;
        }

        /// <summary>
        /// Reads the Content-Length value from a header section's lines.
        /// </summary>
        public static int ParseContentLength(byte[] data, int offset, int count)
        {
            // The first line is the start line and is skipped; the first Content-Length found
            // wins, and a range with none gives 0.
            var text = Encoding.ASCII.GetString(data, offset, count);
            var lines = text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 1; i < lines.Length; i++)
            {
                var colon = lines[i].IndexOf(':');
                if (colon > 0 && lines[i].Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                {
                    if (!int.TryParse(lines[i].Substring(colon + 1).Trim(), out var length) || length < 0)
                        throw new InvalidDataException("Invalid RTSP Content-Length");
                    return length;
                }
            }
            return 0;
        }

        /// <summary>
        /// Resolves a control attribute against the base URL. Absolute
        /// controls are used as-is; relative ones are joined onto the
        /// Content-Base (or the request URL) per RFC 2326 C.1.1.
        /// </summary>
        public static string BuildTrackUri(Uri requestUrl, string contentBase, string control)
        {
            // A control that is already an absolute rtsp URL is returned as it is, and both bases
            // are ignored.
            if (control != null && control.StartsWith("rtsp://", StringComparison.OrdinalIgnoreCase))
                return control;
            var baseUri = requestUrl;
            if (!string.IsNullOrEmpty(contentBase))
            {
                if (!contentBase.StartsWith("rtsp://", StringComparison.OrdinalIgnoreCase))
                    contentBase = "rtsp://" + contentBase;
                baseUri = new Uri(contentBase);
            }
            // User name and password are cleared, so the returned track URI never carries the base
            // URL's credentials.
            var builder = new UriBuilder(baseUri) { UserName = "", Password = "" };
            if (!string.IsNullOrEmpty(control) && control != "*")
            {
                var relative = control.TrimStart('/');
                builder.Path = builder.Path.EndsWith("/", StringComparison.Ordinal)
                    ? builder.Path + relative
                    : builder.Path + "/" + relative;
            }
            return builder.Uri.AbsoluteUri;
        }

        /// <summary>True when a DESCRIBE/OPTIONS "Public:" header advertises GET_PARAMETER.</summary>
        public static bool SupportsGetParameter(string publicHeader)
        {
            if (publicHeader == null) return false;
            // Entries are split on commas, trimmed and compared case-insensitively; a null header
            // counts as not supported.
            foreach (var method in publicHeader.Split(','))
            {
                if (method.Trim().Equals("GET_PARAMETER", StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
