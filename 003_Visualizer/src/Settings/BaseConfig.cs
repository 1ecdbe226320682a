/*
 * Base for settings objects that save themselves as indented JSON. Callers mark changes with
 * SetDataDirty and turn IsFileSyncEnabled on. A 200 ms timer then writes the whole derived object
 * once the last change is more than 500 ms old. Saves and CamConfig loads of the same path share
 * one static lock, and Dispose writes any unsaved state before clearing the path.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Timers;
using NLog;
using Timer = System.Timers.Timer;

namespace Visualizer.Settings;

public class BaseConfig : IDisposable
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    protected static readonly ConcurrentDictionary<string, object> ConfigLockerPool = new();
    /// <summary>
    /// Paths that differ only in letter case share one lock object.
    /// </summary>
    protected static object GetLocker(string file) => ConfigLockerPool.GetOrAdd(file.ToLower(), _ => new object());

    public sealed class StringToBase64Converter : JsonConverter<string>
    {
        public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Non-string tokens and empty strings read as null. Text that is not valid Base64 is
            // returned unchanged, so a plain value still loads.
            var s = reader.TokenType == JsonTokenType.String ? reader.GetString() : null;
            if (string.IsNullOrEmpty(s)) return null;
            try
            {
                var bytes = Convert.FromBase64String(s);
                return Encoding.UTF8.GetString(bytes);
            }
            catch
            {
                return s;
            }
        }

        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
        {
            if (string.IsNullOrEmpty(value))
            {
                writer.WriteNullValue();
                return;
            }

            var bytes = Encoding.UTF8.GetBytes(value);
            writer.WriteStringValue(Convert.ToBase64String(bytes));
        }
    }

    public static readonly JsonSerializerOptions DefaultJsonOptions = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.Never,
        Converters = { new JsonStringEnumConverter() }
    };

    [JsonIgnore]
    public string ConfigFile { get; set; }

    [JsonIgnore]
    public bool IsFileSyncEnabled
    {
        get => saveTimer.Enabled;
        set
        {
            if (saveTimer.Enabled == value)
                return;
            if (value)
                saveTimer.Start();
            else
                saveTimer.Stop();
        }
    }

    private readonly Timer saveTimer;

    /// <summary>
    /// MinValue means never saved, so the first tick with sync on writes at once. MaxValue means
    /// saved, because Now minus MaxValue is negative and never passes the 500 ms check.
    /// </summary>
    private DateTime dirtyTime = DateTime.MinValue;

    private readonly object dirtyLock = new();

    public BaseConfig()
    {
        saveTimer = new Timer();
        saveTimer.Elapsed += SaveTimerOnElapsed;
        saveTimer.Interval = 200;
        // is file sync enabled controlled by outside
    }

    private void SaveTimerOnElapsed(object sender, ElapsedEventArgs e)
    {
        // This works as a debounce. After a lone change, the ticks 200 ms apart skip until one
        // comes more than 500 ms later, e.g. near 600 ms, and steady edits keep postponing the
        // write.
        if (DateTime.Now.Subtract(dirtyTime).TotalMilliseconds > 500)
        {
            SaveToFile();
        }
    }

    private void SaveToFile()
    {
        if (ConfigFile == null)
            return;
        lock (GetLocker(ConfigFile))
        {
            try
            {
                DateTime savedDirtyTime;
                // The dirty time is captured before serializing, so a change made during the write
                // is not marked as saved.
                lock (dirtyLock)
                    savedDirtyTime = dirtyTime;
                var json = JsonSerializer.Serialize(this, GetType(), DefaultJsonOptions);
                // use tmp file, when finish, replace
                var tmpFile = ConfigFile + ".tmp";
                // The write goes to a .tmp file first, then replaces the target and keeps its old
                // content as .bak.
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
                File.WriteAllText(tmpFile, json, Encoding.UTF8);
                if (File.Exists(ConfigFile))
                    File.Replace(tmpFile, ConfigFile, ConfigFile + ".bak");
                else
                    File.Move(tmpFile, ConfigFile);
                lock (dirtyLock)
                {
                    // The object is marked saved only if no SetDataDirty ran meanwhile. A newer
                    // time makes a later tick save again.
                    if (dirtyTime == savedDirtyTime)
                        dirtyTime = DateTime.MaxValue;
                }
            }
            catch (Exception e)
            {
                // Failures are only logged. dirtyTime is left as it was, so later ticks retry.
                Logger.Log(LogLevel.Warn, e);
            }
        }
    }

    public void SetDataDirty()
    {
        lock (dirtyLock)
            dirtyTime = DateTime.Now;
    }

    protected bool IsDisposed { get; private set; }

    public virtual void Dispose()
    {
        if (IsDisposed)
            return;

        IsDisposed = true;
        // stop all task
        saveTimer.Stop();
        saveTimer.Elapsed -= SaveTimerOnElapsed;
        saveTimer.Dispose();

        // if not saved, save it now
        if (dirtyTime != DateTime.MaxValue)
        {
            SaveToFile();
        }

        ConfigFile = null;
    }
}
