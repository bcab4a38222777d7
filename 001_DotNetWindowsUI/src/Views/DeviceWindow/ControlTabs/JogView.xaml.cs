namespace DotNet_Windows_UI.Views.DeviceWindow.ControlTabs
{
   using System.Windows.Controls;
   using System.Windows.Input;

   using DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs;

   public partial class JogView : UserControl
   {
      public JogView()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// In continuous mode a press starts the move, and the button does not click. This control,
      /// not the button, holds the mouse, so the release still arrives once the move has disabled
      /// the buttons. In step mode the button clicks and runs its jog command.
      /// </summary>
      private void JogButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
         var viewModel = this.DataContext as JogViewModel;
         if (viewModel == null || viewModel.IsJogStepEnabled)
         {
            return;
         }

         e.Handled = true;
         this.CaptureMouse();
         if (sender == this.ForwardButton)
         {
            viewModel.IsForwardButtonPressed = true;
         }
         else
         {
            viewModel.IsReverseButtonPressed = true;
         }
      }

      private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
         if (this.IsMouseCaptured)
         {
            this.ReleaseMouseCapture();
         }
      }

      /// <summary>
      /// The release, or any other loss of the mouse, ends a continuous move. Only a pressed flag
      /// is cleared, since clearing it stops the device.
      /// </summary>
      private void OnLostMouseCapture(object sender, MouseEventArgs e)
      {
         var viewModel = this.DataContext as JogViewModel;
         if (viewModel == null)
         {
            return;
         }

         if (viewModel.IsForwardButtonPressed)
         {
            viewModel.IsForwardButtonPressed = false;
         }

         if (viewModel.IsReverseButtonPressed)
         {
            viewModel.IsReverseButtonPressed = false;
         }
      }
   }
}
