/*
 * Holds the fixed, ordered list of creators for a device window's control tabs. Every creator
 * except PacketWriterControlCreator gets the same event aggregator. Move and Jog both test for
 * IMove, so an IMove device gets both tabs, with Move first.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs
{
    using global::Common.Events;

    internal class ControlTabsCreatorManager
    {
        #region Fields

        private readonly ITableViewCreator[] _controlTabCreators;

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public ControlTabsCreatorManager(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // note that the order you add these in will be the order they are displayed
            _controlTabCreators = new ITableViewCreator[]
                                      {
                                          new MoveControlCreator(_eventAggregator), 
                                          new JogControlCreator(_eventAggregator), 
                                          new PiezoMovementControlCreator(_eventAggregator),
                                          new CalibrationControlCreator(_eventAggregator),
                                          new PacketWriterControlCreator()
                                      };
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns the internal array itself, not a copy, so every caller shares the same instance
        /// and the same order.
        /// </summary>
        public ITableViewCreator[] GetAllCreators()
        {
            return _controlTabCreators;
        }

        #endregion
    }
}
