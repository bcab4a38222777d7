/*
 * Turns a native device handle and its reported DeviceInfo into the matching public product
 * object. Create first rejects families that have no named DeviceFamily value, then switches on
 * DeviceType. Each case builds that product's feature group over the shared native functions and
 * handle. It then passes the group, handle, info, native functions and a per-device error helper
 * to the product constructor. A device type without a case falls through to an exception, so a new
 * product needs both a feature group class and a case here.
 */
using JetBrains.Annotations;
using Thorlabs.MotionControl.XA.Private.Products;
using IDevice = Thorlabs.MotionControl.XA.IDevice;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// InterfaceMap builds one instance and passes it the singleton native functions. The class
    /// keeps no other state, so that one factory serves every device.
    /// </summary>
    internal class DeviceFactory : IDeviceFactory
    {
        /// <summary>
        /// Shared by every feature group and product the factory creates, and never replaced after
        /// construction.
        /// </summary>
        private readonly INativeFunctions _nativeFunctions;

        /// <summary>
        /// Marks the constructor as used for JetBrains code analysis, so it is not flagged as
        /// unused.
        /// </summary>
        [UsedImplicitly]
        internal DeviceFactory(INativeFunctions nativeFunctions)
        {
            _nativeFunctions = nativeFunctions;
        }

        /// <summary>
        /// Implemented explicitly, so callers must hold the factory as IDeviceFactory. The handle
        /// is not checked here; it goes unchanged to both the feature group and the product.
        /// </summary>
        IDevice IDeviceFactory.Create(uint deviceHandle, DeviceInfo deviceInfo)
        {
            // Enum.IsDefined accepts only values equal to a named DeviceFamily member. A raw
            // numeric family that the enum does not name is rejected before any object is built,
            // whatever the device type.
            if (!System.Enum.IsDefined(typeof(DeviceFamily), deviceInfo.DeviceFamily))
                throw new XADeviceException(deviceInfo.Device, $"The device ({deviceInfo.DeviceType}) can be created in native layer but not .NET API: Unknown or invalid device family ({deviceInfo.DeviceFamily}).");

            // One error helper per device, built from deviceInfo.Device, is shared by the feature
            // group and the product, so both raise errors against the same device.
            var errorUtilities = new DeviceErrorUtilities(deviceInfo.Device);
            // Every case follows the same two steps: build the type-specific feature group over
            // the handle, then wrap it in the matching product class. Because each case returns
            // from inside, none of them reaches the final throw.
            switch (deviceInfo.DeviceType)
            {
                // Base units and their logical channels are distinct device types, each with its
                // own feature group and product class.
                case DeviceType.Bbd30xBaseUnit:
                {
                    var featureGroup = new Bbd30xFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bbd30x(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bbd30xLogicalChannel:
                {
                    var featureGroup = new Bbd30xLogicalChannelFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bbd30xLogicalChannel(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bpc301:
                {
                    var featureGroup = new Bpc301FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bpc301(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bpc30xBaseUnit:
                {
                    var featureGroup = new Bpc30xFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bpc30x(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bpc30xLogicalChannel:
                {
                    var featureGroup = new Bpc30xLogicalChannelFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bpc30xLogicalChannel(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bsc20xBaseUnit:
                {
                    var featureGroup = new Bsc20xFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bsc20x(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bsc20xLogicalChannel:
                {
                    var featureGroup = new Bsc20xLogicalChannelFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bsc20xLogicalChannel(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }
                // The v4 logical channel has its own feature group and product, as Bsc201v4 does
                // below, rather than reusing the non-v4 classes.
                case DeviceType.Bsc20xv4LogicalChannel:
                {
                    var featureGroup = new Bsc20xv4LogicalChannelFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bsc20xv4LogicalChannel(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bsc201:
                {
                    var featureGroup = new Bsc201FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bsc201(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Bsc201v4:
                {
                    var featureGroup = new Bsc201v4FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Bsc201v4(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Kbd101:
                {
                    var featureGroup = new Kbd101FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Kbd101(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Kdc101:
                {
                    var featureGroup = new Kdc101FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Kdc101(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Kpz101:
                {
                    var featureGroup = new Kpz101FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Kpz101(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Kst101:
                {
                    var featureGroup = new Kst101FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Kst101(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Kst201:
                {
                    var featureGroup = new Kst201FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Kst201(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.LinearTranslationStage:
                {
                    var featureGroup = new LinearTranslationStageFeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.LinearTranslationStage(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }

                case DeviceType.Tbd001:
                {
                    var featureGroup = new Tbd001FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Tbd001(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }
                case DeviceType.Kpc101:
                {
                    var featureGroup = new Kpc101FeatureGroup(_nativeFunctions, deviceHandle, errorUtilities);
                    return new XA.Products.Kpc101(deviceHandle, deviceInfo, featureGroup, _nativeFunctions, errorUtilities);
                }
              }

            // Reached for any DeviceType without a case above, whether or not the value is named
            // in the enum. The family has already passed its check, so this error concerns only
            // the type.
            throw new XADeviceException(deviceInfo.Device, $"The device ({deviceInfo.DeviceType}) can be created in native layer but not C# API: Unknown or invalid device type.");
        }
    }
}
