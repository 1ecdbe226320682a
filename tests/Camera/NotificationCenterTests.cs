/*
 * Checks that NotificationCenter passes the library's log lines to every observer registered under
 * "Logger" even when one throws, and that nothing reaches them after they unregister.
 */
using System.Collections;
using BelreLix.Core;
using BelreLix.Core.ToolKit;
using static Visualizer.Tests.Camera.CameraTestSupport;

namespace Visualizer.Tests.Camera;

[Collection("Camera")]
public class NotificationCenterTests
{
    [Fact]
    public void Observers_GetTheLibrarysLogLines_EvenWhenAnotherObserverThrows()
    {
        var lines = new List<(string Name, object? Sender, string Text)>();
        void Failing(string name, object? sender, object? info) => throw new InvalidOperationException();
        void Logger(string name, object? sender, object? info)
        {
            // The info is a Hashtable; its values are joined into one text so the checks can
            // search it.
            lock (lines) lines.Add((name, sender, string.Join(" ", ((Hashtable)info!).Values.Cast<object>())));
        }

        // Failing is registered first, so Logger only gets lines if delivery goes on past an
        // observer that throws.
        NotificationCenter.SharedCenter.RegisterObserver("Logger", Failing);
        NotificationCenter.SharedCenter.RegisterObserver("Logger", Logger);
        PlugOnly(SmallCamera("V4K"));
        try
        {
            CamerasManager.SharedManager.StartMonitor(1000, false, false);
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
            NotificationCenter.SharedCenter.UnRegisterObserver("Logger", Failing);
            NotificationCenter.SharedCenter.UnRegisterObserver("Logger", Logger);
        }
        // Posted after both observers are unregistered; the check below expects it never to reach
        // Logger.
        NotificationCenter.SharedCenter.PostNotification("Logger", this, new Hashtable { ["x"] = "after" });

        lock (lines)
        {
            Assert.Contains(lines, l => l.Name == "Logger" && l.Sender == CamerasManager.SharedManager && l.Text.Contains("Monitor started"));
            Assert.DoesNotContain(lines, l => l.Text.Contains("after"));
        }
    }
}
