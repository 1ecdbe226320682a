using MediaFoundation;

namespace BelreLix.Core.Wmf
{
    /// <summary>
    /// Starts and stops Media Foundation for the process (MFStartup/MFShutdown); every capture,
    /// decode and recording call needs it started.
    /// </summary>
    public static class WmfLibHelper
    {
        /// <summary>MF_VERSION: MF_SDK_VERSION (0x0002) in the high word, MF_API_VERSION (0x0070) in the low.</summary>
        private const int MfVersion = 0x00020070;

        public static HResult StartMF() => MFExtern.MFStartup(MfVersion, MFStartup.Full);

        public static HResult StopMF() => MFExtern.MFShutdown();
    }
}
