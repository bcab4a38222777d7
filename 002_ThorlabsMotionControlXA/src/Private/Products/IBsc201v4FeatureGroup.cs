// ReSharper disable once CheckNamespace 
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="Thorlabs.MotionControl.XA.Products.Bsc201v4"/>.
    /// </summary>
    internal interface IBsc201v4FeatureGroup : IBsc20xv4LogicalChannelFeatureGroup
    {
    }
}
