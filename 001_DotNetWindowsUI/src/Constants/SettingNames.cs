/*
 * Setting keys as dotted strings grouped by feature prefix: jog, joystick, move, outputVoltage,
 * strainGauge and travelRange. Because they are const, their values are compiled into every
 * caller, so changing one means rebuilding the assemblies that use it.
 */
namespace DotNet_Windows_UI.Constants
{
    internal class SettingNames
    {
        public const string JogAcceleration = "jog.acceleration";
        public const string JogMaxVelocity = "jog.maxVelocity";
        public const string JogMode = "jog.mode";
        public const string JogStepSize = "jog.stepSize";
        public const string JogStopMode = "jog.stopMode";
        /// <summary>
        /// The joystick group holds two preset positions and two preset voltages, each pair with
        /// its own step size key.
        /// </summary>
        public const string JoystickPresetPosition1 = "joystick.presetPosition1";
        public const string JoystickPresetPosition2 = "joystick.presetPosition2";
        public const string JoystickPositionStepSize = "joystick.positionStepSize";
        public const string JoystickVoltageStepSize = "joystick.voltageStepSize";
        public const string JoystickPresetVoltage1 = "joystick.presetVoltage1";
        public const string JoystickPresetVoltage2 = "joystick.presetVoltage2";
        public const string MoveAcceleration = "move.acceleration";
        public const string MoveMaxVelocity = "move.maxVelocity";
        public const string OutputVoltageHardwareVoltageMode = "outputVoltage.hardwareVoltageMode";
        public const string StrainGaugeDisplayMode = "strainGauge.displayMode";
        public const string StrainGaugeForceCalibration = "strainGauge.forceCalibration";
        public const string TravelRangeMaximumTravel = "travelRange.maximumTravel";
    }
}
