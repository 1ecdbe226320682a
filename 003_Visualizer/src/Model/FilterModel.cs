/*
 * Bindable item for an image filter type with a localized label. The constructor is private, so
 * items are created only through GetFilterModelBinding.
 */
using System.Collections.ObjectModel;
using BelreLix.Core;

namespace Visualizer.Model;

public class FilterModel : BaseEnumModel<FilterType>
{
    public FilterType FilterType => EnumValue;

    private FilterModel(FilterType filterType)
        : base(filterType)
    {
        DisplayText = GetDisplayText(filterType);
    }

    /// <summary>
    /// A FilterType without a case here gets an empty-string label.
    /// </summary>
    protected sealed override string GetDisplayText(FilterType eValue) => eValue switch
    {
        FilterType.None => Locale.FilterNone,
        FilterType.BlackWhite => Locale.FilterBlackWhite,
        FilterType.InvertBlackWhite => Locale.FilterInvertBlackWhite,
        FilterType.RedBlack => Locale.FilterRedBlack,
        FilterType.YellowBlack => Locale.FilterYellowBlack,
        FilterType.YellowBlue => Locale.FilterYellowBlue,
        FilterType.WhiteBlue => Locale.FilterWhiteBlue,
        FilterType.Invert => Locale.FilterInvert,
        FilterType.GrayScale => Locale.FilterGray,
        FilterType.Sepia => Locale.FilterSepia,
        _ => string.Empty
    };

    /// <summary>
    /// Lists the ten filters explicitly in this order, so a new FilterType value appears in the
    /// list only once it is added here. Each call makes new instances; since Equals is not
    /// overridden, items from different calls never compare equal.
    /// </summary>
    public static ObservableCollection<FilterModel> GetFilterModelBinding() => new()
    {
        new FilterModel(FilterType.None),
        new FilterModel(FilterType.BlackWhite),
        new FilterModel(FilterType.InvertBlackWhite),
        new FilterModel(FilterType.RedBlack),
        new FilterModel(FilterType.YellowBlack),
        new FilterModel(FilterType.YellowBlue),
        new FilterModel(FilterType.WhiteBlue),
        new FilterModel(FilterType.Invert),
        new FilterModel(FilterType.GrayScale),
        new FilterModel(FilterType.Sepia)
    };
}
