/*
 * Code-behind for a window that handles its own window buttons, by way of command bindings that
 * call the matching SystemCommands methods.
 */
namespace DotNet_Windows_UI.Views
{
   using System.Windows;
   using System.Windows.Input;
   
   public partial class DeviceSelectionView : Window
   {
      public DeviceSelectionView()
      {
         // Builds the window from its markup, which is where the command bindings handled below
         // are attached.
         this.InitializeComponent();
      }

      #region Window Buttons Functionality

      /// <summary>
      /// Always true, so the window buttons are never disabled.
      /// </summary>
      private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = true;
      }

      private void CommandBinding_Executed_Close(object sender, ExecutedRoutedEventArgs e)
      {
         // Shared by all four handlers: each one passes this window to the SystemCommands method
         // for its button.
         SystemCommands.CloseWindow(this);
      }

      private void CommandBinding_Executed_Maximize(object sender, ExecutedRoutedEventArgs e)
      {
         SystemCommands.MaximizeWindow(this);
      }

      private void CommandBinding_Executed_Minimize(object sender, ExecutedRoutedEventArgs e)
      {
         SystemCommands.MinimizeWindow(this);
      }

      private void CommandBinding_Executed_Restore(object sender, ExecutedRoutedEventArgs e)
      {
         // Returns the window to its normal size after it has been maximized or minimized.
         SystemCommands.RestoreWindow(this);
      }

      #endregion // Window Buttons Functionality
   }
}
