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
      /// The view model acts on these flags only in continuous mode. The button captures the
      /// mouse on press, so the release reaches it even off the button.
      /// </summary>
      private void JogButton_Pressed(object sender, MouseButtonEventArgs e)
      {
         this.SetButtonPressed(sender, true);
      }

      private void JogButton_Released(object sender, MouseButtonEventArgs e)
      {
         this.SetButtonPressed(sender, false);
      }

      private void SetButtonPressed(object button, bool isPressed)
      {
         var viewModel = this.DataContext as JogViewModel;
         if (viewModel == null)
         {
            return;
         }

         if (button == this.ForwardButton)
         {
            viewModel.IsForwardButtonPressed = isPressed;
         }
         else
         {
            viewModel.IsReverseButtonPressed = isPressed;
         }
      }
   }
}
