/*
 * Zero button control code-behind; its constructor only loads the XAML-defined content.
 */
namespace DotNet_Windows_UI.Views.DeviceWindow.ControlButtons
{
   using System.Windows.Controls;

   public partial class ZeroView : UserControl
   {
      public ZeroView()
      {
         this.InitializeComponent();
      }
   }
}
