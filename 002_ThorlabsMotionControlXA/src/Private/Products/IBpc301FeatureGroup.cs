using Thorlabs.MotionControl.XA.DeviceFeatures;

// ReSharper disable once CheckNamespace 
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IBpc301"/>.
    /// </summary>
    internal interface IBpc301FeatureGroup : IBpc30xLogicalChannelFeatureGroup
    {
        /// <summary>
        /// These two features are added on top of the inherited channel group, which does not
        /// declare them itself.
        /// </summary>
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
    }
}
