/*
 * Defines the fixed set of OCR languages. Each pairs a display name with an absolute
 * recognition-model path and flags for word spacing, text direction and vertical text, while one
 * detection model path is shared by all of them. The constructor is private, so All holds the only
 * instances.
 */
namespace Visualizer.OCR;

public sealed class OcrLanguage
{
    /// <summary>
    /// Must stay declared above DetModelPath and All, because static fields initialize in text
    /// order. A null ModelFolder would make Path.Combine throw while the list is being built.
    /// </summary>
    private static readonly string ModelFolder = Path.Combine(AppContext.BaseDirectory, "Assets", "OcrModels");

    /// <summary>Detection is language-agnostic; only the recognition model changes per language.</summary>
    public static readonly string DetModelPath = Path.Combine(ModelFolder, "PP-OCRv6_det_small.onnx");

    /// <summary>
    /// Several entries share one recognition file, and OcrEngineProvider compares RecModelPath.
    /// Switching among those entries therefore reuses the loaded engine instead of building a new
    /// one.
    /// </summary>
    public static readonly IReadOnlyList<OcrLanguage> All =
    [
        new OcrLanguage("繁體中文", "ch_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: false, isRightToLeft: false, supportsVerticalText: true),
        new OcrLanguage("简体中文", "ch_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: false, isRightToLeft: false, supportsVerticalText: true),
        new OcrLanguage("English", "ch_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: true, isRightToLeft: false, supportsVerticalText: false),
        new OcrLanguage("日本語", "ch_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: false, isRightToLeft: false, supportsVerticalText: true),
        new OcrLanguage("한국어", "korean_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: true, isRightToLeft: false, supportsVerticalText: true),
        new OcrLanguage("Français", "latin_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: true, isRightToLeft: false, supportsVerticalText: false),
        new OcrLanguage("Deutsch", "latin_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: true, isRightToLeft: false, supportsVerticalText: false),
        new OcrLanguage("Español", "latin_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: true, isRightToLeft: false, supportsVerticalText: false),
        new OcrLanguage("Latin", "latin_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: true, isRightToLeft: false, supportsVerticalText: false),
        new OcrLanguage("العربية", "arabic_PP-OCRv5_rec_mobile.onnx", joinsWithSpace: true, isRightToLeft: true, supportsVerticalText: false),
    ];

    private OcrLanguage(string displayText, string recModelFile, bool joinsWithSpace,
        bool isRightToLeft, bool supportsVerticalText)
    {
        DisplayText = displayText;
        // Resolved to a full path once here, so the provider's comparison is plain string equality
        // on identical combined paths.
        RecModelPath = Path.Combine(ModelFolder, recModelFile);
        JoinsWithSpace = joinsWithSpace;
        IsRightToLeft = isRightToLeft;
        SupportsVerticalText = supportsVerticalText;
    }

    public string DisplayText { get; }
    public string RecModelPath { get; }

    /// <summary>True when words are separated by spaces (Latin, Arabic, Korean).</summary>
    public bool JoinsWithSpace { get; }

    public bool IsRightToLeft { get; }

    /// <summary>True when columns of vertical text are supported (Chinese, Japanese, Korean).</summary>
    public bool SupportsVerticalText { get; }
}
