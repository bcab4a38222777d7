using System.Collections.Generic;

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    ///     Provides access to the device <see cref="StatusItem" />s.
    /// </summary>
    public interface IStatusItems
    {
        /// <summary>
        /// Fetched by id, or a page at a time by startIndex and numberOfItems up to
        /// GetStatusItemCount.
        /// </summary>
        StatusItem GetStatusItem(StatusItemId statusItemId);
        int GetStatusItemCount();
        IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems);
    }
}
