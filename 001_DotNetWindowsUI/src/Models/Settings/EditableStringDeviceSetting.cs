/*
 * Wraps an editable string device setting. A write of the same value is skipped, and
 * OnUserValueChanging can veto any other write before it reaches the setting.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using Thorlabs.MotionControl.XA;

   public class EditableStringDeviceSetting : EditableDeviceSetting
   {
      private readonly string m_InitValue;
      private readonly EditableStringSetting m_StringSetting;

      public EditableStringDeviceSetting(string displayName, EditableStringSetting setting)
         : base(displayName, setting)
      {
         this.m_StringSetting = setting;
         this.m_InitValue = this.Value;
      }

      public string Value
      {
         get
         {
            return this.m_StringSetting.Value;
         }
         set
         {
            // The string != operator compares contents ordinally, not by reference.
            if (this.m_StringSetting.Value != value)
            {
               string _OriginalValue = this.m_StringSetting.Value;

               if (this.OnUserValueChanging(_OriginalValue, value))
               {
                  this.m_StringSetting.Value = value;
                  this.OnUserValueChanged(_OriginalValue, value);
               }
            }
         }
      }

      public override void Restore()
      {
         // Unlike the integer and enum wrappers, Restore goes through the Value setter. The hooks
         // therefore run and can veto it, and nothing happens if the value already matches.
         this.Value = this.m_InitValue;
      }

      public override void UpdateSetting()
      {
         this.OnPropertyChanged("Value");
      }
   }

}
