/*
 * Checks several WinAppTools helpers with xUnit: enum member text, file MD5 hashing, a blocking
 * invoke on a synchronization context, and hotkey handler dispatch. Each test stands alone and
 * shares no state.
 */
using System.Text;
using Windows.System;
using WinAppTools.Extensions;
using WinAppTools.Helper;
using WinAppTools.HotKey;
using WinAppTools.HotKey.WindowKey;
using WinAppTools.MultiLanguage;

namespace Visualizer.Tests.WinAppToolsTests;

public class ToolsTests
{
    [Fact]
    public void EnumMemberTextFallsBackToName()
    {
        // Chinese expects an attribute text that differs from its name, while Enter expects its
        // own name.
        Assert.Equal("zh-CN", LocaleCulture.Chinese.ToEnumMemberAttrValue());
        Assert.Equal("Enter", CustomVirtualKey.Enter.ToEnumMemberAttrValue());
    }

    [Fact]
    public void FileMd5IsLowerHexAndMissingFileThrows()
    {
        var path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, "abc", Encoding.ASCII);
            // The expected value is the MD5 of the three ASCII bytes, written as 32 lowercase hex
            // digits.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", FileHelper.CalculateMd5(path));
        }
        finally
        {
            File.Delete(path);
        }

        // The finally block has deleted the file, so the same path must now be missing.
        Assert.Throws<FileNotFoundException>(() => FileHelper.CalculateMd5(path));
    }

    [Fact]
    public async Task SyncInvokeWaitsForPostedActionAndRefusesOwnThread()
    {
        var context = new SynchronizationContext();
        var ran = false;
        await Task.Run(() => context.Invoke(() =>
        {
            // The delay makes an early return from Invoke visible, because the flag would still be
            // false when it is asserted.
            Thread.Sleep(50);
            ran = true;
        }));
        Assert.True(ran);

        var error = await Task.Run(() =>
        {
            // Making the context current on this pool thread means the test expects Invoke to
            // refuse to wait on its own thread.
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                return Record.Exception(() => context.Invoke(() => { }));
            }
            finally
            {
                // Clears the context so the pooled thread is not left carrying it.
                SynchronizationContext.SetSynchronizationContext(null);
            }
        });
        Assert.IsType<InvalidOperationException>(error);
    }

    [Fact]
    public void HotkeyHandlerDispatch()
    {
        object seen = null;
        var passOn = new WindowHotkeyInfo
        {
            ExtArgs = "cv1",
            Handler = (key, mods, ext) =>
            {
                seen = (key, mods, ext);
                return false;
            }
        };
        Assert.False(WindowHotkeyManager.InvokeHandler(this, passOn, CustomVirtualKey.BracketRight,
                                                       VirtualKeyModifiers.Control, null));
        // The handler is expected to receive Oem6 for BracketRight, along with the modifiers and
        // ExtArgs.
        Assert.Equal((CustomVirtualKey.Oem6, VirtualKeyModifiers.Control, (object)"cv1"), seen);

        Exception reported = null;
        var failing = new WindowHotkeyInfo { Handler = (_, _, _) => throw new InvalidOperationException("boom") };
        // A throwing handler yields true and passes the exception to the callback.
        Assert.True(WindowHotkeyManager.InvokeHandler(this, failing, CustomVirtualKey.A, VirtualKeyModifiers.None,
                                                      (_, e) => reported = e));
        Assert.Equal("boom", reported?.Message);

        // An info with no handler also yields true, even with no callback.
        Assert.True(WindowHotkeyManager.InvokeHandler(this, new WindowHotkeyInfo(), CustomVirtualKey.A,
                                                      VirtualKeyModifiers.None, null));
    }
}
