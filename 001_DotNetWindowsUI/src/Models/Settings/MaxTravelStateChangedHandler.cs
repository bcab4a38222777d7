/*
 * Refreshes the joystick preset-position and step-size settings when the device reports a
 * max-travel change. It also runs on any call whose event args are null. The device's max travel
 * is read once, and each setting's CanConvert is then set from it. IsMatch limits the handler to
 * devices with both IMaxTravel and IKpcMmiParams.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System;
   using System.Collections.Generic;
   using DotNet_Windows_UI.Interfaces;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;
   using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

   class MaxTravelStateChangedHandler : IDeviceSettingStateChangedHandler, IDeviceFilter
   {
      public bool IsMatch(IDevice device)
      {
         return device is IMaxTravel && device is IKpcMmiParams;
      }

      private void RefreshJoystickPositionSettingStates(IDevice device, IReadOnlyList<DeviceSetting> deviceSettings)
      {
         // Only settings with these names that are EditableConvertedDoubleDeviceSetting instances
         // are returned.
         IReadOnlyList<EditableConvertedDoubleDeviceSetting> settings = DeviceSetting.GetMatchingSettings<EditableConvertedDoubleDeviceSetting>(deviceSettings, new[] { "joystick.presetPosition1", "joystick.presetPosition2", "joystick.positionStepSize" });
         // Returning early means the device is not queried for max travel when none of these
         // settings is present.
         if (settings.Count == 0)
         {
            return;
         }

         // We can set can convert on all these as they are all on the same MMI.
         long maxTravel = ((IMaxTravel)device).GetMaxTravel(TimeSpan.Zero);
         foreach (EditableConvertedDoubleDeviceSetting setting in settings)
         {
            // Example: a max travel of 0 sets CanConvert to false on all three settings, and any
            // positive value sets it to true. UpdateSetting then makes bound views read the
            // settings again.
            setting.CanConvert = maxTravel > 0;
            setting.UpdateSetting();
         }
      }

      public void UpdateSettingsFromNotification(IDevice device, IReadOnlyList<DeviceSetting> deviceSettings, NotificationRaisedEventArgs e)
      {
         if (device == null)
         {
            throw new ArgumentNullException(nameof(device));
         }

         if (deviceSettings == null)
         {
            throw new ArgumentNullException(nameof(deviceSettings));
         }

         // Null event args refresh unconditionally; every other notification ID is ignored.
         if (e == null || e.NotificationId == NotificationId.PiezoMaxTravelChanged)
         {
            this.RefreshJoystickPositionSettingStates(device, deviceSettings);
         }
      }
   }
}
