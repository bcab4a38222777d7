using System;
using Thorlabs.MotionControl.XA.Private;
using KcubeIoTriggerParams_t = Thorlabs.MotionControl.XA.Private.Structs.KcubeIoTriggerParams;
using StepperLoopParams_t = Thorlabs.MotionControl.XA.Private.Structs.StepperLoopParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents device I/O trigger parameters</summary>
    public class KcubeIoTriggerParams : ITransferNative<KcubeIoTriggerParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "K-Cube I/O Trigger Parameters";

        #region ITransferNative members

        void ITransferNative<KcubeIoTriggerParams_t>.PopulateFromStruct(ref KcubeIoTriggerParams_t parameters)
        {
            // These are unchecked casts from the native fields, so a trigger mode or polarity
            // number with no named member is still stored.
            Trigger1Mode = (KcubeIoTriggerMode)parameters.Trigger1Mode;
            Trigger1Polarity = (KcubeIoTriggerPolarity) parameters.Trigger1Polarity; 
            Trigger2Mode = (KcubeIoTriggerMode) parameters.Trigger2Mode;
            Trigger2Polarity = (KcubeIoTriggerPolarity) parameters.Trigger2Polarity; 
 
        }

        void ITransferNative<KcubeIoTriggerParams_t>.PopulateStruct(ref KcubeIoTriggerParams_t parameters)
        {
            // If any value is outside 0 to 65535, Convert throws part way through, and the earlier
            // trigger fields have already been written to the struct.
            parameters.Trigger1Mode = Convert.ToUInt16(Trigger1Mode);
            parameters.Trigger1Polarity = Convert.ToUInt16(Trigger1Polarity);
            parameters.Trigger2Mode = Convert.ToUInt16(Trigger2Mode);
            parameters.Trigger2Polarity = Convert.ToUInt16(Trigger2Polarity);
        }

        #endregion

        /// <summary>Gets or sets Trigger 1 mode.</summary>
        public KcubeIoTriggerMode Trigger1Mode { get; set; }

        /// <summary>Gets or sets Trigger 1 polarity.</summary>
        public KcubeIoTriggerPolarity Trigger1Polarity { get; set; }

        /// <summary>Gets or sets Trigger 2 mode.</summary>
        public KcubeIoTriggerMode Trigger2Mode { get; set; }

        /// <summary>Gets or sets Trigger 2 polarity.</summary>
        public KcubeIoTriggerPolarity Trigger2Polarity { get; set; }

        #region IUserFriendlyName Members

        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }

    /// <summary>Represents stepper loop control parameters for K-Cube Brushless Stepper hardware.</summary>
    public class StepperLoopParams : ITransferNative<StepperLoopParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "Stepper Loop Parameters";

        #region ITransferNative members

        void ITransferNative<StepperLoopParams_t>.PopulateFromStruct(ref StepperLoopParams_t parameters)
        {
            // LoopMode is a plain int here, with no enum, so any 16-bit value comes through
            // unchanged.
            LoopMode = Convert.ToInt32(parameters.LoopMode);
            Proportional = parameters.Proportional;
            Integral = parameters.Integral;
            Differential = parameters.Differential;
            OutputClip = parameters.OutputClip;
            OutputTolerance = parameters.OutputTolerance;
            // MicrostepsPerEncoderCount is widened to long so that an unsigned 32-bit native value
            // always fits.
            MicrostepsPerEncoderCount = Convert.ToInt64(parameters.MicrostepsPerEncoderCount);
        }

        void ITransferNative<StepperLoopParams_t>.PopulateStruct(ref StepperLoopParams_t parameters)
        {
            // Only LoopMode and MicrostepsPerEncoderCount are range-checked through Convert. The
            // five gain and clip fields are copied directly.
            parameters.LoopMode = Convert.ToUInt16(LoopMode);
            parameters.Proportional = Proportional;
            parameters.Integral = Integral;
            parameters.Differential = Differential;
            parameters.OutputClip = OutputClip;
            parameters.OutputTolerance = OutputTolerance;
            // A negative value, or one above 4294967295, throws OverflowException.
            parameters.MicrostepsPerEncoderCount = Convert.ToUInt32(MicrostepsPerEncoderCount);
        }

        #endregion

        /// <summary>Gets or sets the loop mode.</summary>
        /// <value>The loop mode.</value>
        public int LoopMode { get; set; }

        /// <summary>Gets or sets the proportional term.</summary>
        public int Proportional { get; set; }

        /// <summary>Gets or sets the integral term.</summary>
        public int Integral { get; set; }

        /// <summary>Gets or sets the differential term.</summary>
        public int Differential { get; set; }

        /// <summary>Gets or sets the output clip.</summary>
        public int OutputClip { get; set; }

        /// <summary>Gets or sets the output tolerance.</summary>
        public int OutputTolerance { get; set; }

        /// <summary>Gets or sets the number of microsteps per encoder count.</summary>
        public long MicrostepsPerEncoderCount { get; set; }

        #region IUserFriendlyName Members

        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
