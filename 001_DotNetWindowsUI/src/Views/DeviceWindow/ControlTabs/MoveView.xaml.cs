/*
 * Move tab code-behind; its constructor only loads the XAML-defined content.
 */
namespace DotNet_Windows_UI.Views.DeviceWindow.ControlTabs
{
   using System.Windows.Controls;

   public partial class MoveView : UserControl
   {
      public MoveView()
      {
         this.InitializeComponent();
      }
   }
}
