/*
 * Writes a list of bitmaps to a PDF 1.4 file, streaming bytes straight to a temporary file on
 * disk. Write handles the temporary file and the final move. WriteDocument lays out the header,
 * catalog, page tree, pages and cross-reference table, and WritePage emits four objects per page,
 * with WriteRgbRows compressing the pixels. Every object's byte offset is stored in one shared
 * offsets array as the object is written, so the xref table is built at the end in a single pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

namespace Visualizer.Helpers;

/// <summary>
/// Минимальный PDF-писатель без внешних зависимостей. Каждая страница — это одно
/// растровое изображение 24-bit RGB, вставленное в страницу как XObject типа
/// <c>/Image</c> с фильтром <c>/FlateDecode</c>. Размер <c>/MediaBox</c>
/// совпадает с пиксельным размером изображения (1 px = 1 pt), поэтому
/// результат открывается в любом стандартном PDF-просмотрщике.
/// </summary>
public static class ImagePdfWriter
{
    // Для каждой страницы резервируются 4 объекта подряд фиксированным диапазоном,
    // поэтому xref вычисляется без обратной перепаковки байт.
    private const int objectsPerPage = 4;
    /// <summary>
    /// Object 0 is the free-list head, 1 is the catalog and 2 is the page tree, so page objects
    /// start at 3.
    /// </summary>
    private const int firstPageObject = 3;

    public static void Write(string path, IReadOnlyList<Bitmap> pages)
    {
        var tempPath = path + ".tmp";
        try
        {
            // FileMode.Create truncates any leftover temp file. The using block must close the
            // stream before the move, because FileShare.None keeps the file locked while it is
            // open.
            using (var file = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                WriteDocument(file, pages);
            }
            File.Move(tempPath, path, overwrite: true);
        }
        catch
        {
            try
            {
                // File.Delete does nothing when the temp file was never created, so an early
                // failure still reaches the rethrow.
                File.Delete(tempPath);
            }
            catch (IOException)
            {
                // Ignored: откат best-effort, исходное исключение важнее.
            }
            catch (UnauthorizedAccessException)
            {
                // Ignored: см. выше.
            }
            // A bare throw rethrows the original exception with its stack intact.
            throw;
        }
    }

    private static void WriteDocument(FileStream file, IReadOnlyList<Bitmap> pages)
    {
        // Two pages give 3 + 2 · 4 = 11 objects, numbered 0 to 10: page one uses 3–6 and page two
        // uses 7–10. With no pages the count is 3 and Kids stays empty.
        var objectCount = firstPageObject + pages.Count * objectsPerPage;
        var offsets = new long[objectCount];

        WriteAscii(file, "%PDF-1.4\n");
        file.Write([0x25, 0xE2, 0xE3, 0xCF, 0xD3, 0x0A]); // binary comment marker

        offsets[1] = file.Position;
        WriteAscii(file, "1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");

        var kids = new StringBuilder();
        for (var index = 0; index < pages.Count; index++)
        {
            // Page objects are referenced by number before they are written, which works because
            // each number is fixed by the page index.
            kids.Append(CultureInfo.InvariantCulture, $"{firstPageObject + index * objectsPerPage} 0 R ");
        }

        offsets[2] = file.Position;
        WriteAscii(file, Invariant($"2 0 obj\n<< /Type /Pages /Kids [{kids}] /Count {pages.Count} >>\nendobj\n"));

        for (var index = 0; index < pages.Count; index++)
        {
            WritePage(file, pages[index], firstPageObject + index * objectsPerPage, offsets);
        }

        var xrefPosition = file.Position;
        var xref = new StringBuilder();
        xref.Append(CultureInfo.InvariantCulture, $"xref\n0 {objectCount}\n");
        // Object 0 is written as the free entry; offsets[0] is never set or read.
        xref.Append("0000000000 65535 f\r\n");
        for (var objectNumber = 1; objectNumber < objectCount; objectNumber++)
        {
            // Each entry is exactly 20 bytes (ten-digit offset, generation, flag and CRLF), as the
            // xref format requires.
            xref.Append(CultureInfo.InvariantCulture, $"{offsets[objectNumber]:D10} 00000 n\r\n");
        }
        // startxref gives the byte offset taken just before the xref keyword was written.
        xref.Append(CultureInfo.InvariantCulture, $"trailer\n<< /Size {objectCount} /Root 1 0 R >>\nstartxref\n{xrefPosition}\n%%EOF\n");
        WriteAscii(file, xref.ToString());
    }

    private static void WritePage(
        FileStream file,
        Bitmap bitmap,
        int pageObject,
        long[] offsets)
    {
        var width = bitmap.Width;
        var height = bitmap.Height;
        var pageContent = pageObject + 1;
        var imageObject = pageObject + 2;
        // The image's compressed size is unknown until the stream is written, so its /Length
        // points to this separate object, which is written after the stream instead of seeking
        // back to patch bytes.
        var lengthObject = pageObject + 3;

        offsets[pageObject] = file.Position;
        var resources = Invariant($"<< /XObject << /Im0 {imageObject} 0 R >> >>");
        WriteAscii(file, Invariant($"{pageObject} 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {width} {height}] /Resources {resources} /Contents {pageContent} 0 R >>\nendobj\n"));

        // The cm matrix scales the unit-square image to width × height points, so the image fills
        // the MediaBox.
        var content = Invariant($"q {width} 0 0 {height} 0 0 cm /Im0 Do Q");
        offsets[pageContent] = file.Position;
        // content is pure ASCII, so its character count equals its byte length.
        WriteAscii(file, Invariant($"{pageContent} 0 obj\n<< /Length {content.Length} >>\nstream\n{content}\nendstream\nendobj\n"));

        offsets[imageObject] = file.Position;
        var streamParams = Invariant($"/Width {width} /Height {height} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /FlateDecode");
        WriteAscii(file, Invariant($"{imageObject} 0 obj\n<< /Type /XObject /Subtype /Image {streamParams} /Length {lengthObject} 0 R >>\nstream\n"));
        var dataStart = file.Position;
        using (var zlib = new ZLibStream(file, CompressionLevel.Optimal, leaveOpen: true))
        {
            WriteRgbRows(zlib, bitmap);
        }
        // The zlib stream is disposed first so that its final compressed bytes are flushed into
        // file before the length is measured.
        var dataLength = file.Position - dataStart;
        WriteAscii(file, "\nendstream\nendobj\n");

        offsets[lengthObject] = file.Position;
        WriteAscii(file, Invariant($"{lengthObject} 0 obj\n{dataLength}\nendobj\n"));
    }

    private static void WriteRgbRows(Stream output, Bitmap bitmap)
    {
        var width = bitmap.Width;
        var height = bitmap.Height;
        var pixels = new byte[width * 4];
        var row = new byte[width * 3];
        // Locking as Format32bppArgb converts any source format, and each pixel then sits in
        // memory as blue, green, red, alpha.
        var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

        try
        {
            for (var y = 0; y < height; y++)
            {
                // Each row starts at Scan0 plus y · Stride because Stride may include padding;
                // only width · 4 bytes are copied.
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, 0, pixels.Length);
                for (int x = 0, pixel = 0, offset = 0; x < width; x++, pixel += 4, offset += 3)
                {
                    var blue = pixels[pixel];
                    var green = pixels[pixel + 1];
                    var red = pixels[pixel + 2];
                    var alpha = pixels[pixel + 3];
                    if (alpha != 255)
                    {
                        // Полупрозрачные пиксели смешиваются с белой подложкой:
                        // C_out = (C · A + 255 · (255 − A)) / 255 с округлением.
                        const int white = 255;
                        // The added 127 turns truncating division into rounding. For alpha 128 and
                        // red 0, whiteScaled = 255 · 127 + 127 = 32512 and 32512 / 255 = 127.
                        // Alpha 0 always gives 255, which is white.
                        var whiteScaled = white * (255 - alpha) + 127;
                        red = (byte)((red * alpha + whiteScaled) / 255);
                        green = (byte)((green * alpha + whiteScaled) / 255);
                        blue = (byte)((blue * alpha + whiteScaled) / 255);
                    }
                    // DeviceRGB samples go red, green, blue, so the channels are reordered from
                    // the locked layout.
                    row[offset] = red;
                    row[offset + 1] = green;
                    row[offset + 2] = blue;
                }
                output.Write(row);
            }
        }
        finally
        {
            // Runs even when a write throws, so the bitmap is not left locked.
            bitmap.UnlockBits(data);
        }
    }

    /// <summary>
    /// Formats with the invariant culture so the PDF syntax doesn't depend on the user's culture
    /// settings.
    /// </summary>
    private static string Invariant(FormattableString text) => text.ToString(CultureInfo.InvariantCulture);

    private static void WriteAscii(Stream output, string text) => output.Write(Encoding.ASCII.GetBytes(text));
}
