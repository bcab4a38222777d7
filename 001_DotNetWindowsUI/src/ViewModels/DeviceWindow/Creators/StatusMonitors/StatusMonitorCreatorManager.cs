/*
 * Holds the fixed, ordered list of creators for a device's status monitors: position, output
 * voltage and motor current. Each one gets the same event aggregator. The array is built once and
 * returned as the same instance on every call.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    using global::Common.Events;

    internal class StatusMonitorCreatorManager
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        private readonly IStatusViewCreator[] _statusMonitorFactories;

        #endregion

        #region Constructors and Destructors

        public StatusMonitorCreatorManager(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            // note that the order you add these in will be the order they are displayed
            _statusMonitorFactories = new IStatusViewCreator[]
                                          {
                                              new PositionMonitorCreator(_eventAggregator), 
                                              new OutputVoltageMonitorCreator(_eventAggregator), 
                                              new MotorCurrentMonitorCreator(_eventAggregator)
                                          };
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns the internal array itself, not a copy, so every caller sees the same instance
        /// and the same order.
        /// </summary>
        public IStatusViewCreator[] GetAllCreators()
        {
            return _statusMonitorFactories;
        }

        #endregion
    }
}
