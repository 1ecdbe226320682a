/*
 * Clears the top bit of a raw record class, so 0x8001 yields IN (1), and holds the fields of an
 * SRV record.
 */
namespace BelreLix.Core.MDns
{
    internal static class RecordClass
    {
        public const ushort IN = 1;

        public static ushort GetClass(ushort raw) => (ushort)(raw & 0x7FFF);
    }

    internal sealed class SrvData
    {
        public ushort Priority { get; set; }
        public ushort Weight { get; set; }
        public ushort Port { get; set; }
        public string Target { get; set; }
    }
}
