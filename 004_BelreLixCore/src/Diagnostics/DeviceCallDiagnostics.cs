namespace BelreLix.Core.Diagnostics
{
    /// <summary>
    /// Raised around every call into a camera device, with the call's name, on the calling thread,
    /// so a host can tell which device call a hang happened in.
    /// </summary>
    public static class DeviceCallDiagnostics
    {
        public static event Action<string>? CallStarted;

        public static event Action<string>? CallEnded;

        /// <summary>Raises CallStarted now and CallEnded when the returned scope is disposed.</summary>
        internal static Scope Begin(string name)
        {
            Raise(CallStarted, name);
            return new Scope(name);
        }

        private static void Raise(Action<string>? action, string name)
        {
            try
            {
                action?.Invoke(name);
            }
            catch (Exception)
            {
                // A subscriber failure must not fail the device call.
            }
        }

        internal readonly struct Scope : IDisposable
        {
            private readonly string name;

            public Scope(string name) => this.name = name;

            public void Dispose() => Raise(CallEnded, name);
        }
    }
}
