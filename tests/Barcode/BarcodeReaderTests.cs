using ZXing.Rendering;
using ZXingCpp;
using Writer = ZXing.BarcodeWriterPixelData;
using WriterFormat = ZXing.BarcodeFormat;

namespace Visualizer.Tests.Barcode;

/// <summary>
/// The barcode widget (AppBarCoder.QrDecode, a UI file) reads a BGRA frame through the ZXingCpp
/// stand-in; these tests take the same calls with frames the test draws.
/// </summary>
public class BarcodeReaderTests
{
    private const int Width = 640;
    private const int Height = 360;

    // The options AppBarCoder sets.
    private static BarcodeReader NewReader() => new()
    {
        Formats = BarcodeFormat.All,
        TryHarder = true,
        TryRotate = true,
        TryDownscale = true,
        TryInvert = false
    };

    [Fact]
    public void QrAndLinearCodesAreReadWithCorners()
    {
        var frame = WhiteFrame();
        var qr = Paste(frame, Draw(WriterFormat.QR_CODE, "https://example.test/qr", 150, 150), 60, 100);
        var bar = Paste(frame, Draw(WriterFormat.CODE_128, "LINE-128", 260, 80), 330, 140);

        var results = NewReader().From(new ImageView(frame, Width, Height, ImageFormat.BGRA));

        Assert.Equal(2, results.Length);
        var q = Assert.Single(results, r => r.Text == "https://example.test/qr").Position;
        // Clockwise from top-left, on the outer corners of the drawn code.
        AssertNear(qr.Left, qr.Top, q.TopLeft);
        AssertNear(qr.Right, qr.Top, q.TopRight);
        AssertNear(qr.Right, qr.Bottom, q.BottomRight);
        AssertNear(qr.Left, qr.Bottom, q.BottomLeft);

        // A linear code is placed by the row it was read on, from its start to its stop pattern.
        var b = Assert.Single(results, r => r.Text == "LINE-128").Position;
        Assert.InRange(b.TopLeft.X, bar.Left, bar.Left + bar.Width / 10);
        Assert.InRange(b.BottomRight.X, bar.Right - bar.Width / 10, bar.Right);
        Assert.InRange(b.TopLeft.Y, bar.Top, bar.Bottom);
    }

    [Fact]
    public void FrameWithoutCodeGivesNoResult()
    {
        var frame = WhiteFrame();
        // A few bars too short and irregular to be any code.
        for (var y = 100; y < 200; y++)
        for (var x = 200; x < 400; x += 37)
            Array.Fill(frame, (byte)0, (y * Width + x) * 4, 4 * 5);

        Assert.Empty(NewReader().From(new ImageView(frame, Width, Height, ImageFormat.BGRA)));
    }

    private static byte[] WhiteFrame()
    {
        var frame = new byte[Width * Height * 4];
        Array.Fill(frame, (byte)255);
        return frame;
    }

    private static PixelData Draw(WriterFormat format, string text, int w, int h) =>
        new Writer { Format = format, Options = { Width = w, Height = h, Margin = 0 } }.Write(text);

    /// <summary>Copies the code into the frame and returns the box its dark pixels cover.</summary>
    private static System.Drawing.Rectangle Paste(byte[] frame, PixelData code, int left, int top)
    {
        int minX = int.MaxValue, minY = int.MaxValue, maxX = 0, maxY = 0;
        for (var y = 0; y < code.Height; y++)
        {
            Array.Copy(code.Pixels, y * code.Width * 4, frame, ((top + y) * Width + left) * 4, code.Width * 4);
            for (var x = 0; x < code.Width; x++)
            {
                if (code.Pixels[(y * code.Width + x) * 4] >= 128) continue;
                minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
            }
        }
        return System.Drawing.Rectangle.FromLTRB(left + minX, top + minY, left + maxX + 1, top + maxY + 1);
    }

    private static void AssertNear(int x, int y, PointI p)
    {
        Assert.InRange(p.X, x - 3, x + 3);
        Assert.InRange(p.Y, y - 3, y + 3);
    }
}
