/*
 * Gathers the error and warning messages for a setting edit from the feature providers that apply
 * to a device. RegisterDevice must run first: it caches the providers whose IsMatch accepts the
 * device, and both Try methods consult only that cache. The committed and uncommitted checks share
 * one private routine. That routine asks each cached provider in turn and joins their messages in
 * provider order. UnregisterDevice drops the cached entry, so later checks for that device report
 * nothing.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using DotNet_Windows_UI.Interfaces;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;

   internal class DeviceSettingUserErrorsDispatcher : IDeviceSettingUserErrorsProvider, ISettingUserErrorsProvider
   {
      /// <summary>
      /// The constructor replaces this initial empty list with the caller's list, which is the one
      /// RegisterDevice filters.
      /// </summary>
      private readonly List<IDeviceFeatureUserErrorsProvider> m_DeviceFeatureUserErrorsProvider = new List<IDeviceFeatureUserErrorsProvider>();
      /// <summary>
      /// Keyed by device instance. An entry is only created when at least one provider matches, so
      /// a device with no matching provider has no entry at all.
      /// </summary>
      private readonly Dictionary<IDevice, List<IDeviceFeatureUserErrorsProvider>> m_MatchingDeviceFeatureUserErrorProvidersByDevice = new Dictionary<IDevice, List<IDeviceFeatureUserErrorsProvider>>();

      internal DeviceSettingUserErrorsDispatcher(List<IDeviceFeatureUserErrorsProvider> deviceFeatureUserErrorsProviders)
      {
         if (deviceFeatureUserErrorsProviders == null)
         {
            throw new ArgumentNullException(nameof(deviceFeatureUserErrorsProviders));
         }
         this.m_DeviceFeatureUserErrorsProvider = deviceFeatureUserErrorsProviders;
      }

      public void RegisterDevice(IDevice device)
      {
         if (device == null)
         {
            throw new ArgumentNullException(nameof(device));
         }

         // Calling RegisterDevice twice for the same device appends the matching providers again,
         // so their messages would then be collected twice per check.
         foreach (var featureHandler in this.m_DeviceFeatureUserErrorsProvider.Where(f => f.IsMatch(device)))
         {
            if (!this.m_MatchingDeviceFeatureUserErrorProvidersByDevice.TryGetValue(device, out List<IDeviceFeatureUserErrorsProvider> providers))
            {
               providers = new List<IDeviceFeatureUserErrorsProvider>();
               this.m_MatchingDeviceFeatureUserErrorProvidersByDevice.Add(device, providers);
            }

            providers.Add(featureHandler);
         }
      }

      public void UnregisterDevice(IDevice device)
      {
         if (device == null)
         {
            throw new ArgumentNullException(nameof(device));
         }

         // Removing a device that was never registered returns false and does not throw.
         this.m_MatchingDeviceFeatureUserErrorProvidersByDevice.Remove(device);
      }

      /// <summary>
      /// Shared body of the committed and uncommitted checks; the flag only chooses which provider
      /// method is called.
      /// </summary>
      private bool TryGetErrorAndWarningNotifications(bool committed, ISettingsProvider settingsProvider, string settingName, object oldValue, object newValue, out string[] errors, out string[] warnings)
      {
         // The settings provider must be the registered device itself. A null provider also fails
         // this pattern, so it raises ArgumentException rather than ArgumentNullException.
         if (!(settingsProvider is IDevice device))
         {
            throw new ArgumentException("DeviceSettingUserErrorsDispatcher will only function with a device settings provider");
         }

         if (string.IsNullOrEmpty(settingName))
         {
            throw new ArgumentException("settingName cannot be null or empty", nameof(settingName));
         }

         // For an unregistered device the outputs are null. A registered device with no messages
         // gets empty arrays instead; both cases return false.
         if (!this.m_MatchingDeviceFeatureUserErrorProvidersByDevice.TryGetValue(device, out List<IDeviceFeatureUserErrorsProvider> featureProviders))
         {
            errors = null;
            warnings = null;
            return false;
         }

         var errorsList = new List<string>();
         var warningsList = new List<string>();
         foreach (var provider in featureProviders)
         {
            var result = false;
            string[] providerError;
            string[] providerWarning;
            if (committed)
            {
               result = provider.TryGetCommittedErrorAndWarningNotifications(settingsProvider, settingName, oldValue, newValue, out providerError, out providerWarning);
            }
            else
            {
               result = provider.TryGetUncommittedErrorAndWarningNotifications(settingsProvider, settingName, oldValue, newValue, out providerError, out providerWarning);
            }

            // A provider's output arrays are read only when it returned true, because the
            // providers here leave them null when they return false.
            if (result)
            {
               if (errorsList != null)
               {
                  errorsList.AddRange(providerError);
               }

               if (warningsList != null)
               {
                  warningsList.AddRange(providerWarning);
               }
            }
         }

         errors = errorsList.ToArray();
         warnings = warningsList.ToArray();
         // Example: one provider returns true with one warning and another returns false; errors
         // is then empty, warnings has one entry, and the result is true.
         return errorsList.Count > 0 || warningsList.Count > 0;
      }

      /// <summary>
      /// The setting path is passed on as the setting name, so it must be non-empty.
      /// </summary>
      public bool TryGetCommittedErrorAndWarningNotifications(ISettingsProvider settingsProvider, string settingPath, object oldValue, object newValue, out string[] errors, out string[] warnings)
      {
         return this.TryGetErrorAndWarningNotifications(true, settingsProvider, settingPath, oldValue, newValue, out errors, out warnings);
      }

      public bool TryGetUncommittedErrorAndWarningNotifications(ISettingsProvider settingsProvider, string settingPath, object oldValue, object newValue, out string[] errors, out string[] warnings)
      {
         return this.TryGetErrorAndWarningNotifications(false, settingsProvider, settingPath, oldValue, newValue, out errors, out warnings);
      }
   }
}
