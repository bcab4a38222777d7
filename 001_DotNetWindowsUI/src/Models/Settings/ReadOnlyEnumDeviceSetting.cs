/*
 * Shows a read-only integer device setting as its name from the discrete-value list. Unlike the
 * editable enum wrapper, it fetches and parses that list again on every read of Value.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System.Linq;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;

   public class ReadOnlyEnumDeviceSetting : DeviceSetting
   {
      private readonly ISettingsProvider m_ISettingsProvider;
      private ReadOnlyIntegerSetting m_Setting;

      public ReadOnlyEnumDeviceSetting(string displayName, ReadOnlyIntegerSetting setting, ISettingsProvider settingsProvider)
         : base(displayName, setting)
      {
         this.m_ISettingsProvider = settingsProvider;
         this.m_Setting = setting;
      }

      public string Value
      {
         get
         {
            string discreteValues = this.m_ISettingsProvider.Settings.GetSettingDiscreteValues(this.m_Setting.Name);
            var stringToValue = ParseJson(discreteValues);
            // ToDictionary throws ArgumentException if two names share the same number.
            var valueToString = stringToValue.ToDictionary(x => x.Value, x => x.Key);
            // Throws KeyNotFoundException when the current number has no name in the list.
            return valueToString[this.m_Setting.Value];
         }
      }

      public override void UpdateSetting()
      {
         this.OnPropertyChanged("Value");
      }
   }
}
