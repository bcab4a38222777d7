/*
 * Enable button control code-behind; its constructor only loads the XAML-defined content.
 */
namespace DotNet_Windows_UI.Views.DeviceWindow.ControlButtons
{
   using System.Windows.Controls;

   public partial class EnableView : UserControl
   {
      public EnableView()
      {
         this.InitializeComponent();
      }
   }
}
