namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Log category filter flags. Defines the categories that are enabled for
    /// a logging callback. 
    /// 
    /// </summary>
    enum LogCategoryFilters : uint
    {
        /// <summary>
        /// User category. Messages added via the LogMessage API function are
        /// in this category.
        /// </summary>
        User = 0x1,

        /// <summary>
        /// Internal category. Log messages from the internals of the library
        /// are put into this category.
        /// </summary>
        Internal = 0x2,

        /// <summary>
        /// Communication category. Device communication is logged in this category.
        /// </summary>
        Communication = 0x4,

        /// <summary>
        /// Native Api category. Any information logged when an Api function is called is logged in this category.
        /// </summary>
        NativeApi = 0x8,

        /// <summary>
        /// All (non-null) categories.
        /// </summary>
        All = 0xffffffff
    }
}
