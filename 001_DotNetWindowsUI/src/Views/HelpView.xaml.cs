/*
 * Help window code-behind; its constructor only loads the XAML-defined layout.
 */
namespace DotNet_Windows_UI.Views
{
   using System.Windows;

   public partial class HelpView : Window
   {
      public HelpView()
      {
         this.InitializeComponent();
      }
   }
}
