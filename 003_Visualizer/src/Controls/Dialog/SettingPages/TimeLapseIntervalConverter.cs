/*
 * A one-way converter that turns a positive whole number of seconds into a localized count plus a
 * unit, choosing seconds, minutes or hours by size and a singular or plural word.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace Visualizer.Controls.Dialog.SettingPages
{
    class TimeLapseIntervalConverter : IValueConverter
    {
        public object? Convert(object value, Type targetType, object parameter, string language)
        {
            try
            {
                var timeLapseInSeconds = (int)value;

                // Zero or negative intervals, and a missing localizer service, both give null.
                if (timeLapseInSeconds <= 0) return null;
                if ((Application.Current as App)?.ServiceProvider.GetService(typeof(Visualizer.Languages.Localization)) is
                    not Visualizer.Languages.Localization localizer) return null;
                // Integer division truncates, so 90 shows "1" with the singular minute unit, and
                // 7200 shows "2" with the plural hour unit.
                if (timeLapseInSeconds < 60)
                    return timeLapseInSeconds.ToString() + " " + (timeLapseInSeconds == 1 ?
                        localizer.TimeUnitSecond : localizer.TimeUnitSeconds);
                else if (timeLapseInSeconds < 3600)
                    return timeLapseInSeconds / 60 + " " + (timeLapseInSeconds / 60 == 1 ?
                        localizer.TimeUnitMinute : localizer.TimeUnitMinutes);
                else return timeLapseInSeconds / 60 / 60 + " " +
                    (timeLapseInSeconds / 60 / 60 == 1 ?
                    localizer.TimeUnitHour : localizer.TimeUnitHours);
            }
            catch (Exception)
            {
                // A value that is not a boxed int fails the cast and also yields null.
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Only display is supported, so no text is ever parsed back into seconds.
            throw new NotSupportedException();
        }
    }
}
