using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BelreLix.BindingContext
{
    /// <summary>
    /// Base of the binding contexts: PropertyChanged is raised on the SynchronizationContext given
    /// to the constructor (posted there when the change happens on another thread).
    /// </summary>
    public abstract class BaseContext : INotifyPropertyChanged, IDisposable
    {
        protected BaseContext(SynchronizationContext? syncContext)
        {
            SyncContext = syncContext;
        }

        protected SynchronizationContext? SyncContext { get; }

        protected bool IsDisposed { get; private set; }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Runs the action on the context's SynchronizationContext (at once when already on it).</summary>
        protected void Post(Action action)
        {
            if (SyncContext == null || SynchronizationContext.Current == SyncContext)
                action();
            else
                SyncContext.Post(_ => action(), null);
        }

        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            Post(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }
}
