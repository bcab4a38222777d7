namespace DotNet_Windows_UI.Models.Settings
{
   using System.Collections.Generic;
   using Thorlabs.MotionControl.XA;

   /// <summary>
   /// Updates the state of a device's settings after a device notification, or for all of them
   /// when the notification is null.
   /// </summary>
   public interface IDeviceSettingStateChangedHandler
   {
      void UpdateSettingsFromNotification(IDevice device, IReadOnlyList<DeviceSetting> deviceSettings, NotificationRaisedEventArgs e);
   }
}
