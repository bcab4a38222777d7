namespace DotNet_Windows_UI.Models.Settings
{
   using System.Collections.Generic;

   /// <summary>
   /// A named group whose items can be device settings or nested groups.
   /// </summary>
   public class SettingGroup
   {
      public SettingGroup(string groupName)
      {
         this.GroupName = groupName;
      }

      public string GroupName { get; }

      /// <summary>
      /// Typed as object so that settings and groups can be mixed; items of any other type are
      /// ignored when the group is flattened.
      /// </summary>
      public List<object> DeviceSettings { get; } = new List<object>();

      /// <summary>
      /// Flattens the group depth-first, in item order. Example: [A, group[B, C], D] gives A, B, C,
      /// D. A group that contains itself would recurse without end.
      /// </summary>
      public IEnumerable<DeviceSetting> GetCollapsedDeviceSettings()
      {
         List<DeviceSetting> outputList = new List<DeviceSetting>();
         foreach (var item in this.DeviceSettings)
         {
            if (item is SettingGroup group)
            {
               outputList.AddRange(group.GetCollapsedDeviceSettings());
            }

            if (item is DeviceSetting deviceSetting)
            {
               outputList.Add(deviceSetting);
            }
         }

         return outputList;
      }
   }
}
