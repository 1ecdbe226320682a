using OpenCvSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Visualizer.Helpers;
using Visualizer.Tests.Ocr;

namespace Visualizer.Tests.Scan;

/// <summary>
/// AppScanDoc's PDF export (OutputPdfAsync): each cached page is saved as PNG, loaded by PDFsharp
/// and drawn on a page of the image's size. The cached pages are System.Drawing Bitmaps
/// (MatToBitmap, then Bitmap.Save as PNG), which GDI+ alone can make; here the crop Mat is
/// encoded to PNG by OpenCV instead, and the rest runs as AppScanDoc writes it.
/// </summary>
public class PdfExportTests
{
    [OpenCvFact]
    public void TwoPageImagesBecomeATwoPagePdf()
    {
        var path = Path.Combine(Path.GetTempPath(), $"scan-{Guid.NewGuid():N}.pdf");
        using var portrait = new Mat(283, 200, MatType.CV_8UC4, new Scalar(255, 255, 255, 255));
        using var landscape = new Mat(200, 283, MatType.CV_8UC4, new Scalar(40, 80, 120, 255));
        try
        {
            using (var document = new PdfDocument())
            {
                foreach (var image in new[] { portrait, landscape })
                {
                    using var stream = new MemoryStream(image.ImEncode(".png"));
                    using var xImage = XImage.FromStream(stream);

                    var page = document.AddPage();
                    page.Width = XUnit.FromPoint(image.Width);
                    page.Height = XUnit.FromPoint(image.Height);
                    using var gfx = XGraphics.FromPdfPage(page);
                    gfx.DrawImage(xImage, 0, 0, page.Width.Point, page.Height.Point);
                }
                document.Save(path);
            }

            using var read = PdfReader.Open(path, PdfDocumentOpenMode.Import);
            Assert.Equal(2, read.PageCount);
            Assert.Equal((200.0, 283.0), (read.Pages[0].Width.Point, read.Pages[0].Height.Point));
            Assert.Equal((283.0, 200.0), (read.Pages[1].Width.Point, read.Pages[1].Height.Point));
        }
        finally
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// ImagePdfWriter takes its pages as Bitmaps, which GDI+ alone can make, so only the document
    /// frame runs here: catalog, page tree, cross-reference table and trailer, written through a
    /// temporary file.
    /// </summary>
    [Fact]
    public void ImagePdfWriterFrameReadsBackAndItsXrefPointsAtEachObject()
    {
        var path = Path.Combine(Path.GetTempPath(), $"writer-{Guid.NewGuid():N}.pdf");
        try
        {
            ImagePdfWriter.Write(path, Array.Empty<System.Drawing.Bitmap>());
            Assert.False(File.Exists(path + ".tmp"));

            using (var read = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                Assert.Equal(0, read.PageCount);
            var text = File.ReadAllText(path, System.Text.Encoding.Latin1);
            var xref = text.IndexOf("xref\n", StringComparison.Ordinal);
            Assert.Equal(xref, int.Parse(text[(text.LastIndexOf("startxref\n", StringComparison.Ordinal) + 10)..].Split('\n')[0]));
            var entries = text[xref..].Split('\n')[3..5];
            for (var number = 1; number <= 2; number++)
                Assert.StartsWith($"{number} 0 obj", text[int.Parse(entries[number - 1][..10])..]);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
