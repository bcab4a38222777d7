/*
 * Builds the Packet Writer control tab for a device that accepts raw packets: a PacketWriterView
 * bound to a PacketWriterViewModel over the same device. Any other device gets null, as
 * ITableViewCreator allows.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs
{
    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.Views.DeviceWindow.ControlTabs;

    internal class PacketWriterControlCreator : ITableViewCreator
    {
        #region Public Methods and Operators

        public ITableViewItem CreateView(IDevice device)
        {
            // Any device that takes raw packets gets this tab; other devices get null.
            if (device is IPacketWriter)
            {
                var view = new PacketWriterView();
                var viewModel = new PacketWriterViewModel(device as IPacketWriter);
                // The view model becomes the view's DataContext, so the view's bindings resolve
                // against it.
                view.DataContext = viewModel;
                return new ControlTabItem("Packet Writer", view);
            }

            return null;
        }

        #endregion
    }
}
