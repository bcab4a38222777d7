/*
 * Holds the fixed, ordered list of indicator provider creators for a device's status display, and
 * none of them takes constructor arguments. The array is built once, and every call returns the
 * same instance.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    internal class StatusIndicatorProviderCreatorManager
    {
        #region Fields

        private readonly IIndicatorProviderCreator[] _indicatorProviderCreators;

        #endregion

        #region Constructors and Destructors

        public StatusIndicatorProviderCreatorManager()
        {
            // note that the order you add these in will be the order they are displayed
            _indicatorProviderCreators = new IIndicatorProviderCreator[]
                                           {
                                               new SoftwareLimitIndicatorProviderCreator(),
                                               new HardwareLimitIndicatorProviderCreator(), 
                                               new HomeIndicatorProviderCreator(), 
                                               new ZeroIndicatorProviderCreator(),
                                               new CalibrationIndicatorProviderCreator()
                                           };
        }
        
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns the internal array itself, not a copy, so a caller that writes into it changes
        /// the order for every later caller.
        /// </summary>
        public IIndicatorProviderCreator[] GetAllCreators()
        {
            return _indicatorProviderCreators;
        }

        #endregion
    }
}
