namespace DotNet_Windows_UI.Views.DeviceWindow.StatusDisplay
{
   using System.Windows;
   using System.Windows.Controls;

   public partial class GeneralStatusView : UserControl
   {
      /// <summary>
      /// Marks the monitor the device window shows as its main one. It binds two-way by default,
      /// so that when the device window clears the flag on a monitor whose view model sets it,
      /// the binding stays and passes the change back.
      /// </summary>
      public static readonly DependencyProperty IsPrimaryProperty =
         DependencyProperty.Register("IsPrimary", typeof(bool), typeof(GeneralStatusView),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

      public GeneralStatusView()
      {
         this.InitializeComponent();
      }

      public bool IsPrimary
      {
         get { return (bool)this.GetValue(IsPrimaryProperty); }
         set { this.SetValue(IsPrimaryProperty, value); }
      }
   }
}
