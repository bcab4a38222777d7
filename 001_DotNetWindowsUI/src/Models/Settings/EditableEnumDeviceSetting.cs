/*
 * Shows an integer device setting as one of a set of named choices. The name-to-number map is
 * parsed once in the constructor from the provider's discrete-values text by ParseJson, and it is
 * inverted for lookups in the other direction. The getter turns the current number into its name.
 * The setter turns a chosen name back into a number and writes it only when the change hook
 * agrees.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System.Collections.Generic;
   using System.Linq;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;

   public class EditableEnumDeviceSetting : EditableDeviceSetting
   {
      private readonly Dictionary<string, long> m_EnumStringToValueDictionary;
      private readonly long m_InitValue;
      private readonly Dictionary<long, string> m_ValueToEnumStringDictionary;
      
      private EditableIntegerSetting m_IntegerSetting;

      public EditableEnumDeviceSetting(string displayName, EditableIntegerSetting setting, ISettingsProvider settingsProvider)
         : base(displayName, setting)
      {
         this.m_IntegerSetting = setting;
         // Captured before any edit so that Restore can return to it.
         this.m_InitValue = this.m_IntegerSetting.Value;

         this.m_EnumStringToValueDictionary = ParseJson(settingsProvider.Settings.GetSettingDiscreteValues(setting.Name));

         // ToDictionary throws ArgumentException if two names share the same number.
         this.m_ValueToEnumStringDictionary = this.m_EnumStringToValueDictionary.ToDictionary(x => x.Value, x => x.Key);
      }

      public string[] AvailableValues
      {
         get
         {
            return this.m_EnumStringToValueDictionary.Keys.ToArray();
         }
      }

      public string Value
      {
         get
         {
            // Throws KeyNotFoundException if the device holds a number that is not in the
            // discrete-value list.
            return this.m_ValueToEnumStringDictionary[this.m_IntegerSetting.Value];
         }
         set
         {
            long _OriginalValue = this.m_IntegerSetting.Value;
            // An unknown name throws KeyNotFoundException before anything is written.
            long _NewValue = this.m_EnumStringToValueDictionary[value];

            // The && short-circuits, so the changing hook is not called when the chosen name maps
            // to the current number.
            if (_OriginalValue != _NewValue && this.OnUserValueChanging(_OriginalValue, _NewValue))
            {
               this.m_IntegerSetting.Value = _NewValue;
               this.OnUserValueChanged(_OriginalValue, _NewValue);
            }
         }
      }

      public override void Restore()
      {
         // Writes straight to the setting without the hooks or a property-changed event; call
         // UpdateSetting afterwards to refresh the display.
         this.m_IntegerSetting.Value = this.m_InitValue;
      }

      public override void UpdateSetting()
      {
         this.OnPropertyChanged("Value");
      }

      /// <summary>
      /// Swaps the wrapped setting but keeps the maps and the initial value built from the
      /// constructor's setting.
      /// </summary>
      public void UpdateInternalSetting(EditableIntegerSetting setting)
      {
         this.m_IntegerSetting = setting;
         this.OnPropertyChanged("Value");
      }
   }

}
