/*
 * Bindable item for a scan auto mode. None is labelled as manual, and each countdown shows its
 * integer value followed by the localized seconds unit, so a value of 5 reads as 5 plus that unit.
 */
using System;
using static Visualizer.Controls.AppWidget.AppScanDoc;

namespace Visualizer.Model;

public sealed class DocScanAutoModeModel : BaseEnumModel<AutoMode>
{
    public DocScanAutoModeModel(AutoMode eValue)
        : base(eValue)
    {
        DisplayText = GetDisplayText(eValue);
    }

    /// <summary>
    /// Any other value throws ArgumentOutOfRangeException, both at construction and on a culture
    /// change.
    /// </summary>
    protected override string GetDisplayText(AutoMode eValue) => eValue switch
    {
        AutoMode.None => Locale.AppDocAutoModeManual,
        AutoMode.CountDown3 or AutoMode.CountDown5 or AutoMode.CountDown10 or AutoMode.CountDown15 =>
            $"{(int)eValue} {Locale.TimeUnitSeconds}",
        _ => throw new ArgumentOutOfRangeException(nameof(eValue), eValue, null)
    };
}
