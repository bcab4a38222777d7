/*
 * Refreshes the joystick voltage settings when the device reports an IO-settings change. Each
 * refreshed setting raises its property-changed event so bound views read the device again. The
 * handler runs on every call whose event args are null. IsMatch lets the dispatcher skip devices
 * without IKpcIoSettingsParams.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System;
   using System.Collections.Generic;
   using DotNet_Windows_UI.Interfaces;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;
   using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

   class MaxOutputVoltageStateChangedHandler : IDeviceSettingStateChangedHandler, IDeviceFilter
   {
      public bool IsMatch(IDevice device)
      {
         return device is IKpcIoSettingsParams;
      }

      private void RefreshJoystickVoltageSettingStates(IDevice device, IReadOnlyList<DeviceSetting> deviceSettings)
      {
         // Picks out only the listed joystick settings from the device's list, as
         // EditableDeviceSetting instances.
         IReadOnlyList<EditableDeviceSetting> settings = DeviceSetting.GetMatchingSettings<EditableDeviceSetting>(deviceSettings, new[] { "joystick.presetVoltage1", "joystick.presetVoltage2", "joystick.voltageStepSize" });
         foreach (EditableDeviceSetting setting in settings)
         {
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
         if (e == null || e.NotificationId == NotificationId.PiezoKpcIoSettingsChanged)
         {
            this.RefreshJoystickVoltageSettingStates(device, deviceSettings);
         }
      }
   }
}
