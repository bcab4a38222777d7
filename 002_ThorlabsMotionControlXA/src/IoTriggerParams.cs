using System;
using Thorlabs.MotionControl.XA.Private;
using IoTriggerParams_t = Thorlabs.MotionControl.XA.Private.Structs.IoTriggerParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents device I/O trigger parameters</summary>
    public class IoTriggerParams : ITransferNative<IoTriggerParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "I/O Trigger Parameters";

        #region ITransferNative members

        void ITransferNative<IoTriggerParams_t>.PopulateFromStruct(ref IoTriggerParams_t parameters)
        {
            ForwardInterval = parameters.forwardInterval;
            ForwardNumberOfPulses = parameters.forwardNumberOfPulses;
            ForwardStartPosition = parameters.forwardStartPosition;
            NumberOfCycles = parameters.numberOfCycles;
            PulseWidth = parameters.pulseWidth;
            ReverseInterval = parameters.reverseInterval;
            ReverseNumberOfPulses = parameters.reverseNumberOfPulses;
            ReverseStartPosition = parameters.reverseStartPosition;
            // The five enum fields are widened from their native type and cast without validation,
            // so unknown modes, sources or polarities survive one round trip.
            TriggerInMode = (IoTriggerInMode)Convert.ToInt32(parameters.triggerInMode);
            TriggerInPolarity = (IoTriggerPolarity)Convert.ToInt32(parameters.triggerInPolarity);
            TriggerInSource = (IoTriggerInSource) Convert.ToInt32(parameters.triggerInSource);
            TriggerOutMode = (IoTriggerOutMode)Convert.ToInt32(parameters.triggerOutMode);
            TriggerOutPolarity = (IoTriggerPolarity) Convert.ToInt32(parameters.triggerOutPolarity);
        }

        void ITransferNative<IoTriggerParams_t>.PopulateStruct(ref IoTriggerParams_t parameters)
        {
            // The eight pulse and position fields go across as they are, with no range check.
            // Values the device cannot use are left for it to reject.
            parameters.forwardInterval = ForwardInterval;
            parameters.forwardNumberOfPulses = ForwardNumberOfPulses;
            parameters.forwardStartPosition = ForwardStartPosition;
            parameters.numberOfCycles = NumberOfCycles;
            parameters.pulseWidth = PulseWidth;
            parameters.reverseInterval = ReverseInterval;
            parameters.reverseNumberOfPulses = ReverseNumberOfPulses;
            parameters.reverseStartPosition = ReverseStartPosition;
            // The explicit cast to int before Convert means a negative enum value throws
            // OverflowException instead of being silently wrapped to 16 bits.
            parameters.triggerInMode = Convert.ToUInt16((int) TriggerInMode);
            parameters.triggerInPolarity = Convert.ToUInt16((int) TriggerInPolarity);
            parameters.triggerInSource = Convert.ToUInt16((int) TriggerInSource);
            parameters.triggerOutMode = Convert.ToUInt16((int) TriggerOutMode);
            // The in and out polarity both use IoTriggerPolarity, so the same numeric mapping
            // applies to both.
            parameters.triggerOutPolarity = Convert.ToUInt16((int) TriggerOutPolarity);
        }

        #endregion

        string IUserFriendlyName.UserFriendlyName { get { return _friendlyName; } }

        /// <summary>Gets or sets the interval between pulses in the forward direction</summary>
        /// <value>The forward interval.</value>
        public int ForwardInterval { get; set; }

        /// <summary>Gets or sets the number of pulses in the forward direction</summary>
        /// <value>The forward number of pulses.</value>
        public int ForwardNumberOfPulses { get; set; }

        /// <summary>Gets or sets the start position for the forward direction</summary>
        /// <value>The forward start position.</value>
        public int ForwardStartPosition { get; set; }

        /// <summary>Gets or sets the number of pulse cycles</summary>
        /// <value>The number of cycles.</value>
        public int NumberOfCycles { get; set; }

        /// <summary>Gets or sets the length of the Pulse width</summary>
        /// <value>The width of the pulse.</value>
        public int PulseWidth { get; set; }

        /// <summary>Gets or sets the interval between pulses in the reverse direction</summary>
        /// <value>The reverse interval.</value>
        public int ReverseInterval { get; set; }

        /// <summary>Gets or sets the number of pulses in the reverse direction</summary>
        /// <value>The reverse number of pulses.</value>
        public int ReverseNumberOfPulses { get; set; }

        /// <summary>Gets or sets the stare position for reverse direction</summary>
        /// <value>The reverse start position.</value>
        public int ReverseStartPosition { get; set; }

        /// <summary>Gets or sets the I/O Trigger in mode</summary>
        /// <value>The trigger in mode.</value>
        public IoTriggerInMode TriggerInMode { get; set; }

        /// <summary>Gets or sets the Trigger in i/o source polarity </summary>
        /// <value>The trigger in polarity.</value>
        public IoTriggerPolarity TriggerInPolarity { get; set; }

        /// <summary>Gets or sets the trigger in iop source</summary>
        /// <value>The trigger in source.</value>
        public IoTriggerInSource TriggerInSource { get; set; }

        /// <summary>Gets or sets the trigger out i/o mode</summary>
        /// <value>The trigger out mode.</value>
        public IoTriggerOutMode TriggerOutMode { get; set; }

        /// <summary>Gets or sets the trigger out pulse polarity</summary>
        /// <value>The trigger out polarity.</value>
        public IoTriggerPolarity TriggerOutPolarity { get; set; }
    }
}
