/*
 * Holds the fixed, ordered list of creators that build a device window's control buttons. Only the
 * Home and Zero creators get the event aggregator, since their view models are given it to share
 * move status. The array is built once and the same instance is returned on every call.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons
{
    using global::Common.Events;

    internal class ControlButtonsCreatorManager
    {
        #region Fields

        private readonly IViewCreator[] _controlButtonCreators;

        #endregion

        #region Constructors and Destructors

        public ControlButtonsCreatorManager(IEventAggregator eventAggregator)
        {
            // note that the order you add these in will be the order they are displayed
            _controlButtonCreators = new IViewCreator[]
                                        {
                                            new EnableButtonCreator(), 
                                            new IdentifyButtonCreator(),
                                            new HomeButtonCreator(eventAggregator),
                                            new ZeroButtonCreator(eventAggregator),
                                            new StopButtonCreator(),
                                            new PositionControlModeButtonCreator()
                                        };
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns the internal array itself, not a copy, so a caller that writes into it changes
        /// the list for every later caller.
        /// </summary>
        public IViewCreator[] GetAllCreators()
        {
            return _controlButtonCreators;
        }

        #endregion
    }
}
