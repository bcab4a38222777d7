/*
 * Sends a device-setting state-change notification to each handler in a fixed list, in list order.
 * A handler that also implements IDeviceFilter is skipped when its IsMatch rejects the device.
 * Because the dispatcher implements the same handler interface, it can be used wherever a single
 * handler is expected.
 */
namespace DotNet_Windows_UI.Models.Settings
{
   using System;
   using System.Collections.Generic;
   using Thorlabs.MotionControl.XA;
   using Thorlabs.MotionControl.XA.DeviceFeatures;

   internal class DeviceSettingStateChangedDispatcher : IDeviceSettingStateChangedHandler
   {
      private readonly IReadOnlyList<IDeviceSettingStateChangedHandler> m_Handlers;

      /// <summary>
      /// The handler list is kept as given and read on every notification, so its order decides the
      /// order in which handlers run.
      /// </summary>
      public DeviceSettingStateChangedDispatcher(IReadOnlyList<IDeviceSettingStateChangedHandler> handlers)
      {
         if (handlers == null)
         {
            throw new ArgumentNullException(nameof(handlers));
         }

         this.m_Handlers = handlers;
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

         foreach (IDeviceSettingStateChangedHandler handler in this.m_Handlers)
         {
            // Handlers that do not implement the filter interface receive every device.
            if (handler is DotNet_Windows_UI.Interfaces.IDeviceFilter deviceFilter)
            {
               if (!deviceFilter.IsMatch(device))
               {
                  continue;
               }
            }

            // The event args go through unchecked and may be null; the handlers here treat null as
            // a request to refresh unconditionally.
            handler.UpdateSettingsFromNotification(device, deviceSettings, e);
         }
      }
   }
}
