/*
 * Offers a Stop button with a selectable stop mode. Every value of the StopMode enum is listed for
 * the picker, with Immediate as the default. The command passes the selected mode to the device's
 * Stop call.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.Common;

    public class StopViewModel : BindableBase
    {
        #region Fields

        private readonly IStop _iStop;

        private StopMode _selectedStopMode = StopMode.Immediate;

        #endregion

        #region Constructors and Destructors

        public StopViewModel(IStop iStop)
        {
            _iStop = iStop;
            if (_iStop == null)
            {
                throw new ArgumentNullException("_iStop cannot be null.");
            }

            // Lists every StopMode value in declaration order, so the picker follows the enum with
            // no hard-coded list.
            var stopModes = Enum.GetValues(typeof(StopMode)).Cast<StopMode>();
            AvailableStopModes = new ObservableCollection<StopMode>(stopModes);

            UpdateControls();
        }

        #endregion

        #region Public Properties

        public ICommand StopCommand
        {
            get
            {
                // Each read builds a new command instance; UpdateControls raises StopCommand so
                // bindings fetch a fresh one after the mode changes.
                return new DelegateCommand(Stop, CanStop);
            }
        }

        public ObservableCollection<StopMode> AvailableStopModes { get; private set; }

        public StopMode SelectedStopMode
        {
            get
            {
                return _selectedStopMode;
            }

            set
            {
                SetProperty(ref _selectedStopMode, value);
                UpdateControls();
            }
        }

        #endregion

        #region Methods

        private bool CanStop()
        {
            return true;
        }

        private void UpdateControls()
        {
            RaisePropertyChanged("StopCommand");
        }

        private void Stop()
        {
            if (!CanStop())
            {
                return;
            }

            // The mode is read when the command runs, so whatever is selected at the moment of the
            // click is used.
            _iStop.Stop(_selectedStopMode, TimeSpan.Zero);
        }
        #endregion
    }
}
