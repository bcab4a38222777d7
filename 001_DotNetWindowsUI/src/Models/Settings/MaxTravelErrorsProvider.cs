/*
 * Rejects an uncommitted edit that sets "travelRange.maximumTravel" to zero while the device's
 * closed-loop position-control status reads true. The rejection is reported as an error and never
 * as a warning. The committed check never reports anything.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System;
   using System.Collections.Generic;
   using DotNet_Windows_UI.Interfaces;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;
   using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

   class MaxTravelErrorsProvider : IDeviceFeatureUserErrorsProvider
   {
      public bool IsMatch(IDevice device)
      {
         // Both interfaces are required because the check reads max-travel settings and status
         // items from the same device.
         return device is IMaxTravel && device is IStatusItems;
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

         // The cast throws InvalidCastException if the provider is not an IStatusItems; through
         // the dispatcher the provider is the matched device.
         IStatusItems statusItems = (IStatusItems)settingsProvider;

         var errorsList = new List<string>();
         // Values of any other type, and all other setting names, pass with no errors.
         if (settingName == "travelRange.maximumTravel" && newValue is Int64)
         {
            Int64 newMaxTravel = (Int64)newValue;
            // The status item is only queried when the new value is zero, because of the &&
            // short-circuit.
            if (newMaxTravel == 0 && statusItems.GetStatusItem(StatusItemId.ClosedLoopPositionControl).GetBoolean())
            {
               errorsList.Add("You must be in open loop mode to set maximum travel to zero.");
            }
         }

         errors = errorsList.ToArray();
         // Warnings are always an empty array, so a true result always means at least one error.
         warnings = Array.Empty<string>();
         return errorsList.Count > 0;
      }

      /// <summary>
      /// Always returns false with null outputs.
      /// </summary>
      public bool TryGetCommittedErrorAndWarningNotifications(ISettingsProvider settingsProvider, string settingPath, object oldValue, object newValue, out string[] errors, out string[] warnings)
      {
         errors = null;
         warnings = null;
         return false;
      }
   }
}
