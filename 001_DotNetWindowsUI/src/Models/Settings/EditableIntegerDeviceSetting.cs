/*
 * Exposes an editable integer device setting with its bounds and its unit text. Each write to
 * Value goes through the OnUserValueChanging veto first, and then through OnUserValueChanged.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using DotNet_Windows_UI.Common;
   using Thorlabs.MotionControl.XA;

   public class EditableIntegerDeviceSetting : EditableDeviceSetting
   {
      private readonly long m_InitValue;
      private readonly EditableIntegerSetting m_IntegerSetting;

      public EditableIntegerDeviceSetting(string displayName, EditableIntegerSetting setting)
         : base(displayName, setting)
      {
         this.m_IntegerSetting = setting;
         // Read through Value after the field is set; this is the value that Restore writes back.
         this.m_InitValue = this.Value;
         this.UnitDisplayString = DisplayUnitsHelper.GetScaleUnitString(setting.ScaleType, setting.Unit);
      }

      public long Max
      {
         get
         {
            // With no declared maximum this returns long.MaxValue, so the upper bound is
            // effectively open; Min works the same way with long.MinValue.
            return this.m_IntegerSetting.HasMaximum ? this.m_IntegerSetting.MaximumValue : long.MaxValue;
         }
      }

      public long Min
      {
         get
         {
            return this.m_IntegerSetting.HasMinimum ? this.m_IntegerSetting.MinimumValue : long.MinValue;
         }
      }

      public long Value
      {
         get
         {
            return this.m_IntegerSetting.Value;
         }
         set
         {
            // Writing the value it already holds does nothing and calls no hook.
            if (this.m_IntegerSetting.Value != value)
            {
               long _OriginalValue = this.m_IntegerSetting.Value;

               if (this.OnUserValueChanging(_OriginalValue, value))
               {
                  this.m_IntegerSetting.Value = value;
                  this.OnUserValueChanged(_OriginalValue, value);
               }
            }
         }
      }

      /// <summary>
      /// Bypasses the hooks and raises no property-changed event; UpdateSetting raises that event.
      /// </summary>
      public override void Restore()
      {
         this.m_IntegerSetting.Value = this.m_InitValue;
      }

      public override void UpdateSetting()
      {
         this.OnPropertyChanged("Value");
      }
   }
}
