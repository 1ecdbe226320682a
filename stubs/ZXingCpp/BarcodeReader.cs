// Stands in for ZXingCpp, the .NET wrapper of the zxing-cpp barcode library (not served here).
// Only what the app's barcode widget calls: BarcodeReader with its options and From(ImageView),
// ImageView over a BGRA buffer, and each result's Text and Position. Decoding is handed on to
// ZXing.Net, so it is real. ZXing.Net gives a QR code's three finder-pattern centres (pushed out
// here to the outer corners, measured on the image) and a 1D code's two points on the scanned
// row (its Position is then that row, top and bottom corners alike). TryRotate and TryDownscale
// are kept but not used: ZXing.Net reads QR codes at any angle, its TryHarder also tries linear
// codes turned by 90 degrees (and maps their points back, which its AutoRotate does not), and it
// has no downscaling.
using ZXing;
using ZXing.Common;

namespace ZXingCpp
{
    /// <summary>Barcode formats to look for.</summary>
    public enum BarcodeFormat
    {
        All,
    }

    /// <summary>Pixel layout of an ImageView buffer.</summary>
    public enum ImageFormat
    {
        BGRA,
    }

    /// <summary>A view over an image buffer in memory, handed to BarcodeReader.From.</summary>
    public sealed class ImageView
    {
        public ImageView(byte[] data, int width, int height, ImageFormat format)
        {
            Data = data;
            Width = width;
            Height = height;
            Format = format;
        }

        internal byte[] Data { get; }
        internal int Width { get; }
        internal int Height { get; }
        internal ImageFormat Format { get; }
    }

    /// <summary>A pixel position in the image.</summary>
    public readonly record struct PointI(int X, int Y);

    /// <summary>The four corners of a found code, in image pixels.</summary>
    public readonly record struct Position(PointI TopLeft, PointI TopRight, PointI BottomRight, PointI BottomLeft);

    /// <summary>One code found in an image.</summary>
    public sealed class Barcode
    {
        internal Barcode(string text, Position position)
        {
            Text = text;
            Position = position;
        }

        public string Text { get; }
        public Position Position { get; }
    }

    /// <summary>Finds and decodes the barcodes and QR codes in an image.</summary>
    public sealed class BarcodeReader
    {
        public BarcodeFormat Formats { get; set; } = BarcodeFormat.All;
        public bool TryHarder { get; set; }
        public bool TryRotate { get; set; }
        public bool TryDownscale { get; set; }
        public bool TryInvert { get; set; }

        /// <summary>Returns every code found; an empty array when there is none.</summary>
        public Barcode[] From(ImageView image)
        {
            var reader = new BarcodeReaderGeneric
            {
                Options = new DecodingOptions { TryHarder = TryHarder, TryInverted = TryInvert },
            };
            var source = new RGBLuminanceSource(image.Data, image.Width, image.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
            var results = reader.DecodeMultiple(source);
            if (results == null)
            {
                return [];
            }
            var bits = new Lazy<BitMatrix>(() => new HybridBinarizer(source).BlackMatrix);
            return results.Select(r => new Barcode(r.Text, ToPosition(r, bits))).ToArray();
        }

        private static Position ToPosition(Result result, Lazy<BitMatrix> bits)
        {
            var p = result.ResultPoints ?? [];
            if (result.BarcodeFormat == ZXing.BarcodeFormat.QR_CODE && p.Length >= 3)
            {
                // Finder centres: bottom-left, top-left, top-right. Each sits 3.5 modules in from
                // the outer edges; that offset is measured from the top-left one along both edges.
                var (bl, tl, tr) = (p[0], p[1], p[2]);
                var (ux, uy) = Unit(tr.X - tl.X, tr.Y - tl.Y);
                var (vx, vy) = Unit(bl.X - tl.X, bl.Y - tl.Y);
                var a = EdgeOffset(bits.Value, tl, -ux, -uy);
                var b = EdgeOffset(bits.Value, tl, -vx, -vy);
                return new Position(
                    Round(tl.X - a * ux - b * vx, tl.Y - a * uy - b * vy),
                    Round(tr.X + a * ux - b * vx, tr.Y + a * uy - b * vy),
                    Round(tr.X + bl.X - tl.X + a * ux + b * vx, tr.Y + bl.Y - tl.Y + a * uy + b * vy),
                    Round(bl.X - a * ux + b * vx, bl.Y - a * uy + b * vy));
            }

            var left = p.Length > 0 ? Round(p[0].X, p[0].Y) : default;
            var right = p.Length > 1 ? Round(p[^1].X, p[^1].Y) : left;
            return new Position(left, right, right, left);
        }

        /// <summary>
        /// Steps out from a finder centre (dark) past its light ring and dark ring; the third
        /// change of colour is the finder's outer edge.
        /// </summary>
        private static float EdgeOffset(BitMatrix bits, ResultPoint centre, float dx, float dy)
        {
            var dark = true;
            var changes = 0;
            for (var step = 1; ; step++)
            {
                var x = (int)MathF.Round(centre.X + dx * step);
                var y = (int)MathF.Round(centre.Y + dy * step);
                if (x < 0 || y < 0 || x >= bits.Width || y >= bits.Height)
                {
                    return step - 0.5f;
                }
                if (bits[x, y] != dark)
                {
                    dark = !dark;
                    if (++changes == 3)
                    {
                        return step - 0.5f;
                    }
                }
            }
        }

        private static (float X, float Y) Unit(float x, float y)
        {
            var length = MathF.Sqrt(x * x + y * y);
            return length == 0 ? (0, 0) : (x / length, y / length);
        }

        private static PointI Round(float x, float y) => new((int)MathF.Round(x), (int)MathF.Round(y));
    }
}
