/*
 * Packet writer tab code-behind; its constructor only loads the XAML-defined content.
 */
namespace DotNet_Windows_UI.Views.DeviceWindow.ControlTabs
{
   using System.Windows.Controls;

   public partial class PacketWriterView : UserControl
   {
      public PacketWriterView()
      {
         this.InitializeComponent();
      }
   }
}
