/*
 * Wraps a read-only boolean device setting; UpdateSetting raises PropertyChanged for "Value" so
 * bound views read the wrapped setting again.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using Thorlabs.MotionControl.XA;

   public class ReadOnlyBooleanDeviceSetting : DeviceSetting
   {
      private ReadOnlyBooleanSetting m_BooleanSetting;

      public ReadOnlyBooleanDeviceSetting(string displayName, ReadOnlyBooleanSetting setting)
         : base(displayName, setting)
      {
         this.m_BooleanSetting = setting;
      }

      public bool Value
      {
         get
         {
            return this.m_BooleanSetting.Value;
         }
      }

      public override void UpdateSetting()
      {
         this.OnPropertyChanged("Value");
      }
   }
}
