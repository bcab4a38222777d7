/*
 * Mirrors the native output-waveform parameter struct as a mutable class of int and enum
 * properties, copying values both ways through explicit ITransferNative implementations, so the
 * copy methods are reachable only through that interface. PopulateFromStruct reads every struct
 * field into the properties. PopulateStruct writes them back, narrowing several of them with
 * Convert.ToUInt16, which throws OverflowException for values outside 0 to 65535. The fixed
 * friendly name identifies the object to IUserFriendlyName consumers.
 */
using System;
using Thorlabs.MotionControl.XA.Private;
using OutputWaveformParams_t = Thorlabs.MotionControl.XA.Private.Piezo.Structs.OutputWaveformParams;

namespace Thorlabs.MotionControl.XA.Piezo
{
    public class OutputWaveformParams : ITransferNative<OutputWaveformParams_t>, IUserFriendlyName
    {
        public int InterSampleDelay { get; set; }
        public OutputWaveformOperatingModes Mode { get; set; }
        public int NumberOfCycles { get; set; }
        public int NumberOfSamplesBetweenTriggerRepetition { get; set; }
        public int NumberOfSamplesPerCycle { get; set; }
        public int OutputTriggerStartIndex { get; set; }
        public int OutputTriggerWidth { get; set; }
        public int PostCycleDelay { get; set; }
        public int PreCycleDelay { get; set; }

        private readonly string _friendlyName = "output waveform parameters";

        void ITransferNative<OutputWaveformParams_t>.PopulateFromStruct(ref OutputWaveformParams_t parameters)
        {
            InterSampleDelay = parameters.InterSampleDelay;
            // The struct's mode is widened to int and then cast to the enum, and the cast does not
            // check that the number is a defined OutputWaveformOperatingModes member, so unknown
            // device values pass through unchanged.
            Mode = (OutputWaveformOperatingModes) Convert.ToInt32(parameters.Mode);
            NumberOfCycles = parameters.NumberOfCycles;
            NumberOfSamplesPerCycle = parameters.NumberOfSamplesPerCycle;
            NumberOfSamplesBetweenTriggerRepetition = parameters.NumberOfSamplesBetweenTriggerRepetition;
            OutputTriggerStartIndex = parameters.OutputTriggerStartIndex;
            OutputTriggerWidth = parameters.OutputTriggerWidth;
            PostCycleDelay = parameters.PostCycleDelay;
            PreCycleDelay = parameters.PreCycleDelay;
        }

        void ITransferNative<OutputWaveformParams_t>.PopulateStruct(ref OutputWaveformParams_t parameters)
        {
            parameters.InterSampleDelay = InterSampleDelay;
            parameters.Mode = Convert.ToUInt16(Mode);
            parameters.NumberOfCycles = NumberOfCycles;
            // If NumberOfSamplesPerCycle is 70000, Convert.ToUInt16 throws OverflowException here,
            // after InterSampleDelay, Mode and NumberOfCycles have already been written, so the
            // caller's struct is left partly updated.
            parameters.NumberOfSamplesPerCycle = Convert.ToUInt16(NumberOfSamplesPerCycle);
            parameters.NumberOfSamplesBetweenTriggerRepetition = Convert.ToUInt16(NumberOfSamplesBetweenTriggerRepetition);
            parameters.OutputTriggerStartIndex = Convert.ToUInt16(OutputTriggerStartIndex);
            parameters.OutputTriggerWidth = OutputTriggerWidth;
            parameters.PostCycleDelay = PostCycleDelay;
            parameters.PreCycleDelay = PreCycleDelay;
        }

        string IUserFriendlyName.UserFriendlyName { get { return _friendlyName; } }

        public OutputWaveformParams()
        {
        }
    }
}
