/*
 * Gives every dialog of the app its services and change notification. The constructor captures the
 * UI thread's dispatcher queue and synchronization context, then pulls configuration,
 * translations, file naming and tracing from the app's service provider. Locale and Config go
 * through SetField, so replacing them raises PropertyChanged for bindings; the other members stay
 * as the constructor set them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Dispatching;

using Visualizer.Languages;
using Visualizer.Settings;
using Visualizer.Helpers;

namespace Visualizer.Controls
{
    public class BaseDialog : ContentDialog, INotifyPropertyChanged
    {
        private Localization locale;
        private ICommonConfig config;

        public IServiceProvider ServiceProvider { get; }
        public DispatcherQueue UiDispatcherQueue { get; private set; }
        public SynchronizationContext UiSyncContext { get; private set; }
        public Localization Locale { get => this.locale; set => this.SetField(ref this.locale, value); }
        public ICommonConfig Config { get => this.config; set => this.SetField(ref this.config, value); }
        public FileNameHelper FileNameHelper { get; private set; }
        public InsightTracer Tracer { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public BaseDialog() : base()
        {
            // Overriding these theme size keys in the dialog's own resources lets the dialog grow
            // to 1920 by 1080.
            this.Resources["ContentDialogMaxWidth"] = 1920;
            this.Resources["ContentDialogMaxHeight"] = 1080;

            this.ServiceProvider = (App.Current as App)?.ServiceProvider;
            // Both captures throw when the dialog is built on a thread without a dispatcher queue
            // or synchronization context, so construct it on the UI thread.
            this.UiDispatcherQueue = DispatcherQueue.GetForCurrentThread() ?? throw new ArgumentNullException(nameof(UiDispatcherQueue));
            this.UiSyncContext = SynchronizationContext.Current ?? throw new ArgumentNullException(nameof(UiSyncContext));

            // Each lookup yields null when there is no provider or the service is not registered,
            // so callers must allow for null services.
            this.Config = this.ServiceProvider?.GetService(typeof(ICommonConfig)) as ICommonConfig;
            this.Locale = this.ServiceProvider?.GetService(typeof(Localization)) as Localization;
            this.FileNameHelper = this.ServiceProvider?.GetService(typeof(FileNameHelper)) as FileNameHelper;
            this.Tracer = this.ServiceProvider?.GetService(typeof(InsightTracer)) as InsightTracer;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values return false and raise nothing; strings compare by value, so assigning
            // "Saved" twice notifies once.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }
}
