/*
 * Maps each XA scale type to a fixed number of decimal places, either to report that count or to
 * round a value to it.
 */
using System;

using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Common
{
    /// <summary>
    /// Provides methods to round XA.Unit values.
    /// </summary>
    public static class DoubleValueRounder
    {
        /// <summary>
        /// Returns 0 for scale types not listed, as Round uses. The two switches carry the same
        /// table and must be changed together.
        /// </summary>
        public static int DecimalPlaces(this Thorlabs.MotionControl.XA.ScaleType scaleType)
        {
            int decPlace = 0;
            // Distance keeps 3 places, Time 2, and Acceleration, Jerk, Velocity and Force 1; any
            // other scale type falls through with 0.
            switch (scaleType)
            {
                case ScaleType.Time:
                    decPlace = 2;
                    break;
                case ScaleType.Distance:
                    decPlace = 3;
                    break;
                case ScaleType.Acceleration:
                case ScaleType.Jerk:
                    decPlace = 1;
                    break;
                case ScaleType.Velocity:
                    decPlace = 1;
                    break;
                case ScaleType.Force:
                    decPlace = 1;
                    break;
            }
            return decPlace;
        }

        public static double Round(this double value, Thorlabs.MotionControl.XA.ScaleType scaleType)
        {
            int decPlace = 0;
            switch (scaleType)
            {
                case ScaleType.Time:
                    decPlace = 2;
                    break;
                case ScaleType.Distance:
                    decPlace = 3;
                    break;
                case ScaleType.Acceleration:
                case ScaleType.Jerk:
                    decPlace = 1;
                    break;
                case ScaleType.Velocity:
                    decPlace = 1;
                    break;
                case ScaleType.Force:
                    decPlace = 1;
                    break;
            }
            // Math.Round with no MidpointRounding rounds halves to even: 1.23456 as Distance gives
            // 1.235, 0.125 as Time gives 0.12, and 2.5 for an unlisted scale type gives 2.
            return Math.Round(value, decPlace);
        }
    }
}
