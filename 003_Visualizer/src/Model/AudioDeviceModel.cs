/*
 * Wraps each audio capture device reported by DeviceManager in a bindable item. Each item holds
 * the device's friendly name for display and its symbolic link for identification. The static
 * factory is the only way to create items, and their properties are read-only outside the class.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BelreLix.ImageFlow.WMF;
using NLog;

namespace Visualizer.Model
{
    public class AudioDeviceModel : BaseModel
    {
        private string audioSymbolicLink;
        public string AudioSymbolicLink
        {
            get => audioSymbolicLink;
            private set => SetField(ref audioSymbolicLink, value);
        }

        private string displayText;
        public string DisplayText
        {
            get => displayText;
            private set => SetField(ref displayText, value);
        }

        private AudioDeviceModel(DeviceInfo device)
        {
            DisplayText = device.FriendlyName;
            AudioSymbolicLink = device.SymbolicLink;
        }

        public static ObservableCollection<AudioDeviceModel> GetAudioDeviceBinding()
        {
            try
            {
                // Select is deferred, so the devices are wrapped while the collection copies the
                // sequence, which still happens inside the try. Any failure is logged and an empty
                // collection is returned, so callers never get null.
                var list = DeviceManager.EnumAudioDevice().Select(a => new AudioDeviceModel(a));
                return new ObservableCollection<AudioDeviceModel>(list);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e);
                return new ObservableCollection<AudioDeviceModel>();
            }
        }
    }
}
