using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Visualizer.Helpers;

namespace Visualizer.Tests.Scan;

public class PdfExportTests
{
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
