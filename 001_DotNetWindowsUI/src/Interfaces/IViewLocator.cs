using System;
using System.Windows;

namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// Shows the registered view of a view model.
    /// </summary>
    public interface IViewLocator
    {
        Window GetViewOfViewModel(object viewModel);

        void Register(Type viewModelType, Type viewType);

        void Show(object viewModel);

        void ShowAsChildOfMainWindow(object viewModel, bool allowMultipleWindows);

        bool? ShowDialogOfMainWindow(object viewModel);
    }
}
