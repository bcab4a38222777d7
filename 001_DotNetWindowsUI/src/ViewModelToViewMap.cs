using DotNet_Windows_UI.Interfaces;
using DotNet_Windows_UI.ViewModels;
using DotNet_Windows_UI.Views;

namespace DotNet_Windows_UI
{
    /// <summary>
    ///   Maps view models to views. This allows the program to use MVVM by automatically mapping ViewModels to Views
    /// </summary>
    public static class ViewModelToViewMap
    {
        /// <summary>
        /// Must run before any view model is shown, or AddView throws for it. Each view-model type
        /// maps to one window type.
        /// </summary>
        public static void RegisterTypes(IViewLocator iViewLoactor)
        {
            iViewLoactor.Register(typeof(DeviceSelectionViewModel), typeof(DeviceSelectionView));
            iViewLoactor.Register(typeof(HelpViewModel), typeof(HelpView));
            iViewLoactor.Register(typeof(DeviceSettingsViewModel), typeof(DeviceSettingsView));
            iViewLoactor.Register(typeof(MainWindowViewModel), typeof(MainWindow));
            iViewLoactor.Register(typeof(OptionsViewModel), typeof(OptionsView));
            iViewLoactor.Register(typeof(SingleChannelDeviceViewModel), typeof(SingleChannelDeviceView));
        }
    }
}
