/*
 * Wraps a device's identify feature in a command for a button. The command can always run, and
 * each execution calls Identify once.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons
{
    using System;
    using System.Windows.Input;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.Common;

    public class IdentifyViewModel : BindableBase
    {
        #region Fields

        private readonly IIdentify _idenfity;

        #endregion

        #region Constructors and Destructors

        public IdentifyViewModel(IIdentify idenfity)
        {
            _idenfity = idenfity;
            if (_idenfity == null)
            {
                throw new ArgumentNullException("_idenfity cannot be null.");
            }

            // CanIdentifyDevice always returns true, so this view model never disables the button.
            IdentifyCommand = new DelegateCommand(IdentifyDevice, CanIdentifyDevice);
        }
        #endregion

        #region Public Properties

        public ICommand IdentifyCommand { get; private set; }
        #endregion

        #region Methods

        private bool CanIdentifyDevice()
        {
            return true;
        }

        private void IdentifyDevice()
        {
            if (!CanIdentifyDevice())
            {
                return;
            }

            _idenfity.Identify();
        }
        #endregion
    }
}
