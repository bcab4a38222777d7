/*
 * Adapts a parameterless action and a can-execute check to WPF's ICommand, and ignores the command
 * parameter in both calls. CanExecuteChanged can be raised by hand or tied to a PropertyChanged
 * source through ObservesProperty. It is marshalled back to the synchronization context that was
 * captured when the command was built.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;

namespace DotNet_Windows_UI.Common
{
    /// <summary>
    /// An ICommand over an action and an optional can-execute function. CanExecuteChanged is
    /// raised on the synchronization context the command was created on.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;
        /// <summary>
        /// Captured at construction. It is null when the command is built on a thread without a
        /// context, and then raising the event always happens inline on the caller's thread.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        /// <summary>
        /// With no check given, the command can always execute.
        /// </summary>
        public DelegateCommand(Action execute) : this(execute, () => true)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        public void RaiseCanExecuteChanged()
        {
            // When this is called from another thread, the event is posted asynchronously to the
            // captured context. On that context itself, or when there is no context, the event is
            // raised synchronously.
            if (_synchronizationContext != null && _synchronizationContext != SynchronizationContext.Current)
            {
                _synchronizationContext.Post(_ => CanExecuteChanged?.Invoke(this, EventArgs.Empty), null);
            }
            else
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises CanExecuteChanged whenever the owner of the property, such as () => IsBusy,
        /// raises PropertyChanged for it.
        /// </summary>
        public DelegateCommand ObservesProperty<T>(Expression<Func<T>> propertyExpression)
        {
            // The body must be a member access such as () => IsBusy, and its owner must implement
            // INotifyPropertyChanged; otherwise one of the casts throws InvalidCastException.
            var member = (MemberExpression)propertyExpression.Body;
            var owner = (INotifyPropertyChanged)Expression.Lambda(member.Expression).Compile().DynamicInvoke();
            owner.PropertyChanged += (sender, args) =>
            {
                // Only the member's name is compared, so notifications for any other property are
                // ignored.
                if (args.PropertyName == member.Member.Name)
                {
                    RaiseCanExecuteChanged();
                }
            };
            return this;
        }
    }
}
