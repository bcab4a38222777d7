/*
 * Pairs a tab header with its content; both are set once in the constructor and cannot be changed
 * from outside the class.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs
{
    internal class ControlTabItem : ITableViewItem
    {
        #region Constructors and Destructors

        public ControlTabItem(object header, object content)
        {
            Header = header;
            Content = content;
        }

        #endregion

        #region Public Properties

        public object Content { get; private set; }

        public object Header { get; private set; }

        #endregion
    }
}
