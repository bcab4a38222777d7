/*
 * Warns about an uncommitted edit to "outputVoltage.hardwareVoltageMode" when the new value
 * exceeds 75, for devices that implement IKpcIoSettingsParams. The committed check never reports
 * anything.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System;
   using System.Collections.Generic;
   using DotNet_Windows_UI.Interfaces;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;
   using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

   class IoSettingsParamsErrorsProvider : IDeviceFeatureUserErrorsProvider
   {
      /// <summary>
      /// The comparison below uses a strict &gt;, so a value of exactly 75 raises no warning.
      /// </summary>
      private const long HardwareVoltageMode_WarningThreshold = 75;

      public bool IsMatch(IDevice device)
      {
         return device is IKpcIoSettingsParams;
      }

      public bool TryGetUncommittedErrorAndWarningNotifications(ISettingsProvider settingsProvider, string settingName, object oldValue, object newValue, out string[] errors, out string[] warnings)
      {
         if (settingsProvider == null)
         {
            throw new ArgumentNullException(nameof(settingsProvider));
         }

         if (String.IsNullOrEmpty(settingName))
         {
            throw new ArgumentException("settingName cannot be null or empty");
         }

         errors = null;
         warnings = null;
         Int64 newSettingValue;
         // Only a boxed Int64 passes; any other type, including a boxed int, returns false with
         // null outputs.
         if (newValue is Int64)
         {
            newSettingValue = (Int64)newValue;
         }
         else
         {
            return false;
         }

         var warningsList = new List<string>();
         // Example: a new value of 100L for this setting gives one warning and true; 75L gives an
         // empty array and false.
         if (settingName == "outputVoltage.hardwareVoltageMode" && newSettingValue > HardwareVoltageMode_WarningThreshold)
         {
            warningsList.Add("Setting a maximum voltage higher than 75V may cause damage to the piezo actuator.");
         }

         // This provider never reports errors, so errors is always an empty array here rather than
         // null.
         errors = Array.Empty<string>();
         warnings = warningsList.ToArray();
         return warningsList.Count > 0;
      }

      /// <summary>
      /// Always returns false with null outputs, whatever the input.
      /// </summary>
      public bool TryGetCommittedErrorAndWarningNotifications(ISettingsProvider settingsProvider, string settingPath, object oldValue, object newValue, out string[] errors, out string[] warnings)
      {
         errors = null;
         warnings = null;
         return false;
      }
   }
}
