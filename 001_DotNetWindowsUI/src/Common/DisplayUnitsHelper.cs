using System.Collections.Generic;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Common
{
    /// <summary>
    /// Helper class for display units - vend with Stage Selection and individual Stage Panels
    /// </summary>
    public static class DisplayUnitsHelper
{
        //Property to return a string based on the Displayed Unit. Used in the time based units to select [unit][Square]/[Second] which cannot be achieved by simply converting Enums
        //Dictionary of <Unit, DisplayText>
        private static readonly Dictionary<Thorlabs.MotionControl.XA.Unit, string> _displayTextForUnits = new Dictionary<Thorlabs.MotionControl.XA.Unit, string>
                                                                        {
                                                                            { Thorlabs.MotionControl.XA.Unit.Millimetres            , SIUnitHelper.GetSIUnitDisplayText(SIUnitHelper.SIUnitPrefix.Milli, SIUnitHelper.SIUnitQuantity.Metre, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Degrees                , SIUnitHelper.GetSIUnitDisplayText(null, SIUnitHelper.SIUnitQuantity.PlaneAngleDegree, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Radians                , SIUnitHelper.GetSIUnitDisplayText(null, SIUnitHelper.SIUnitQuantity.Radian, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Cycles                 , "cycles" },
                                                                            { Thorlabs.MotionControl.XA.Unit.Micrometres            , SIUnitHelper.GetSIUnitDisplayText(SIUnitHelper.SIUnitPrefix.Micro, SIUnitHelper.SIUnitQuantity.Metre, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Volts                  , SIUnitHelper.GetSIUnitDisplayText(null, SIUnitHelper.SIUnitQuantity.Volt, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Minutes                , SIUnitHelper.GetSIUnitDisplayText(null, SIUnitHelper.SIUnitQuantity.TimeMinute, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Microseconds           , SIUnitHelper.GetSIUnitDisplayText(SIUnitHelper.SIUnitPrefix.Micro, SIUnitHelper.SIUnitQuantity.TimeSecond, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Percentage             , UnicodeHelper.GetUnicodeChar(DotNet_Windows_UI.Enums.UnicodeChar.Percentage).ToString()},
                                                                            { Thorlabs.MotionControl.XA.Unit.Milliseconds           , SIUnitHelper.GetSIUnitDisplayText(SIUnitHelper.SIUnitPrefix.Milli, SIUnitHelper.SIUnitQuantity.TimeSecond, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Hertz                  , SIUnitHelper.GetSIUnitDisplayText(null, SIUnitHelper.SIUnitQuantity.Hertz, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Newtons                , SIUnitHelper.GetSIUnitDisplayText(null, SIUnitHelper.SIUnitQuantity.Newton, true)},
                                                                            { Thorlabs.MotionControl.XA.Unit.Unspecified            , string.Empty}
                                                                        };

        //Dictionary to return a string based on the Scale type to be added to Displayed Unit to select [unit][Square]/[Second] which cannot be achieved by simply converting Enums
        private static readonly Dictionary<Thorlabs.MotionControl.XA.ScaleType, string> _displayTextForScaleTypes = new Dictionary<Thorlabs.MotionControl.XA.ScaleType, string>
                                                                        {
                                                                            { ScaleType.Velocity                    , "/" + SIUnitHelper.GetSIUnitSymbol(SIUnitHelper.SIUnitQuantity.TimeSecond)},
                                                                            { ScaleType.Acceleration                , "/" + SIUnitHelper.GetSIUnitSymbol(SIUnitHelper.SIUnitQuantity.TimeSecond) + UnicodeHelper.GetUnicodeChar(DotNet_Windows_UI.Enums.UnicodeChar.SuperscriptTwo)},
                                                                            { ScaleType.Jerk                        , "/" + SIUnitHelper.GetSIUnitSymbol(SIUnitHelper.SIUnitQuantity.TimeSecond) + UnicodeHelper.GetUnicodeChar(DotNet_Windows_UI.Enums.UnicodeChar.SuperscriptTwo)},
                                                                            { ScaleType.Time                        , ""},
                                                                            { ScaleType.Force                       , ""}

                                                                        };
        
        #region GetDisplayTextHelpers

        /// <summary>
        /// Obtains the concatenation display text using the scale type and unit
        /// </summary>
        public static string GetScaleUnitString(Thorlabs.MotionControl.XA.ScaleType scaleType, Thorlabs.MotionControl.XA.Unit unit)
        {
            // The result is the unit text followed directly by the scale suffix, with no
            // separator. For example, Unit.Millimetres with ScaleType.Velocity gives the millimetre text,
            // then "/", then the seconds symbol. Acceleration appends a superscript two after
            // that.
            string unitPrefix;
            // Units missing from _displayTextForUnits contribute an empty string, the same as
            // Unit.Unspecified.
            if (_displayTextForUnits.TryGetValue(unit, out unitPrefix))
            {
                unitPrefix = _displayTextForUnits[unit];
            }
            else
            {
                unitPrefix = "";
            }

            // Scale types absent from _displayTextForScaleTypes, such as Distance or
            // Voltage, add no suffix, leaving only the unit text.
            string scaleTypeString;
            if (_displayTextForScaleTypes.TryGetValue(scaleType, out scaleTypeString))
            {
                scaleTypeString = _displayTextForScaleTypes[scaleType];
            }
            else
            {
                scaleTypeString = "";
            }
            return unitPrefix + scaleTypeString;
        }
    
        #endregion
    }
}
