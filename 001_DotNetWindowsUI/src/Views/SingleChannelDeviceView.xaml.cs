/*
 * Single-channel device window code-behind; its constructor only loads the XAML layout.
 */
namespace DotNet_Windows_UI.Views
{
   using System.Windows;

   public partial class SingleChannelDeviceView : Window
   {
      public SingleChannelDeviceView()
      {
         this.InitializeComponent();
      }
   }
}
