/*
 * Bindable item for a file name style with a localized label; styles without a case get an empty
 * string.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Visualizer.Helpers;

namespace Visualizer.Model;

public class FileNameStyleModel : BaseEnumModel<FileNameStyle>
{
    public FileNameStyle NameStyle => EnumValue;

    private FileNameStyleModel(FileNameStyle nameStyle)
        : base(nameStyle)
    {
        DisplayText = GetDisplayText(nameStyle);
    }

    protected sealed override string GetDisplayText(FileNameStyle style) => style switch
    {
        FileNameStyle.Default => Locale.CfgNameStyleDefault,
        FileNameStyle.TimeDigit => Locale.CfgNameStyleTimeSn,
        FileNameStyle.PrefixDigit => Locale.CfgNameStylePrefixSn,
        FileNameStyle.AskAlways => Locale.CfgNameStyleAsk,
        _ => string.Empty
    };

    /// <summary>
    /// Builds one item for each defined FileNameStyle, in the order Enum.GetValues returns them
    /// (sorted by underlying value). The constructor is private, so this is the only way to create
    /// items.
    /// </summary>
    public static ObservableCollection<FileNameStyleModel> GetFileNameStyleBinding() =>
        new(Enum.GetValues(typeof(FileNameStyle)).Cast<FileNameStyle>()
            .Select(style => new FileNameStyleModel(style)));
}
