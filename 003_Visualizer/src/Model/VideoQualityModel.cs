/*
 * Bindable item for a recorder video quality level. The private constructor means items come only
 * from GetVideoQualityBinding, which creates one for each defined VideoQuality value in
 * Enum.GetValues order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BelreLix.ImageFlow.WMF;
using Visualizer.Languages;

namespace Visualizer.Model
{
    public class VideoQualityModel : BaseEnumModel<FileRecorder.VideoQuality>
    {
        public FileRecorder.VideoQuality Quality => EnumValue;

        private VideoQualityModel(FileRecorder.VideoQuality quality)
            : base(quality)
        {
            DisplayText = GetDisplayText(quality);
        }

        protected sealed override string GetDisplayText(FileRecorder.VideoQuality eValue)
        {
            // Each label is one step above its enum name: Low shows the normal text, Normal the
            // good text and High the excellent text. Undefined values get an empty string.
            return eValue switch
            {
                FileRecorder.VideoQuality.Low => Locale.VideoQualityNormal,
                FileRecorder.VideoQuality.Normal => Locale.VideoQualityGood,
                FileRecorder.VideoQuality.High => Locale.VideoQualityExcellent,
                _ => ""
            };
        }

        public static ObservableCollection<VideoQualityModel> GetVideoQualityBinding()
        {
            return new ObservableCollection<VideoQualityModel>(
                Enum.GetValues(typeof(FileRecorder.VideoQuality))
                    .Cast<FileRecorder.VideoQuality>()
                    .Select(vq => new VideoQualityModel(vq))
            );
        }
    }
}
