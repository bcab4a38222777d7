/*
 * Base class for view models that need change notification. Setters call a SetProperty overload,
 * which stores a value only when it differs and then raises PropertyChanged through the virtual
 * OnPropertyChanged, so subclasses can intercept every notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace DotNet_Windows_UI.Common
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Compares with EqualityComparer&lt;T&gt;.Default, so an equal value neither assigns nor
        /// notifies, and the false result lets callers skip dependent work; CallerMemberName
        /// supplies the calling property's name.
        /// </summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] String propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            this.RaisePropertyChanged(propertyName);

            return true;
        }

        /// <summary>
        /// The onChanged callback runs after the field is assigned but before PropertyChanged, so
        /// listeners already see its side effects.
        /// </summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, Action onChanged, [CallerMemberName] String propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            onChanged?.Invoke();
            this.RaisePropertyChanged(propertyName);

            return true;
        }

        /// <summary>
        /// For values kept outside a field: the caller passes the current value plus a setter that
        /// stores the new one.
        /// </summary>
        protected virtual bool SetProperty<T>(Action<T> setter, T oldValue, T value, [CallerMemberName] String propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, value))
                return false;

            setter(value);
            this.RaisePropertyChanged(propertyName);

            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
