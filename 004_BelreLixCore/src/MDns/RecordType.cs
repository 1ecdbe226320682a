/*
 * DNS resource record types under the numbers they carry on the wire (RFC 1035, RFC 2782,
 * RFC 3596), so DnsMessageReader can cast the raw 16-bit type field straight to this enum; a type
 * not listed here keeps its number and is read as raw bytes.
 */
namespace BelreLix.Core.MDns
{
    internal enum RecordType : ushort
    {
        A = 1,
        PTR = 12,
        TXT = 16,
        AAAA = 28,
        SRV = 33
    }
}
