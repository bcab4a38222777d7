/*
 * Wraps a read-only string device setting; UpdateSetting raises PropertyChanged for "Value" so
 * bound views read the wrapped setting again.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using Thorlabs.MotionControl.XA;

   public class ReadOnlyStringDeviceSetting : DeviceSetting
   {
      private ReadOnlyStringSetting m_StringSetting;

      public ReadOnlyStringDeviceSetting(string displayName, ReadOnlyStringSetting setting)
         : base(displayName, setting)
      {
         this.m_StringSetting = setting;
      }

      public string Value
      {
         get
         {
            return this.m_StringSetting.Value;
         }
      }

      public override void UpdateSetting()
      {
         this.OnPropertyChanged("Value");
      }
   }
}
