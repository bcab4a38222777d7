using Common.Events;
using DotNet_Windows_UI.Common;
using System;
using System.Linq;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Stores information about the position status to display in UI.
    /// </summary>
    public class PositionStatusViewModel : GeneralStatusViewModel
    {
        #region Fields
        /// <summary>
        /// Position status name.
        /// </summary>
        private const string PositionStatusName = "Position";

        /// <summary>
        /// Force status name.
        /// </summary>
        private const string ForceStatusName = "Force";

        /// <summary>
        /// From protocol the INT16 maximum value that may be used for a position measurement.
        /// </summary>
        private const short MaxPositionStatusUpdateValue_FromProtocol = 32767;

        /// <summary>
        /// Flag if device has strain gauge.
        /// </summary>
        private readonly bool _hasStrainGauge;

        /// <summary>
        /// The max travel viewmodel to get the software limits from.
        /// </summary>
        private readonly IMaxTravel _maxTravel;

        /// <summary>
        /// The device settings provider to get the strainGauge settings.
        /// </summary>
        private readonly ISettingsProvider _settingsProvider;

        /// <summary>
        /// The unit converter.
        /// </summary>
        private readonly IUnitConverter _unitConverter;

        /// <summary>
        /// Flag that shows the position is valid.
        /// </summary>
        private bool _isPositionValid;

        /// <summary>
        /// The max force value.
        /// </summary>
        private double _maxForce;

        /// <summary>
        /// Indicates the position status will be shown as a force unit.
        /// </summary>
        private bool _showForce;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public PositionStatusViewModel(IDevice device, IEventAggregator eventAggregator)
            : base(device, eventAggregator, StatusItemId.Position)
        {
            // Each capability is optional apart from the unit converter, which OnStatusChanged
            // uses for position display whenever the device is ready and the position is valid.
            _maxTravel = device as IMaxTravel;
            _settingsProvider = device as ISettingsProvider;
            _unitConverter = device as IUnitConverter;
            // The strain gauge is assumed present exactly when the device implements
            // IKpcIoSettingsParams. Without it, RefreshForce does nothing and force is never
            // shown.
            _hasStrainGauge = device is IKpcIoSettingsParams;

            // override the IsPrimary flag with the closed-loop flag, because interally it was set when the 
            // monitor was first created, but in fact, Control Center fires another IsPrimary notification
            StatusItem closedLoopItem = DeviceHelper.GetStatusItems(device).FirstOrDefault(item => item.Id == StatusItemId.ClosedLoopPositionControl);
            if (closedLoopItem != null)
            {
                // Position is primary when the closed-loop flag is true, the opposite of the output
                // voltage monitor.
                IsPrimary = closedLoopItem.GetBoolean();
            }

            // The order matters. The name is set first, RefreshForce(true) then forces a first
            // status computation, and RefreshIsPositionValid may recompute it again. Until
            // validity turns true, _isPositionValid is false and the value stays cleared.
            RefreshStatusName();
            RefreshForce(true);
            RefreshIsPositionValid();
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets or set if position is valid.
        /// </summary>
        public bool IsPositionValid
        {
            get
            {
                return _isPositionValid;
            }
            set
            {
                // The status is recomputed only on a real change. Turning validity off clears the
                // displayed value through OnStatusChanged.
                if (SetProperty(ref _isPositionValid, value))
                {
                    // making the position valid will update the status.
                    OnStatusChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets to show position as force, or display voltage status.
        /// </summary>
        public bool ShowForce
        {
            get
            {
                return _showForce;
            }
            set
            {
                // Only the name changes here. Unit and value are recomputed by the OnStatusChanged
                // that RefreshForce triggers when the mode flips.
                if (SetProperty(ref _showForce, value))
                {
                    // when the flag is changed, the "position"/"force" status name needs to be updated.
                    RefreshStatusName();
                }
            }
        }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// Device ready status changed.
        /// </summary>
        protected override void DeviceReadyStatusChanged(EventArguments.DeviceReadyStatusChangedEventArgs args)
        {
            // Ready-state events for other devices are ignored by comparing against the converter,
            // which is this device.
            if (args.Device != _unitConverter)
            {
                return;
            }

            OnStatusChanged();
        }

        /// <summary>
        /// Handler for notifications.
        /// </summary>
        protected override void HandleNotification(NotificationRaisedEventArgs e)
        {
            // The base handling runs first, before the strain-gauge and piezo status refreshes below.
            base.HandleNotification(e);

            // when a strain gauge notification comes-in, the position status should update
            // to reflect the new mode, and the new max force value.
            if (e.NotificationId == NotificationId.PiezoKpcIoSettingsChanged)
            {
                // Passing false means the status is recomputed only when the display mode or max
                // force actually changed.
                RefreshForce(false);
            }
            else if (e.NotificationId == NotificationId.PiezoStatusChanged)
            {
                // Position is valid when there is no max travel feature or the max travel is above
                // 0. It is rechecked on each piezo status update because max travel can become known
                // after construction.
                RefreshIsPositionValid();
            }
        }

        /// <summary>
        /// Status change.
        /// </summary>
        protected override void OnStatusChanged()
        {
            // Both readiness and position validity are required. Failing either blanks the value.
            if (!IsDeviceRady || !IsPositionValid)
            {
                ClearStatusValue();
                return;
            }

            // position status is received from protocol as Int16 type, so just cast to int to use for position calculation.
            int statusValue = (int)_iStatusItems.GetStatusItem(_statusItemId).GetInteger();
            
            // The force is a linear scale of the signed raw reading against 32767. For example,
            // raw 16384 with a max force of 10 mN gives 16384 / 32767 × 10 ≈ 5.0002 mN, and a
            // negative raw value gives a negative force.
            if (ShowForce)
            {
                StatusUnit = DisplayUnitsHelper.GetScaleUnitString(ScaleType.Force, Unit.Newtons);
                StatusValue = ((statusValue / (double)MaxPositionStatusUpdateValue_FromProtocol) * _maxForce).ToString(string.Format("F{0}", DoubleValueRounder.DecimalPlaces(ScaleType.Force)));
                return;
            }

            // A null conversion result leaves the previous value and unit on screen.
            UnitConversionResult result = _unitConverter.FromDeviceUnitToPhysical(ScaleType.Distance, statusValue);
            if (result == null)
            {
                return;
            }

            // The unit comes from the conversion result, so it follows whatever unit the converter
            // returns.
            StatusUnit = DisplayUnitsHelper.GetScaleUnitString(ScaleType.Distance, result.UnitType);
            StatusValue = result.Value.ToString(string.Format("F{0}", DoubleValueRounder.DecimalPlaces(ScaleType.Distance)));
        }

        /// <summary>
        /// Status item changed.
        /// </summary>
        protected override void OnStatusItemChanged(StatusItemChangedEventArgs args)
        {
            // This reacts only to closed-loop changes, and unlike the voltage monitor the flag is
            // not inverted.
            foreach (StatusItemId statusItem in args.StatusItemIds.Where(s => s == StatusItemId.ClosedLoopPositionControl))
            {
                IsPrimary = _iStatusItems.GetStatusItem(statusItem).GetBoolean();
            }
        }

        /// <summary>
        /// Refreshed force strain gauge settings.
        /// </summary>
        /// <param name="forceStatusRefresh">True to always refresh the status.</param>
        private void RefreshForce(bool forceStatusRefresh)
        {
            // Without a strain gauge, ShowForce keeps its initial false and the name stays
            // "Position".
            if (!_hasStrainGauge)
            {
                return;
            }

            // Either setting may be missing or of another type. Both must be present for force
            // display to be considered.
            EditableIntegerSetting strainDisplayMode = _settingsProvider?.Settings.GetSetting("strainGauge.displayMode", TimeSpan.Zero) as EditableIntegerSetting;
            EditableIntegerSetting strainForceCalibration = _settingsProvider?.Settings.GetSetting("strainGauge.forceCalibration", TimeSpan.Zero) as EditableIntegerSetting;
            
            // The previous values are captured so the status is recomputed only when the mode or
            // max force changed, unless forceStatusRefresh is set.
            bool lastShowForce = _showForce;
            double lastMaxForce = _maxForce;
            
            // strain gauge settings may be null, for example, through TCP connection
            if (strainDisplayMode == null || strainForceCalibration == null)
            {
                // When settings are missing only the mode falls back to position, and _maxForce
                // keeps its last value.
                ShowForce = false;
            }
            else
            {
                // A display mode of 1 selects force, and any other value shows position.
                ShowForce = (int)strainDisplayMode.Value == 1;
                UnitConversionResult result = _unitConverter.FromDeviceUnitToPhysical(ScaleType.Force, strainForceCalibration.Value);
                // A failed conversion gives a max force of 0, so every force reading then shows 0.
                _maxForce = (result != null) ? result.Value : 0;
            }
            
            // The comparison uses exact double equality, so any change in the converted max force
            // triggers a refresh.
            if(!(forceStatusRefresh || 
                 _showForce != lastShowForce ||
                 _maxForce != lastMaxForce))
            {
                return;
            }

            // when the flag is changed, we need to refresh the status.
            OnStatusChanged();
        }

        /// <summary>
        /// Refreshed a flag that shows the position is valid.
        /// </summary>
        private void RefreshIsPositionValid()
        {
            // maxDistance is 0 when there is no z825b attached to the MPZ601
            // this must be the status report before maxDistance is obtained.
            IsPositionValid = _maxTravel == null ||
                              _maxTravel.GetMaxTravel(TimeSpan.Zero) > 0;
        }

        /// <summary>
        /// Refreshes the status name.
        /// </summary>
        private void RefreshStatusName()
        {
            // when the position is not displayed as a pure number, then we need to formalize the "force" name.
            StatusName = ShowForce ? ForceStatusName : PositionStatusName;
        }
        #endregion Public Methods
    }
}
