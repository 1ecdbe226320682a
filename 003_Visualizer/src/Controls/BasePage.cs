/*
 * Supplies each page with the UI thread's dispatcher and synchronization context, plus
 * configuration, translations, file naming and tracing taken from the app's service provider
 * during construction. Locale and Config raise PropertyChanged through SetField when replaced, so
 * one-way bindings on them refresh.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Dispatching;

using Visualizer.Languages;
using Visualizer.Settings;
using Visualizer.Helpers;

namespace Visualizer.Controls
{
    public class BasePage : Page, INotifyPropertyChanged
    {
        private Localization locale;
        private ICommonConfig config;

        public IServiceProvider ServiceProvider { get; }
        public DispatcherQueue UiDispatcherQueue { get; private set; }
        public SynchronizationContext UiSyncContext { get; private set; }
        public Localization Locale { get => this.locale; set => this.SetField(ref this.locale, value); }
        public FileNameHelper FileNameHelper { get; private set; }
        public ICommonConfig Config { get => this.config; set => this.SetField(ref this.config, value); }
        public InsightTracer Tracer { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public BasePage() : base()
        {
            // This is null when the current application is not App, and every service lookup below
            // then yields null too.
            this.ServiceProvider = (App.Current as App)?.ServiceProvider;
            // These throw unless the page is constructed on a thread that has both a dispatcher
            // queue and a synchronization context.
            this.UiDispatcherQueue = DispatcherQueue.GetForCurrentThread() ?? throw new ArgumentNullException(nameof(UiDispatcherQueue));
            this.UiSyncContext = SynchronizationContext.Current ?? throw new ArgumentNullException(nameof(UiSyncContext));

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
            // When the value is unchanged under the type's default equality, this returns false
            // without notifying, so callers can skip follow-up work. Otherwise it stores the value
            // and notifies with the calling property's name.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }
}
