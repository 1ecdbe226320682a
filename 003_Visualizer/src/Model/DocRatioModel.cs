/*
 * Bindable item for a document ratio option, pairing a label with an optional page-order icon.
 * Both SVG icons are static, so every instance for the same page order shares one image source.
 */
using Microsoft.UI.Xaml.Media.Imaging;
using static Visualizer.Controls.AppWidget.AppScanDoc;
using Visualizer.Resources;

namespace Visualizer.Model;

public class DocRatioModel : BaseEnumModel<DocRatioType>
{
    private static readonly SvgImageSource SvgMenuDocPage12 = new(new global::System.Uri(AssetsUri.MenuDocPage12));
    private static readonly SvgImageSource SvgMenuDocPage21 = new(new System.Uri(AssetsUri.MenuDocPage21));

    public DocRatioType DocRatioType => EnumValue;

    private SvgImageSource displayImage;
    public SvgImageSource DisplayImage
    {
        get => displayImage;
        set => SetField(ref displayImage, value);
    }

    public DocRatioModel(DocRatioType docRatioType)
        : base(docRatioType)
    {
        DisplayText = GetDisplayText(docRatioType);

        // Only the two page-order values get an image; every other ratio leaves DisplayImage null.
        // The image is set once here and is not refreshed on a culture change.
        DisplayImage = docRatioType switch
        {
            DocRatioType.PageLeftToRight => SvgMenuDocPage12,
            DocRatioType.PageRightToLeft => SvgMenuDocPage21,
            _ => null
        };
    }

    /// <summary>
    /// Paper sizes and numeric ratios are fixed text in every culture; only Auto, letter and
    /// business card are localized. Unlisted values give null.
    /// </summary>
    protected sealed override string GetDisplayText(DocRatioType eValue) => eValue switch
    {
        DocRatioType.Auto => Locale.AppDocRatioAuto,
        DocRatioType.B5 => "B5",
        DocRatioType.A5 => "A5",
        DocRatioType.A4 => "A4",
        DocRatioType.UsLetter => Locale.AppDocRatioLetter,
        DocRatioType.UsBusinessCard => Locale.AppDocRatioBusinessCard,
        DocRatioType.OneToOne => "1:1",
        DocRatioType.ThreeToTwo => "3:2",
        DocRatioType.FourToThree => "4:3",
        _ => null
    };
}
