/*
 * Base for the bindable models. It raises PropertyChanged through SetField and, when constructed,
 * looks up the app's service provider and its Localization instance so subclasses can read
 * localized strings from Locale. Both stay null when the current application is not App or the
 * service is not registered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Windows.System;
using Microsoft.UI.Xaml;
using Visualizer.Languages;

namespace Visualizer.Model
{
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public IServiceProvider ServiceProvider { get; }

        private Localization locale;
        public Localization Locale
        {
            get => locale;
            private set => SetField(ref locale, value);
        }

        public BaseModel()
        {
            ServiceProvider = (Application.Current as App)?.ServiceProvider;
            Locale = ServiceProvider?.GetService(typeof(Localization)) as Localization;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values return false without raising PropertyChanged, so assigning the same
            // value again never triggers a UI refresh.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
