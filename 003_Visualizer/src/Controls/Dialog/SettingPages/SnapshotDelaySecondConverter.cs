/*
 * Turns a whole number of seconds into a localized label for a delay setting: "off" for zero or
 * less, otherwise seconds, minutes or hours, with singular or plural units. The unit strings come
 * from the Localization service of the running App. Null is returned when that service can't be
 * found or the value isn't a boxed int. Converting back is not supported.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Visualizer.Languages;

namespace Visualizer.Controls.Dialog.SettingPages;

class SnapshotDelaySecondConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        try
        {
            // A value that isn't a boxed int makes this cast throw, and the catch below turns that
            // into null.
            var second = (int)value;
            if (Application.Current is not App app || app.ServiceProvider.GetService(typeof(Localization)) is not Localization localization)
                return null;

            // Integer division truncates. 90 falls in the under-3600 branch, and 90 / 60 = 1 gives
            // the singular "1 minute". 119 also shows 1 minute, and 7200 shows 2 hours.
            return second switch
            {
                <= 0 => localization.TimeUnitOff,
                < 60 => second == 1 ? $"{second} {localization.TimeUnitSecond}" : $"{second} {localization.TimeUnitSeconds}",
                < 60 * 60 => (second / 60) == 1 ? $"{(second / 60)} {localization.TimeUnitMinute}" : $"{(second / 60)} {localization.TimeUnitMinutes}",
                _ => (second / 60 / 60) == 1 ? $"{(second / 60 / 60)} {localization.TimeUnitHour}" : $"{(second / 60 / 60)} {localization.TimeUnitHours}",
            };
        }
        catch (Exception)
        {
            return null;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}
