/*
 * Wraps a read-only integer device setting and builds its unit text once in the constructor from
 * the setting's scale type and unit. UpdateSetting raises PropertyChanged for "Value" so bound
 * views read the wrapped setting again.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using DotNet_Windows_UI.Common;
   using Thorlabs.MotionControl.XA;

   public class ReadOnlyIntegerDeviceSetting : DeviceSetting
   {
      private ReadOnlyIntegerSetting m_IntegerSetting;

      public ReadOnlyIntegerDeviceSetting(string displayName, ReadOnlyIntegerSetting setting)
         : base(displayName, setting)
      {
         this.m_IntegerSetting = setting;
         this.UnitDisplayString = DisplayUnitsHelper.GetScaleUnitString(setting.ScaleType, setting.Unit);
      }

      public long Value
      {
         get
         {
            return this.m_IntegerSetting.Value;
         }
      }

      public override void UpdateSetting()
      {
         this.OnPropertyChanged("Value");
      }
   }
}
