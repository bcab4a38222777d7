using System.Windows.Media;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// User interface element of a single status indicator.
    /// </summary>
    public class StatusIndicator : Common.BindableBase, IStatusIndicator
    {
        /// <summary>
        /// The indicator brush resource.
        /// </summary>
        private Brush _indicatorBrush;

        /// <summary>
        /// The indicator text description.
        /// </summary>
        private string _indicatorText;

        /// <summary>
        /// The indicator brush.
        /// </summary>
        public Brush IndicatorBrush
        {
            get
            {
                return _indicatorBrush;
            }
            set
            {
                // Going through SetProperty lets bound views follow brush changes made after
                // construction, which the limit providers make on every status change.
                SetProperty(ref _indicatorBrush, value);
            }
        }

        /// <summary>
        /// The indicator text description.
        /// </summary>
        public string IndicatorText
        {
            get
            {
                return _indicatorText;
            }
            set
            {
                SetProperty(ref _indicatorText, value);
            }
        }
    }
}
