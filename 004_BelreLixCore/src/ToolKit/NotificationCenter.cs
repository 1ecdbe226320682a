using System.Collections.Generic;

namespace BelreLix.Core.ToolKit
{
    /// <summary>
    /// In-process publish/subscribe by notification name. The library posts its log lines as
    /// "Logger" notifications whose userInfo is a Hashtable of the line's fields.
    /// </summary>
    public sealed class NotificationCenter
    {
        internal const string LoggerNotification = "Logger";

        private readonly object gate = new();
        private readonly Dictionary<string, List<Action<string, object?, object?>>> observers = new();

        public static NotificationCenter SharedCenter { get; } = new();

        public void RegisterObserver(string notificationName, Action<string, object?, object?> observer)
        {
            lock (gate)
            {
                if (!observers.TryGetValue(notificationName, out var list))
                    observers[notificationName] = list = new List<Action<string, object?, object?>>();
                list.Add(observer);
            }
        }

        public void UnRegisterObserver(string notificationName, Action<string, object?, object?> observer)
        {
            lock (gate)
            {
                if (observers.TryGetValue(notificationName, out var list))
                    list.Remove(observer);
            }
        }

        /// <summary>
        /// Calls every observer of the name on the posting thread, in the order they registered.
        /// An observer that throws does not keep the others from being called.
        /// </summary>
        public void PostNotification(string notificationName, object? sender, object? userInfo)
        {
            Action<string, object?, object?>[] targets;
            lock (gate)
            {
                if (!observers.TryGetValue(notificationName, out var list))
                    return;
                targets = list.ToArray();
            }
            foreach (var observer in targets)
            {
                try
                {
                    observer(notificationName, sender, userInfo);
                }
                catch (Exception)
                {
                    // One failing observer must not silence the rest.
                }
            }
        }

        /// <summary>Posts one library log line: source and message as the line's fields.</summary>
        internal static void Log(object? sender, string source, string message)
        {
            SharedCenter.PostNotification(LoggerNotification, sender, new System.Collections.Hashtable
            {
                ["0.Time"] = DateTime.Now.ToString("HH:mm:ss.fff"),
                ["1.Source"] = source,
                ["2.Message"] = message,
            });
        }
    }
}
