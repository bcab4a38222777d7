/*
 * Shows a read-only integer device setting in physical units. The raw value goes through
 * IUnitConverter, is rounded with DoubleValueRounder, and is formatted with the fixed number of
 * decimal places chosen for its scale type.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using DotNet_Windows_UI.Common;
   using Thorlabs.MotionControl.XA;

   public class ReadOnlyConvertedDoubleDeviceSetting : DeviceSetting
   {
      private readonly ReadOnlyIntegerSetting m_IntegerSetting;
      private readonly IUnitConverter m_IUnitConverter;
      private readonly int m_DecimalPlaces;

      public ReadOnlyConvertedDoubleDeviceSetting(
         string displayName,
         ReadOnlyIntegerSetting setting,
         IUnitConverter unitConverter)
         : base(displayName, setting)
      {
         this.m_IntegerSetting = setting;
         this.m_IUnitConverter = unitConverter;

         // The unit text comes from the converter's preferred physical unit, not from the
         // setting's own Unit.
         Unit unit = unitConverter.GetPreferredPhysicalUnit(setting.ScaleType);
         this.UnitDisplayString = DisplayUnitsHelper.GetScaleUnitString(setting.ScaleType, unit);

         // Computed once, so the displayed precision stays fixed for this instance.
         this.m_DecimalPlaces = DoubleValueRounder.DecimalPlaces(this.m_IntegerSetting.ScaleType);
      }

      public string ValueToDisplay
      {
         get
         {
            // The long value is cast to int before conversion.
            double physicalValue = this.m_IUnitConverter.FromDeviceUnitToPhysical(this.m_IntegerSetting.ScaleType, (int)this.m_IntegerSetting.Value).Value;
            double roundedValue = DoubleValueRounder.Round(physicalValue, this.m_IntegerSetting.ScaleType);
            // Example: with 3 decimal places the format is "F3", so 1.5 shows as "1.500", using
            // the current culture's decimal separator.
            return roundedValue.ToString(string.Format("F{0}", this.m_DecimalPlaces));
         }
      }

      /// <summary>
      /// Raises the event for "ValueToDisplay", the property views bind to here.
      /// </summary>
      public override void UpdateSetting()
      {
         this.OnPropertyChanged("ValueToDisplay");
      }
   }
}
