/*
 * Reads device status items through native calls on the device handle held by the DeviceFeature
 * base: one item by identifier, the total item count, or a range of items starting at an index.
 * Each method reports a non-success result code to the error utilities with a native function name
 * and a message. Filled native structs are then turned into StatusItem objects through
 * PopulateFromStruct. GetStatusItemCount and GetStatusItems together can read every item: take the
 * count, then ask for that many items from index 0.
 */
using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary>
    /// The class that provides a method that allows device to get status items from the device that may be
    /// specific to that device, and also item for which a generic information request method does not exist.
    /// Not all devices support a GetStatusItem operation.
    /// Requires a connection to the device.
    /// </summary>
    internal class StatusItemFeature : DeviceFeature, IStatusItems
    {
        public StatusItemFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            var nativeStructure = new Structs.StatusItem();
            // The identifier is cast to ushort for the native call, which fills the struct in
            // place through ref.
            ResultCode resultCode = _nativeFunctions.TLMC_GetStatusItem(_deviceHandle, (ushort)statusItemId,
                ref nativeStructure);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetStatusItem", "Unable to get status item.");
            }

            var statusItem = new StatusItem();
            statusItem.PopulateFromStruct(ref nativeStructure);
            return statusItem;
        }

        public int GetStatusItemCount()
        {
            ushort totalNoOfStatusItems = 0;
            ResultCode resultCode = _nativeFunctions.TLMC_GetStatusItemCount(_deviceHandle, ref totalNoOfStatusItems);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetStatusItem", "Unable to get status item count.");
            }

            // A ushort count lies between 0 and 65535, so widening it to int cannot overflow.
            return Convert.ToInt32(totalNoOfStatusItems);
        }

        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            var items = new List<StatusItem>();

            // The array is sized to the request, but only the first amountOfStatusItemsReturned
            // entries are converted below. With startIndex 0 and numberOfItems 10, if 4 are
            // returned, the list holds 4 items and the other 6 default structs are ignored.
            var structArray = new Structs.StatusItem[numberOfItems];
            ushort amountOfStatusItemsReturned = 0;
            // Convert.ToUInt16 throws OverflowException for a startIndex outside 0 to 65535.
            ResultCode resultCode = _nativeFunctions.TLMC_GetStatusItems(_deviceHandle, Convert.ToUInt16(startIndex), 
                Convert.ToUInt16(numberOfItems), structArray, ref amountOfStatusItemsReturned);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetStatusItem", "Unable to get status items.");
            }

            for (var index = 0; index < amountOfStatusItemsReturned; index++)
            {
                var statusItem = new StatusItem();
                statusItem.PopulateFromStruct(ref structArray[index]);
                items.Add(statusItem);
            }
            return items;
        }
    }
}
