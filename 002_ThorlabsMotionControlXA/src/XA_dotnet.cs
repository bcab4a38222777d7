using System;
using System.Linq.Expressions;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;
using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
using Structs = Thorlabs.MotionControl.XA.Private.Structs;
using ValueType = Thorlabs.MotionControl.XA.Private.ValueType;
using TriggerParamsForDcBrushlessStruct = Thorlabs.MotionControl.XA.Private.Structs.TriggerParamsForDcBrushless;
using TriggerParamsForStepperStruct = Thorlabs.MotionControl.XA.Private.Structs.TriggerParamsForStepper;
using VelocityParamsStruct = Thorlabs.MotionControl.XA.Private.Structs.VelocityParams;
using KpcIoSettingsParamsStruct = Thorlabs.MotionControl.XA.Private.Piezo.Structs.KpcIoSettingsParams;
using KpcIoTriggerParamsStruct = Thorlabs.MotionControl.XA.Private.Piezo.Structs.KpcIoTriggerParams;
using KpcMmiParamsStruct = Thorlabs.MotionControl.XA.Private.Piezo.Structs.KpcMmiParams;
using MaxOutputVoltageParamsStruct = Thorlabs.MotionControl.XA.Private.Piezo.Structs.MaxOutputVoltageParams;
using OutputVoltageControlSourceParamsStruct = Thorlabs.MotionControl.XA.Private.Piezo.Structs.OutputVoltageControlSourceParams;
using OutputWaveformLookupTableSampleStruct = Thorlabs.MotionControl.XA.Private.Piezo.Structs.OutputWaveformLookupTableSample;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// This class is used to specify for trigger mode for a Dc Brushless Actuator.
    /// </summary>
    public class TriggerParamsForDcBrushless : ITransferNative<TriggerParamsForDcBrushlessStruct>, IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "Trigger Parameters For DC Brushless";

        #endregion

        /// <summary>
        /// The trigger mode.
        /// </summary>
        public TriggerModesForDcBrushless Modes { get; set; }

        #region ITransferNative Functions

        void ITransferNative<TriggerParamsForDcBrushlessStruct>.PopulateFromStruct(ref TriggerParamsForDcBrushlessStruct parameters)
        {
            // Convert.ToInt32 widens the native byte before the enum cast. A byte that matches no
            // TriggerModesForDcBrushless member is still stored, unchecked, as that number.
            Modes = (TriggerModesForDcBrushless)Convert.ToInt32(parameters.Modes);
        }

        void ITransferNative<TriggerParamsForDcBrushlessStruct>.PopulateStruct(ref TriggerParamsForDcBrushlessStruct parameters)
        {
            // Convert.ToByte throws OverflowException if Modes holds a value outside 0 to 255, so
            // the native struct never receives a truncated mode.
            parameters.Modes = Convert.ToByte(Modes);
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion
    }

    /// <summary>
    /// This class is used to specify the trigger mode for a Stepper Actuator.
    /// </summary>
    public class TriggerParamsForStepper : ITransferNative<TriggerParamsForStepperStruct>, IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "Trigger Parameters For Stepper";

        #endregion
        /// <summary>
        /// The trigger mode.
        /// </summary>
        public TriggerModesForStepper Modes { get; set; }

        #region ITransferNative Functions

        void ITransferNative<TriggerParamsForStepperStruct>.PopulateFromStruct(ref TriggerParamsForStepperStruct parameters)
        {
            // Same widening as the DC brushless variant: an unknown byte becomes an undefined
            // TriggerModesForStepper value rather than an error.
            Modes = (TriggerModesForStepper)Convert.ToInt32(parameters.Modes);
        }

        void ITransferNative<TriggerParamsForStepperStruct>.PopulateStruct(ref TriggerParamsForStepperStruct parameters)
        {
            // The native field is a single byte. A mode above 255 throws OverflowException here
            // instead of wrapping.
            parameters.Modes = Convert.ToByte(Modes);
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion
    }

    /// <summary>
    /// It wraps up the returns from the functions that convert to and from systems units.
    /// </summary>
    public class UnitConversionResult
    {
        /// <summary>
        /// Initialises a new instance of the UnitConversionResult class.
        /// </summary>
        public UnitConversionResult(double value, Unit unitType)
        {
            Value = value;

            UnitType = unitType;
        }

        /// <summary>
        /// The device value converted.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// The unit type of the converted value.
        /// </summary>
        public Unit UnitType { get; }
    }

    /// <summary>
    /// This class is used to hold the universal status parameters.
    /// </summary>
    public class UniversalStatus : IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "Universal Status";

        #endregion

        internal UniversalStatus()
        {
        }

        /// <summary>
        /// Copies all four fields every time, so the object always reflects one native snapshot.
        /// Nothing is merged with earlier values.
        /// </summary>
        internal void PopulateFromStruct(ref Structs.UniversalStatus parameters)
        {
            MotorCurrent = parameters.MotorCurrent;
            Position = parameters.Position;
            // The raw status word is cast to the flags enum with no masking, so bits that have no
            // named member are kept as they are.
            StatusBits = (UniversalStatusBits)parameters.StatusBits;
            Velocity = parameters.Velocity;
        }

        /// <summary>
        /// Position feedback data (16.16 format) 
        /// </summary>
        public Int32 Position { get; private set; }

        /// <summary>
        /// Velocity feedback data (16.16 format) 
        /// </summary>
        public Int16 Velocity { get; private set; }

        /// <summary>
        /// The motor current (readback ADC.) 
        /// </summary>
        public Int16 MotorCurrent { get; private set; }

        /// <summary>
        /// Contains the status bits.
        /// Bits 0 - 31: Applicable to Stepper Actuators. 
        /// Bits 32 - 47: Applicable to DC Servo Actuators.
        /// Bits 48 - 63: To be defined for future use. 
        /// </summary>
        public UniversalStatusBits StatusBits { get; private set; }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }
    }

    /// <summary>
    /// This class is used to specify for velocity settings for a Dc Brushless Actuator.
    /// </summary>
    public class VelocityParams : ITransferNative<VelocityParamsStruct>, IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "Velocity Parameters";

        #endregion

        #region ITransferNative Functions

        /// <summary>
        /// The native unsigned values widen into Int64 without loss, so reading from the device
        /// never overflows.
        /// </summary>
        void ITransferNative<VelocityParamsStruct>.PopulateFromStruct(ref VelocityParamsStruct parameters)
        {
            Acceleration = parameters.Acceleration;
            MaxVelocity = parameters.MaxVelocity;
            MinVelocity = parameters.MinVelocity;
        }

        void ITransferNative<VelocityParamsStruct>.PopulateStruct(ref VelocityParamsStruct parameters)
        {
            // Convert.ToUInt32 throws OverflowException for negative values or values above
            // UInt32.MaxValue. A struct is only filled when all three properties fit that range.
            parameters.Acceleration = Convert.ToUInt32(Acceleration);
            // Conversion runs in order, so if MaxVelocity overflows, Acceleration has already been
            // written into the struct.
            parameters.MaxVelocity = Convert.ToUInt32(MaxVelocity);
            parameters.MinVelocity = Convert.ToUInt32(MinVelocity);
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion

        /// <summary>
        /// The minimum velocity parameter.
        /// </summary>
        public Int64 MinVelocity { get; set; }

        /// <summary>
        /// The acceleration parameter.
        /// </summary>
        public Int64 Acceleration { get; set; }

        /// <summary>
        /// The maximum velocity parameter.
        /// </summary>
        public Int64 MaxVelocity { get; set; }
    }

    /// <summary>
    /// A class wrapping boolean settings for the specific type of device.
    /// </summary>
    public abstract class BooleanSetting : Setting
    {
        internal IInternalSettings _iInternalSettings;

        /// <summary>
        /// The base constructor runs first and reads Name, DisplayName and IsValueSet from the same
        /// native setting.
        /// </summary>
        internal BooleanSetting(ref Structs.Setting nativeSetting, IInternalSettings iInternalSettings) : base(ref nativeSetting)
        {
            InternalValue = nativeSetting.CurrentValue.BoolValue;

            _iInternalSettings = iInternalSettings;

            ValueType valueType = (ValueType)nativeSetting.ValueType;

            // A native setting whose type is not Bool is rejected, so a BooleanSetting never wraps
            // a value of another type.
            if (valueType != ValueType.Bool)
            {
                throw new InvalidOperationException($"Cannot create boolean setting from type {valueType}.");
            }
        }

        /// <summary>
        /// The current or last known value of the setting.
        /// </summary>
        protected bool InternalValue;

        /// <summary>
        /// Used when multi-threading.
        /// </summary>
        protected object ValueLock = new object();

        /// <summary>
        /// Takes ValueLock so a refresh cannot interleave with a setter's native call on this same
        /// setting.
        /// </summary>
        internal override void RefreshValue()
        {
            lock (ValueLock)
            {
                // The native read replaces the cached value. Apart from construction, only this
                // and a successful editable set change InternalValue.
                InternalValue = _iInternalSettings.GetBoolSettingValue(this);
            }
        }
    }

    /// <summary>
    /// A class providing an interface to an editable boolean setting.
    /// </summary>
    public class EditableBooleanSetting : BooleanSetting
    {
        internal EditableBooleanSetting(ref Structs.Setting nativeSetting, IInternalSettings iInternalSettings) : base(ref nativeSetting, iInternalSettings)
        {
        }

        /// <summary>
        /// Gets and sets the value.
        /// </summary>
        /// <exception cref="DeviceExceptions.DeviceException">
        /// Thrown when the DLL is not able to set the value for the setting.
        /// </exception>
        /// <seealso cref="SettingsCollection.Refresh"/>
        /// <seealso cref="IIdentifiableSetting.RefreshValue"/>
        public bool Value
        {
            get { return InternalValue; }
            set
            {
                // Assigning the value already cached skips the native call entirely. The
                // comparison is made against the last known value, not a fresh read.
                if (value != InternalValue)
                {
                    lock (ValueLock)
                    {
                        // The native side is written first. InternalValue is then updated, so the
                        // getter returns the new value straight after a set.
                        _iInternalSettings.SetBoolSettingValue(this, value);
                        InternalValue = value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A class providing an interface to an editable integer setting.
    /// </summary>
    public class EditableIntegerSetting : IntegerSetting
    {
        internal EditableIntegerSetting(ref Structs.Setting nativeSetting, IInternalSettings iInternalSettings) : base(ref nativeSetting, iInternalSettings)
        {
        }

        /// <summary>
        /// Gets and sets the value.
        /// </summary>
        /// <exception cref="DeviceExceptions.DeviceException">
        /// Thrown when the DLL is not able to set the value for the setting.
        /// </exception>
        /// <seealso cref="SettingsCollection.Refresh"/>
        /// <seealso cref="IIdentifiableSetting.RefreshValue"/>
        public long Value
        {
            get { return InternalValue; }
            set
            {
                // Unchanged values make no native call. The comparison uses the cached Int64.
                if (value != InternalValue)
                {
                    lock (ValueLock)
                    {
                        // The new value goes to the device through the internal settings
                        // interface. The cached value is updated once the native call succeeds.
                        _iInternalSettings.SetIntSettingValue(this, value);
                        InternalValue = value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A class providing an interface to an editable string setting.
    /// </summary>
    public class EditableStringSetting : StringSetting
    {
        internal EditableStringSetting(ref Structs.Setting nativeSetting, StringUtilities stringUtilities, IInternalSettings iInternalSettings) : base(ref nativeSetting, stringUtilities, iInternalSettings)
        {
        }

        /// <summary>
        /// Gets and sets the value.
        /// </summary>
        /// <exception cref="DeviceExceptions.DeviceException">
        /// Thrown when the DLL is not able to set the value for the setting.
        /// </exception>
        /// <seealso cref="SettingsCollection.Refresh"/>
        /// <seealso cref="IIdentifiableSetting.RefreshValue"/>
        public string Value
        {
            get { return InternalValue; }
            set
            {
                // String inequality here is by value. Setting null when the cache is non-null
                // still counts as a change and reaches the native call.
                if (value != InternalValue)
                {
                    lock (ValueLock)
                    {
                        // The device is written first, then the cached string is updated so the
                        // getter returns the new string.
                        _iInternalSettings.SetStringSettingValue(this, value);
                        InternalValue = value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A class wrapping integer settings for the specific type of device.
    /// </summary>
    public abstract class IntegerSetting : Setting
    {
        internal IInternalSettings _iInternalSettings;

        /// <summary>
        /// Builds the integer view of a native setting, including its bounds and unit metadata.
        /// </summary>
        internal IntegerSetting(ref Structs.Setting nativeSetting, IInternalSettings iInternalSettings)
            : base(ref nativeSetting)
        {
            _iInternalSettings = iInternalSettings;

            ValueType valueType = (ValueType)nativeSetting.ValueType;

            // The type is checked before any Int64 field of the value unions is read, so those
            // fields are only interpreted when the setting really is Int64.
            if (valueType != ValueType.Int64)
            {
                throw new InvalidOperationException($"Cannot create integer setting from type {valueType}.");
            }

            InternalValue = nativeSetting.CurrentValue.Int64Value;

            // MinimumValue and MaximumValue are copied even when HasMinimum or HasMaximum is
            // false. Callers must check the flags before treating them as limits.
            MinimumValue = nativeSetting.MinimumValue.Int64Value;

            MaximumValue = nativeSetting.MaximumValue.Int64Value;

            // Native flags arrive as bytes and are turned into bool here.
            ByteUtilities byteUtilities = new ByteUtilities();

            HasMinimum = byteUtilities.ByteToBoolean(nativeSetting.HasMinimum);

            HasMaximum = byteUtilities.ByteToBoolean(nativeSetting.HasMaximum);

            // ScaleType and Unit are plain casts, so undefined native codes survive as unnamed
            // enum values.
            ScaleType = (ScaleType)Convert.ToInt32(nativeSetting.ScaleType);

            Unit = (Unit)Convert.ToInt32(nativeSetting.UnitType);

            HasDiscreteValue = byteUtilities.ByteToBoolean(nativeSetting.HasDiscreteValues);
        }

        /// <summary>
        /// The current or last known value of the setting.
        /// </summary>
        protected Int64 InternalValue;

        /// <summary>
        /// Used when multi-threading.
        /// </summary>
        protected readonly object ValueLock = new object();

        /// <summary>
        /// The minimum value this setting can take.
        /// </summary>
        public Int64 MinimumValue { get; }

        /// <summary>
        /// The maximum value this setting can take.
        /// </summary>
        public Int64 MaximumValue { get; }

        /// <summary>
        /// Whether or not this setting is constrained by a minimum.
        /// </summary>
        public bool HasMinimum { get; }

        /// <summary>
        /// Whether or not this setting is constrained by a maximum.
        /// </summary>
        public bool HasMaximum { get; }

        /// <summary>
        /// Whether or not this setting is constrained by discrete values.
        /// </summary>
        public bool HasDiscreteValue { get; }

        /// <summary>
        /// The scale type, if any, of this setting.
        /// </summary>
        public ScaleType ScaleType { get; }

        /// <summary>
        /// The unit of measurement associated with this setting.
        /// </summary>
        public Unit Unit { get; }

        /// <summary>
        /// Replaces the cached integer under ValueLock, the same lock the editable setter uses.
        /// </summary>
        internal override void RefreshValue()
        {
            lock (ValueLock)
            {
                InternalValue = _iInternalSettings.GetIntSettingValue(this);
            }
        }
    }

    /// <summary>
    /// A class providing an interface to a read-only boolean setting.
    /// </summary>
    public class ReadOnlyBooleanSetting : BooleanSetting
    {
        internal ReadOnlyBooleanSetting(ref Structs.Setting nativeSetting, IInternalSettings iInternalSettings) : base(ref nativeSetting, iInternalSettings)
        {
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <seealso cref="SettingsCollection.Refresh"/>
        /// <seealso cref="IIdentifiableSetting.RefreshValue"/>
        public bool Value
        {
            get { return InternalValue; }
        }
    }

    /// <summary>
    /// A class providing an interface to a read-only integer setting.
    /// </summary>
    public class ReadOnlyIntegerSetting : IntegerSetting
    {
        internal ReadOnlyIntegerSetting(ref Structs.Setting nativeSetting, IInternalSettings iInternalSettings) : base(ref nativeSetting, iInternalSettings)
        {
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <seealso cref="SettingsCollection.Refresh"/>
        /// <seealso cref="IIdentifiableSetting.RefreshValue"/>
        public long Value
        {
            get { return InternalValue; }
        }
    }

    /// <summary>
    /// A class providing an interface to a read-only string setting.
    /// </summary>
    public class ReadOnlyStringSetting : StringSetting
    {
        internal ReadOnlyStringSetting(ref Structs.Setting nativeSetting, StringUtilities stringUtilities, IInternalSettings iInternalSettings) : base(ref nativeSetting, stringUtilities, iInternalSettings)
        {
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <seealso cref="SettingsCollection.Refresh"/>
        /// <seealso cref="IIdentifiableSetting.RefreshValue"/>
        public string Value
        {
            get { return InternalValue; }
        }
    }

    /// <summary>
    /// A base class wrapping settings for the specific type of device.
    /// </summary>
    public abstract class Setting : IIdentifiableSetting
    {
        /// <summary>
        /// Common construction for every setting: name, display name and the value-set flag are
        /// decoded from the native C strings and bytes once and never change afterwards.
        /// </summary>
        internal Setting(ref Structs.Setting nativeSetting)
        {
            _stringUtilities = new StringUtilities();

            Name = _stringUtilities.GetFromCString(nativeSetting.Name);

            DisplayName = _stringUtilities.GetFromCString(nativeSetting.DisplayName);

            // IsValueSet is fixed at construction, and RefreshValue does not update it.
            IsValueSet = new ByteUtilities().ByteToBoolean(nativeSetting.IsValueSet);
        }

        private StringUtilities _stringUtilities;

        /// <summary>
        /// The identifiable name of this setting.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Display name of the setting, which may be presented to users.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Value set status. This flag indicates whether the value for a setting has been set.
        /// Examples: default trigger settings are disabled, but may have a value unless cleared; TSG is usually disabled and has no value set until a non-zero value is provided.
        /// </summary>
        public bool IsValueSet { get; private set; }

        /// <summary>
        /// The default is a no-op. Typed subclasses override it to re-read their value from the
        /// device.
        /// </summary>
        internal virtual void RefreshValue()
        {
        }
    }

    /// <summary>
    /// Data used to configure settings.
    /// </summary>
    public static class SettingConfiguration
    {
        /// <summary>
        /// The character used to create paths from arrays of names.
        /// </summary>
        public static char DisplayNamePathSeparator
        {
            get
            {
                // The separator is fetched from the native library once on first use and cached in
                // a nullable char. Later calls never cross into native code.
                if (_displayNamePathSeparator == null)
                {
                    _displayNamePathSeparator = _iGetPathDisplayNameSeparator.TLMC_GetSettingDisplayNamePathSeparator();
                }

                // By this point the cache is non-null, so .Value cannot throw.
                return _displayNamePathSeparator.Value;
            }
        }

        static char? _displayNamePathSeparator;

        /// <summary>
        /// Created when the static class is initialised. Every caller of DisplayNamePathSeparator
        /// shares this one native binding.
        /// </summary>
        static INativeGetSettingDisplayNamePathSeparator _iGetPathDisplayNameSeparator = new NativeFunctions();
    }

    /// <summary>
    /// A class wrapping string settings for the specific type of device.
    /// </summary>
    public abstract class StringSetting : Setting
    {
        internal IInternalSettings _iInternalSettings;

        /// <summary>
        /// Unlike the base constructor, the current value is decoded with the StringUtilities
        /// instance passed in by the caller.
        /// </summary>
        internal StringSetting(ref Structs.Setting nativeSetting, StringUtilities stringUtilities, IInternalSettings iInternalSettings)
            : base(ref nativeSetting)
        {
            _iInternalSettings = iInternalSettings;

            ValueType valueType = (ValueType)nativeSetting.ValueType;

            // Strings are only read from the value bytes after the type has been confirmed as
            // String.
            if (valueType != ValueType.String)
            {
                throw new InvalidOperationException($"Cannot create string setting from type {valueType}.");
            }

            // ValueBytes is read as a C string, so decoding stops at the first terminator.
            InternalValue = stringUtilities.GetFromCString(nativeSetting.CurrentValue.ValueBytes);
        }

        /// <summary>
        /// The current or last known value of the setting.
        /// </summary>
        protected string InternalValue;

        /// <summary>
        /// Used when multi-threading.
        /// </summary>
        protected object ValueLock = new object();

        /// <summary>
        /// Swaps in the device string under ValueLock, matching the editable setter's lock.
        /// </summary>
        internal override void RefreshValue()
        {
            lock (ValueLock)
            {
                InternalValue = _iInternalSettings.GetStringSettingValue(this);
            }
        }
    }
}

namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// This class is used to specify the parameters for KPC I/O device.
    /// </summary>
    public class KpcIoSettingsParams : ITransferNative<KpcIoSettingsParamsStruct>, IUserFriendlyName
    {
        #region ITransferNative Functions

        void ITransferNative<KpcIoSettingsParamsStruct>.PopulateFromStruct(ref KpcIoSettingsParamsStruct parameters)
        {

            VoltageLimit = parameters.VoltageLimit;
            // The enum fields are stored through Convert.ToInt32 and a cast, without checking that
            // the value is a defined member.
            AnalogInputSource = (KpcAnalogInputSource)Convert.ToInt32(parameters.AnalogInputSource);
            FilterCutOffFrequency = parameters.FilterCutOffFrequency;
            VoltageRange = (KpcVoltageRange)Convert.ToInt32(parameters.VoltageRange);
            ForceSense = parameters.ForceSense;
            StrainGaugeOption = (KpcStrainGaugeOption)Convert.ToInt32(parameters.StrainGaugeOption);
        }

        void ITransferNative<KpcIoSettingsParamsStruct>.PopulateStruct(ref KpcIoSettingsParamsStruct parameters)
        {
            // Every field becomes UInt16. A negative value or one above 65535 throws
            // OverflowException, which leaves the struct partly filled up to that field.
            parameters.VoltageLimit = Convert.ToUInt16(VoltageLimit);
            parameters.AnalogInputSource = Convert.ToUInt16(AnalogInputSource);
            parameters.FilterCutOffFrequency = Convert.ToUInt16(FilterCutOffFrequency);
            parameters.VoltageRange = Convert.ToUInt16(VoltageRange);
            parameters.ForceSense = Convert.ToUInt16(ForceSense);
            parameters.StrainGaugeOption = Convert.ToUInt16(StrainGaugeOption);
        }

        /// <summary>
        /// The user-friendly name of these parameters.
        /// </summary>
        public string UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion

        #region User-friendly Properties

        private readonly string _friendlyName = "KPC I/O Settings Parameters";

        #endregion

        /// <summary>
        /// The piezo output voltage limit. 
        /// </summary>
        public int VoltageLimit { get; set; }

        /// <summary>
        /// The analog input source.
        /// </summary>
        public KpcAnalogInputSource AnalogInputSource { get; set; }

        /// <summary>
        /// The filter cut off frequency.
        /// </summary>
        public int FilterCutOffFrequency { get; set; }

        /// <summary>
        /// The voltage range.
        /// </summary>
        public KpcVoltageRange VoltageRange { get; set; }

        /// <summary>
        /// The force sense. 
        /// </summary>
        public int ForceSense { get; set; }

        /// <summary>
        /// The strain gauge option.
        /// </summary>
        public KpcStrainGaugeOption StrainGaugeOption { get; set; }
    }

    /// <summary>
    /// This class is used to specify the parameters for KPC I/O triggering.
    /// </summary>
    public class KpcIoTriggerParams : ITransferNative<KpcIoTriggerParamsStruct>, IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "KPC I/O Trigger Parameters";

        #endregion

        /// <summary>
        /// The monitor output software value 
        /// </summary>
        public int MonitorOutputSoftwareValue { get; set; }

        /// <summary>
        /// The monitor whose input will be sent to the monitor output
        /// from the <see cref="KpcMonitorOutputMode"/> enum 
        /// </summary>
        public KpcMonitorOutputMode MonitorOutputMode { get; set; }

        /// <summary>
        /// Low pass cut-off frequency to be applied to the monitored parameter
        /// before sending to the monitor output, in Hz. 
        /// </summary>
        public int MonitorFilterCutOffFrequency { get; set; }

        /// <summary>
        /// The smoothing buffer
        /// </summary>
        public int SmoothingSamples { get; set; }

        /// <summary>
        /// The strain gauge lower limit
        /// </summary>
        public int StrainGaugeLowerLimit { get; set; }

        /// <summary>
        /// The strain gauge upper limit
        /// </summary>
        public int StrainGaugeUpperLimit { get; set; }

        /// <summary>
        /// The mode for trigger port 1
        /// </summary>
        public KpcIoTriggerMode Trigger1Mode { get; set; }

        /// <summary>
        /// The polarity of trigger port 1
        /// </summary>
        public KcubeIoTriggerPolarity Trigger1Polarity { get; set; }

        /// <summary>
        /// The mode for trigger port 2
        /// </summary>
        public KpcIoTriggerMode Trigger2Mode { get; set; }

        /// <summary>
        /// The polarity of trigger port 2
        /// </summary>
        public KcubeIoTriggerPolarity Trigger2Polarity { get; set; }

        #region ITransferNative Functions

        void ITransferNative<KpcIoTriggerParamsStruct>.PopulateFromStruct(ref KpcIoTriggerParamsStruct parameters)
        {
            MonitorOutputSoftwareValue = parameters.MonitorOutputSoftwareValue;
            // The native fields are cast straight to the enums. The read path performs no range
            // check.
            MonitorOutputMode = (KpcMonitorOutputMode)parameters.MonitorOutputMode;
            MonitorFilterCutOffFrequency = parameters.MonitorFilterCutOffFrequency;
            SmoothingSamples = parameters.SmoothingSamples;
            StrainGaugeLowerLimit = parameters.StrainGaugeLowerLimit;
            StrainGaugeUpperLimit = parameters.StrainGaugeUpperLimit;
            Trigger1Mode = (KpcIoTriggerMode)parameters.Trigger1Mode;
            Trigger1Polarity = (KcubeIoTriggerPolarity)parameters.Trigger1Polarity;
            Trigger2Mode = (KpcIoTriggerMode)parameters.Trigger2Mode;
            Trigger2Polarity = (KcubeIoTriggerPolarity)parameters.Trigger2Polarity;
        }

        void ITransferNative<KpcIoTriggerParamsStruct>.PopulateStruct(ref KpcIoTriggerParamsStruct parameters)
        {
            // MonitorOutputSoftwareValue and the other int fields must lie in 0 to 65535, or
            // Convert.ToUInt16 throws.
            parameters.MonitorOutputSoftwareValue = Convert.ToUInt16(MonitorOutputSoftwareValue);
            parameters.MonitorOutputMode = Convert.ToUInt16(MonitorOutputMode);
            parameters.MonitorFilterCutOffFrequency = Convert.ToUInt16(MonitorFilterCutOffFrequency);
            parameters.SmoothingSamples = Convert.ToUInt16(SmoothingSamples);
            // The strain gauge limits are assigned without conversion, so no overflow check
            // applies to them on this path.
            parameters.StrainGaugeLowerLimit = StrainGaugeLowerLimit;
            parameters.StrainGaugeUpperLimit = StrainGaugeUpperLimit;
            parameters.Trigger1Mode = Convert.ToUInt16(Trigger1Mode);
            parameters.Trigger1Polarity = Convert.ToUInt16(Trigger1Polarity);
            parameters.Trigger2Mode = Convert.ToUInt16(Trigger2Mode);
            parameters.Trigger2Polarity = Convert.ToUInt16(Trigger2Polarity);
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion
    }

    /// <summary>
    /// This class is used to specify the mmi parameters for a KPC device.
    /// </summary>
    public class KpcMmiParams : ITransferNative<KpcMmiParamsStruct>, IUserFriendlyName
    {
        #region ITransferNative Functions

        void ITransferNative<KpcMmiParamsStruct>.PopulateFromStruct(ref KpcMmiParamsStruct parameters)
        {
            // Native unsigned fields widen into int without loss when reading.
            DisplayBrightness = Convert.ToInt32(parameters.DisplayBrightness);
            DisplayDimLevel = Convert.ToInt32(parameters.DisplayDimLevel);
            DisplayTimeout = Convert.ToInt32(parameters.DisplayTimeout);
            JoystickDirectionSense = (KpcMmiJoystickDirectionSense)Convert.ToInt32(parameters.JoystickDirectionSense);
            JoystickGear = (KcubeMmiJoystickGear)Convert.ToInt32(parameters.JoystickGear);
            JoystickMode = (KpcMmiJoystickMode)Convert.ToInt32(parameters.JoystickMode);
            JoystickPositionStepSize = Convert.ToInt32(parameters.JoystickPositionStepSize);
            JoystickVoltageStepSize = Convert.ToInt32(parameters.JoystickVoltageStepSize);
            PresetPosition1 = parameters.PresetPosition1;
            PresetPosition2 = parameters.PresetPosition2;
            PresetVoltage1 = parameters.PresetVoltage1;
            PresetVoltage2 = parameters.PresetVoltage2;
        }

        void ITransferNative<KpcMmiParamsStruct>.PopulateStruct(ref KpcMmiParamsStruct parameters)
        {
            // Every display and joystick field is narrowed to UInt16 when written back. For
            // example, a DisplayTimeout of 70000 throws OverflowException instead of becoming
            // 4464.
            parameters.DisplayBrightness = Convert.ToUInt16(DisplayBrightness);
            parameters.DisplayDimLevel = Convert.ToUInt16(DisplayDimLevel);
            parameters.DisplayTimeout = Convert.ToUInt16(DisplayTimeout);
            parameters.JoystickDirectionSense = Convert.ToUInt16(JoystickDirectionSense);
            parameters.JoystickGear = Convert.ToUInt16(JoystickGear);
            parameters.JoystickMode = Convert.ToUInt16(JoystickMode);
            parameters.JoystickPositionStepSize = Convert.ToUInt16(JoystickPositionStepSize);
            parameters.JoystickVoltageStepSize = Convert.ToUInt16(JoystickVoltageStepSize);
            // The presets are int, so a negative PresetPosition1 or PresetVoltage1 throws here
            // rather than being stored as a wrapped value.
            parameters.PresetPosition1 = Convert.ToUInt16(PresetPosition1);
            parameters.PresetPosition2 = Convert.ToUInt16(PresetPosition2);
            parameters.PresetVoltage1 = Convert.ToUInt16(PresetVoltage1);
            parameters.PresetVoltage2 = Convert.ToUInt16(PresetVoltage2);
        }

        /// <summary>
        /// The user-friendly name of these parameters.
        /// </summary>
        public string UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion

        #region User-friendly Properties

        private readonly string _friendlyName = "KPC MMI Parameters";

        #endregion

        /// <summary>
        /// The display brightness
        /// </summary>
        public int DisplayBrightness { get; set; }

        /// <summary>
        /// The display timeout
        /// </summary>
        public int DisplayTimeout { get; set; }

        /// <summary>
        /// The display dim level
        /// </summary>
        public int DisplayDimLevel { get; set; }

        /// <summary>
        /// The joystick direction sense
        /// </summary>
        public KpcMmiJoystickDirectionSense JoystickDirectionSense { get; set; }

        /// <summary>
        /// The joystick gear
        /// </summary>
        public KcubeMmiJoystickGear JoystickGear { get; set; }

        /// <summary>
        /// The joystick mode
        /// </summary>
        public KpcMmiJoystickMode JoystickMode { get; set; }

        /// <summary>
        /// The joystick position step size
        /// </summary>
        public int JoystickPositionStepSize { get; set; }

        /// <summary>
        /// The joystick voltage step size
        /// </summary>
        public int JoystickVoltageStepSize { get; set; }

        /// <summary>
        /// The position preset 1
        /// </summary>
        public int PresetPosition1 { get; set; }

        /// <summary>
        /// The position preset 2
        /// </summary>
        public int PresetPosition2 { get; set; }

        /// <summary>
        /// The voltage preset 1 
        /// </summary>
        public int PresetVoltage1 { get; set; }

        /// <summary>
        /// The voltage preset 2
        /// </summary>
        public int PresetVoltage2 { get; set; }
    }

    /// <summary>
    /// A class representing parameters to control maximum output voltage
    /// </summary>
    public class MaxOutputVoltageParams : ITransferNative<MaxOutputVoltageParamsStruct>, IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "maximum output voltage parameters";

        #endregion

        #region ITransferNative Functions

        void ITransferNative<MaxOutputVoltageParamsStruct>.PopulateFromStruct(ref MaxOutputVoltageParamsStruct parameters)
        {
            // The widened native value always fits in an int on read.
            MaxOutputVoltage = Convert.ToInt32(parameters.MaxOutputVoltage);

            // VoltageLimit has a private setter, so the only way it is set is from the native
            // struct.
            VoltageLimit = (VoltageLimit)parameters.VoltageLimit;
        }

        void ITransferNative<MaxOutputVoltageParamsStruct>.PopulateStruct(ref MaxOutputVoltageParamsStruct parameters)
        {
            parameters.MaxOutputVoltage = Convert.ToUInt16(MaxOutputVoltage);

            // Whatever was last read from the device is written back, converted to UInt16.
            parameters.VoltageLimit = Convert.ToUInt16(VoltageLimit);
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion

        /// <summary>
        /// The maximum output voltage
        /// </summary>
        public int MaxOutputVoltage { get; set; }

        /// <summary>
        /// The voltage limit
        /// </summary>
        public VoltageLimit VoltageLimit { get; private set; }
    }

    /// <summary>
    /// A class representing parameters to determine the source of the output voltage
    /// </summary>
    public class OutputVoltageControlSourceParams : ITransferNative<OutputVoltageControlSourceParamsStruct>, IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "output voltage control source parameters";

        #endregion

        #region ITransferNative Functions

        void ITransferNative<OutputVoltageControlSourceParamsStruct>.PopulateFromStruct(ref OutputVoltageControlSourceParamsStruct parameters)
        {
            // Source is the single native field. The wrapper exposes it as Sources, an enum cast
            // that does not check membership.
            Sources = (OutputVoltageControlSources)Convert.ToInt32(parameters.Source);
        }

        void ITransferNative<OutputVoltageControlSourceParamsStruct>.PopulateStruct(ref OutputVoltageControlSourceParamsStruct parameters)
        {
            // An enum value outside 0 to 65535 throws OverflowException.
            parameters.Source = Convert.ToUInt16(Sources);
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion

        /// <summary>
        /// The source of the output voltage control
        /// </summary>
        public OutputVoltageControlSources Sources { get; set; }
    }

    /// <summary>
    /// A class representing parameters for the lookup table sample.
    /// </summary>
    public class OutputWaveformLookupTableSample : ITransferNative<OutputWaveformLookupTableSampleStruct>, IUserFriendlyName
    {
        #region User-friendly Properties

        private readonly string _friendlyName = "maximum output voltage parameters";

        #endregion

        #region ITransferNative Functions

        void ITransferNative<OutputWaveformLookupTableSampleStruct>.PopulateFromStruct(ref OutputWaveformLookupTableSampleStruct parameters)
        {
            // The unsigned native index always fits in an int.
            Index = Convert.ToInt32(parameters.Index);
            // Voltage is Int16 on both sides, so it is copied both ways without conversion or
            // range check.
            Voltage = parameters.Voltage;
        }

        void ITransferNative<OutputWaveformLookupTableSampleStruct>.PopulateStruct(ref OutputWaveformLookupTableSampleStruct parameters)
        {
            // Index must be in 0 to 65535. For example, -1 throws OverflowException instead of
            // addressing sample 65535.
            parameters.Index = Convert.ToUInt16(Index);
            parameters.Voltage = Voltage;
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }

        #endregion

        /// <summary>
        /// The index of the table
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// The voltage at the specified index
        /// </summary>
        public Int16 Voltage { get; set; }
    }
}
