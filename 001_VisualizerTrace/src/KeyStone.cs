namespace Visualizer.Trace
{
    /// <summary>
    /// Supplies the telemetry connection string. It holds no key: the string comes from the
    /// VISUALIZER_TELEMETRY_CONNECTION setting (an environment variable), so telemetry goes only
    /// where that setting points; without it, nothing is sent.
    /// </summary>
    public sealed class KeyStone
    {
        public const string SettingName = "VISUALIZER_TELEMETRY_CONNECTION";

        public string GetConnectionString()
        {
            return Environment.GetEnvironmentVariable(SettingName) ?? string.Empty;
        }
    }
}
