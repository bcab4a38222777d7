using System;
using Thorlabs.MotionControl.XA;
using DeviceFeatures = Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Base class for a view model class that provides status indicators.
    /// </summary>
    public abstract class IndicatorProviderViewModelBase : Common.BindableBase, IDisposable, Creators.StatusMonitors.IStatusIndicatorProvider
    {
        #region Fields
        /// <summary>
        /// The INotificationRaised interface pointer.
        /// </summary>
        protected readonly DeviceFeatures.INotificationRaised _iNotificationRaised;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">The device, cannot be null.</param>
        public IndicatorProviderViewModelBase(IDevice device)
        {
            // The device must implement INotificationRaised. A device that does not, or a null
            // device, fails on the next line with NullReferenceException.
            _iNotificationRaised = device as DeviceFeatures.INotificationRaised;
            // The device's event holds a reference to this view model until Dispose removes the
            // handler.
            _iNotificationRaised.NotificationRaised += OnNotificationRaised;
        }

        /// <summary>
        /// Disposer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose implementation.
        /// </summary>
        /// <param name="disposing">True if disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The handler is removed whether or not disposing is true, so notifications stop
            // reaching derived classes after Dispose.
            _iNotificationRaised.NotificationRaised -= OnNotificationRaised;
        }
        #endregion Constructor

        #region IStatusIndicatorProvider
        /// <summary>
        /// Get an array of IStatusIndicators to display in the UI.
        /// </summary>
        /// <returns>An array of IStatusIndicators.</returns>
        public abstract IStatusIndicator[] GetStatusIndicators();
        #endregion IStatusIndicatorProvider

        #region Public Methods
        /// <summary>
        /// Handler for status items changed notification callback.
        /// </summary>
        protected abstract void OnStatusItemChanged(StatusItemChangedEventArgs args);
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Handler for notifications callback.
        /// </summary>
        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            // Only status-item notifications reach derived classes. Every other notification kind
            // is dropped here.
            StatusItemChangedEventArgs statusArgs = e as StatusItemChangedEventArgs;
            if (statusArgs != null)
            {
                OnStatusItemChanged(statusArgs);
            }
        }
        #endregion
    }
}
