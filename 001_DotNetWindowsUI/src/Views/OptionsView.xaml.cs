/*
 * Options window code-behind; its constructor only loads the XAML-defined layout.
 */
namespace DotNet_Windows_UI.Views
{
   using System.Windows;

   public partial class OptionsView : Window
   {
      public OptionsView()
      {
         this.InitializeComponent();
      }
   }
}
