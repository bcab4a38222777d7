/*
 * Holds four independent log-category flags; the constructor sets each one to true, so a newly
 * created filter excludes no category.
 */
namespace Thorlabs.MotionControl.XA
{
    public class LogCategoryFilters
    {
        public LogCategoryFilters()
        {
            IncludeUser = true;
            IncludeInternal = true;
            IncludeCommunication = true;
            IncludeNativeApi = true;
        }

        /// <summary>
        /// These are plain settable flags with no validation or change notification.
        /// </summary>
        public bool IncludeUser { get; set; }
        public bool IncludeInternal { get; set; }
        public bool IncludeCommunication { get; set; }
        public bool IncludeNativeApi { get; set; }
    }
}
