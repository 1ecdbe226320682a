using Microsoft.ML.OnnxRuntime;
using OpenCvSharp;
using Visualizer.OCR;

namespace Visualizer.Tests.Ocr;

/// <summary>
/// The OCR path as the app takes it: OcrLanguageDialog loads the engine for a language through
/// OcrEngineProvider, AppScanDoc runs Recognize on the frame and feeds the lines to an
/// OcrTextComposer. The models are the tiny ones of Ocr/Models (see make_models.py), copied to
/// Assets/OcrModels where the app looks; the Korean one is missing on purpose. Glyphs are 16 px
/// squares whose colour is the letter: yellow 'a', magenta 'b', cyan 'c', red a space.
/// </summary>
public class OcrTests
{
    private static OcrLanguage Language(string name) => OcrLanguage.All.First(l => l.DisplayText == name);

    private static string Read(Mat page, string language, OcrTextDirection direction, out OcrLine[] lines)
    {
        var lang = Language(language);
        var engine = OcrEngineProvider.GetEngineAsync(lang).GetAwaiter().GetResult();
        lines = engine.Recognize(page, direction);
        var composer = new OcrTextComposer(lang.JoinsWithSpace, lang.IsRightToLeft, direction);
        composer.Append(lines);
        return composer.Text.ReplaceLineEndings("\n");
    }

    private static Mat Page(int width = 368, int height = 368) => new(height, width, MatType.CV_8UC3, Scalar.All(255));

    /// <summary>Draws glyphs from (x, y) onwards, rightwards 24 px apart or downwards 20 px apart.</summary>
    private static void Glyphs(Mat page, string text, int x, int y, bool down = false, int pitch = 24)
    {
        foreach (var ch in text)
        {
            var ink = ch switch
            {
                'a' => new Scalar(0, 255, 255),
                'b' => new Scalar(255, 0, 255),
                'c' => new Scalar(255, 255, 0),
                _ => new Scalar(0, 0, 255),
            };
            page.Rectangle(new Rect(x, y, 16, 16), ink, -1);
            if (down) y += 20; else x += pitch;
        }
    }

    [OpenCvFact]
    public void HorizontalLinesAreReadTopDownAndWrappedLinesJoined()
    {
        using var page = Page();
        Glyphs(page, "abc abc ab", 40, 40);
        Glyphs(page, "cab ba", 40, 80);
        Glyphs(page, "bca", 112, 120);

        // The first line reaches the right edge, so the second continues it; the second stops
        // short and the third is indented, so it starts a new line.
        Assert.Equal("abc abc ab cab ba\nbca", Read(page, "English", OcrTextDirection.Horizontal, out var lines));
        // The first box encloses its glyphs (x 40-272, y 40-56), corners clockwise from top-left.
        var c = lines[0].Corners;
        Assert.InRange(c[0].X, 10, 40);
        Assert.InRange(c[0].Y, 10, 40);
        Assert.InRange(c[2].X, 272, 302);
        Assert.InRange(c[2].Y, 56, 86);
        Assert.True(c[1].X > c[0].X && c[3].Y > c[0].Y);
    }

    [OpenCvFact]
    public void VerticalColumnsAreReadRightToLeft()
    {
        using var page = Page();
        Glyphs(page, "abcabcab", 300, 40, down: true);
        Glyphs(page, "bcab", 240, 40, down: true);
        Glyphs(page, "cabcabca", 180, 40, down: true);
        Glyphs(page, "acba", 120, 120, down: true);

        // A full column runs on into the next with no space; a short one ends the line, and
        // a column that starts lower down is indented.
        Assert.Equal("abcabcabbcab\ncabcabca\nacba", Read(page, "简体中文", OcrTextDirection.Vertical, out _));
    }

    [OpenCvFact]
    public void RightToLeftLinesAreAlignedRightAndTheirWordsReversed()
    {
        using var page = Page();
        Glyphs(page, "ab cab ca", 112, 40);
        Glyphs(page, "bc ab", 208, 80);
        Glyphs(page, "cb", 208, 120);

        Assert.Equal("ca cab ab ab bc\ncb", Read(page, "العربية", OcrTextDirection.Horizontal, out _));
    }

    [OpenCvFact]
    public void ThinStripIsPaddedForDetectionAndMappedBackToTheFrame()
    {
        // 24 px high: scaled up to 32 and, being wider than 8:1, padded with black for detection.
        using var strip = Page(368, 24);
        Glyphs(strip, "abc", 100, 4, pitch: 16);

        Assert.Equal("abc", Read(strip, "English", OcrTextDirection.Horizontal, out var lines));
        var c = lines[0].Corners;
        Assert.InRange(c[0].X, 70, 100);
        Assert.InRange(c[2].X, 148, 178);
        Assert.InRange(c[0].Y, 0, 4);
        Assert.Equal(24, c[2].Y);
    }

    [Fact]
    public async Task MissingModelFailsTheLoadAndLeavesNoEngineBehind()
    {
        Assert.False(File.Exists(Language("한국어").RecModelPath));
        await Assert.ThrowsAsync<OnnxRuntimeException>(() => OcrEngineProvider.GetEngineAsync(Language("한국어")));

        // The next language loads afresh, and one sharing its model file gets the same engine.
        var english = await OcrEngineProvider.GetEngineAsync(Language("English"));
        Assert.Same(english, await OcrEngineProvider.GetEngineAsync(Language("日本語")));

        // A recognition model must carry its dictionary.
        Assert.Throws<InvalidOperationException>(() => new TextRecognizer(OcrLanguage.DetModelPath));
    }
}
