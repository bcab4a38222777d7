using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Controls.CustomMessageBox;
using DotNet_Windows_UI.Enums;
using DotNet_Windows_UI.Interfaces;
using DotNet_Windows_UI.Models.Settings;
using Microsoft.Win32;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels
{
  /// <summary>
  /// Shows the device's settings as a tree of SettingGroup objects built from their display-name
  /// paths. Edits can be vetoed while uncommitted, committed edits only report messages, and Cancel
  /// restores every editable setting before closing.
  /// </summary>
  public class DeviceSettingsViewModel : BindableBase, IClosable, IDisposable
  {
    private readonly Dispatcher _dispatcher;
    private readonly IDevice _device;
    private readonly IHardwareInfo _iHardwareInfo;
    private readonly INotificationRaised _iNotificationRaised;
    private readonly ImageSource _parentDeviceImage;
    private readonly string _parentPartNumber;
    private readonly ISettingsProvider _settingsProvider;
    private readonly IDeviceSettingUserErrorsProvider _deviceSettingUserErrorsProvider;
    private readonly IDeviceSettingStateChangedHandler _deviceSettingStateChangedHandler;
    private const string ErrorTitleDescription = "Settings Error(s)";
    private const string WarningTitleDescription = "Settings Warning(s)";
    private const string CommitComfirmationMessage = "Are you sure you wish to change this setting?";

    /// <summary>
    /// Gets the setting groups.
    /// </summary>
    public ObservableCollection<SettingGroup> SettingGroups { get; } = new ObservableCollection<SettingGroup>();

    /// <summary>
    /// Instantiates a new instance of the <see cref="DeviceSettingsViewModel"/> class.
    /// </summary>
    public DeviceSettingsViewModel(Dispatcher dispatcher, IDevice device, ImageSource parentDeviceImage, string parentPartNumber, IDeviceSettingUserErrorsProvider deviceSettingUserErrorsProvider, IDeviceSettingStateChangedHandler deviceSettingStateChangedHandler)
    {
      _dispatcher = dispatcher;
      _device = device;
      _parentPartNumber = parentPartNumber;
      _parentDeviceImage = parentDeviceImage;
      _deviceSettingUserErrorsProvider = deviceSettingUserErrorsProvider;
      _deviceSettingStateChangedHandler = deviceSettingStateChangedHandler;

      // The device must implement IHardwareInfo, INotificationRaised and ISettingsProvider, and
      // the constructor throws if any is missing. The provider and handler arguments may be null.
      _iHardwareInfo = _device as IHardwareInfo;
      _iNotificationRaised = _device as INotificationRaised;
      _settingsProvider = _device as ISettingsProvider;

      if (_iHardwareInfo == null)
      {
        throw new ArgumentNullException("_iHardwareInfo cannot be null.");
      }
      if (_iNotificationRaised == null)
      {
        throw new ArgumentNullException("_iNotificationRaised cannot be null.");
      }
      if (_settingsProvider == null)
      {
        throw new ArgumentNullException("_settingsProvider cannot be null.");
      }

      // Paired with UnregisterDevice in Dispose. With a null provider, the value-change handlers
      // below skip all error and warning checks.
      deviceSettingUserErrorsProvider?.RegisterDevice(device);

      LoadCommand = new DelegateCommand(LoadCommandExecute);
      SaveCommand = new DelegateCommand(SaveCommandExecute);
      OKCommand = new DelegateCommand(OKCommandExecute);
      CancelCommand = new DelegateCommand(CancelCommandExecute);

      // The tree is built before subscribing, so OnNotificationRaised never walks a half-built
      // SettingGroups from this instance.
      GetSettings();

      _iNotificationRaised.NotificationRaised += OnNotificationRaised;
    }

    #region IDisposable Members

    /// <summary>
    /// Undoes the constructor's registration and subscription. Per-setting handlers are detached
    /// only by ResetSettings.
    /// </summary>
    public void Dispose()
    {
      _deviceSettingUserErrorsProvider?.UnregisterDevice(_device);
      _iNotificationRaised.NotificationRaised -= OnNotificationRaised;
    }

    #endregion //IDisposable Members
    #region IClosable Members

    public event EventHandler CloseRequest;

    #endregion //IClosable Members
    /// <summary>
    /// Gets the command to raise when the cancel button is clicked.
    /// </summary>
    public ICommand CancelCommand { get; private set; }

    /// <summary>
    /// Gets the command to raise when the load button is clicked.
    /// </summary>
    public ICommand LoadCommand { get; private set; }

    /// <summary>
    /// Gets the command to raise when the OK button is clicked.
    /// </summary>
    public ICommand OKCommand { get; private set; }

    /// <summary>
    /// Gets the command to raise when the save button is clicked.
    /// </summary>
    public ICommand SaveCommand { get; private set; }

    /// <summary>
    /// Gets the device's image.
    /// </summary>
    /// <returns>The device's image.</returns>
    public ImageSource DeviceImage
    {
      // A parent image, when given, takes precedence over the device's own icon.
      get { return _parentDeviceImage ?? DeviceHelper.GetDeviceIcon(_device); }
    }

    /// <summary>
    /// Gets the prerelease label (if any).
    /// </summary>
    public string PrereleaseLabel
    {
      get { return ApplicationHelper.GetPrereleaseLabel(); }
    }

    /// <summary>
    /// Gets the window title.
    /// </summary>
    /// <returns>The window title.</returns>
    public string Title
    {
      get
      {
        const string titleTag = "Settings - ";
        if (!String.IsNullOrEmpty(_parentPartNumber))
        {
          return titleTag + DeviceHelper.GetDeviceName(_device, _parentPartNumber);
        }
        return titleTag + DeviceHelper.GetDeviceName(_device);
      }
    }

    /// <summary>
    /// Displays any user errors or warnings that have occured after committing a setting.
    /// </summary>
    /// <param name="errors">Errors.</param>
    /// <param name="warnings">Warnings.</param>
    /// <returns><c>true</c> if the user presses OK (i.e. no errors to display); otherwise <c>false</c>.</returns>
    private static bool DisplayCommittedUserErrorsOrWarnings(string[] errors, string[] warnings)
    {
      return DisplayUserErrorsOrWarnings(true, errors, warnings);
    }

    /// <summary>
    /// Displays any user errors or warnings that have occured.
    /// </summary>
    /// <param name="committed">Committed.</param>
    /// <param name="errors">Errors.</param>
    /// <param name="warnings">Warnings.</param>
    /// <returns><c>true</c> if the user presses OK (i.e. no errors to display); otherwise <c>false</c>.</returns>
    private static bool DisplayUserErrorsOrWarnings(bool committed, string[] errors, string[] warnings)
    {
      // Errors always block the change whatever the user clicks. Warnings block only when the user
      // declines.
      if (errors != null && errors.Any())
      {
        GetUserResult(committed, true, errors);
        return false;
      }

      // Null or empty warnings count as accepted.
      return warnings == null || !warnings.Any() || GetUserResult(committed, false, warnings);
    }

    /// <summary>
    /// Gets the user result from the specified messages.
    /// </summary>
    /// <param name="committed">Committed.</param>
    /// <param name="error">Error.</param>
    /// <param name="messages">Messages.</param>
    /// <returns><c>true</c> if the user pressed the OK button; otherwise <c>false</c>.</returns>
    private static bool GetUserResult(bool committed, bool error, string[] messages)
    {
      // Only uncommitted warnings ask for confirmation with OK/Cancel. Errors and committed
      // messages just inform, with a single OK button.
      bool showConfirmation = !committed && !error;
      var displayMessages = new List<string>(messages);
      if (showConfirmation)
      {
        displayMessages.Add(Environment.NewLine);
        displayMessages.Add(CommitComfirmationMessage);
      }

      return CustomMessageBox.Show(
        string.Join(Environment.NewLine, displayMessages),
        error ? ErrorTitleDescription : WarningTitleDescription,
        showConfirmation ? MessageBoxButtonType.OKCancel : MessageBoxButtonType.OK,
        error ? MessageBoxImage.Error : MessageBoxImage.Warning)
        == MessageBoxResult.OK;
    }

    /// <summary>
    /// Method invoked when the cancel command is raised.
    /// </summary>

    private void CancelCommandExecute()
    {
      // Breadth-first over nested groups. Every non-group editable setting is restored; other
      // settings are left as they are.
      var settingGroupQueue = new Queue<SettingGroup>(SettingGroups);
      while (settingGroupQueue.Count != 0)
      {
        foreach (var deviceSetting in settingGroupQueue.Dequeue().DeviceSettings)
        {
          var groupSetting = deviceSetting as SettingGroup;
          if (groupSetting != null)
          {
            settingGroupQueue.Enqueue(groupSetting);
          }
          else
          {
            (deviceSetting as EditableDeviceSetting)?.Restore();
          }
        }
      }
      CloseRequest?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Adds the setting to group.
    /// </summary>
    /// <param name="settingGroup">The setting group.</param>
    /// <param name="deviceSetting">The device setting.</param>
    private void AddSettingToGroup(SettingGroup settingGroup, DeviceSetting deviceSetting)
    {
      // Each subscription made here is detached in ResetSettings before the tree is rebuilt, so a
      // reload leaves no old setting calling into this view model.
      settingGroup.DeviceSettings.Add(deviceSetting);
      var editableSetting = deviceSetting as EditableDeviceSetting;
      if (editableSetting != null)
      {
        editableSetting.UserValueChanging += OnUserValueChanging;
        editableSetting.UserValueChanged += OnUserValueChanged;
      }
    }

    /// <summary>
    /// Builds the setting group hierarchy.
    /// </summary>
    /// <param name="tempSettingGroups">The temporary setting groups.</param>
    /// <param name="groupHelperRoot">The helper root.</param>
    /// <param name="setting">The setting.</param>
    private void BuildSettingGroupHierarchy(List<SettingGroup> tempSettingGroups, SettingGroupHelper groupHelperRoot, Setting setting)
    {
      // Splits at the last separator: everything before it is the group path, the rest is the
      // setting's name. For example, "A<sep>B<sep>C" gives path "A<sep>B" and name "C". Every
      // display name must contain a separator, because with none LastIndexOf gives -1 and
      // Substring(0, -1) throws.
      var displayName = setting.DisplayName;
      var pathSeparatorIndex = displayName.LastIndexOf(SettingConfiguration.DisplayNamePathSeparator);
      var displayNamePath = displayName.Substring(0, pathSeparatorIndex);
      var settingDisplayName = displayName.Substring(pathSeparatorIndex + 1);

      var deviceSetting = DeviceSettingFactory.Create(
          setting, settingDisplayName, _settingsProvider, _device as IUnitConverter);

      // Walks one helper per path segment and creates missing ones, so settings sharing a prefix
      // land in the same group. Groups appear in the order their path is first seen.
      var currentHelper = groupHelperRoot;
      // For example, path "A<sep>B" creates groups A and B; a later "A<sep>C" reuses A and adds C
      // beside B.
      var names = displayNamePath.Split(SettingConfiguration.DisplayNamePathSeparator);
      for (var i = 0; i < names.Length; i++)
      {
        if (currentHelper.ChildGroups.ContainsKey(names[i]))
        {
          currentHelper = currentHelper.ChildGroups[names[i]];
        }
        else
        {
          var childHelper = new SettingGroupHelper { SettingGroup = new SettingGroup(names[i]) };
          // Top-level groups go into the list that becomes SettingGroups; deeper groups are added
          // as children of their parent group.
          if (currentHelper == groupHelperRoot)
          {
            tempSettingGroups.Add(childHelper.SettingGroup);
          }
          else
          {
            currentHelper.SettingGroup.DeviceSettings.Add(childHelper.SettingGroup);
          }

          currentHelper.ChildGroups.Add(names[i], childHelper);
          currentHelper = childHelper;
        }
      }
      AddSettingToGroup(currentHelper.SettingGroup, deviceSetting);
    }

    /// <summary>
    /// Retrieves all the device settings specified by the setting groups.
    /// </summary>
    /// <typeparam name="TDeviceSetting">The type of the device setting.</typeparam>
    /// <param name="settingGroups">The setting groups.</param>
    /// <returns>List of device settings.</returns>
    private static IReadOnlyList<TDeviceSetting> GetDeviceSettings<TDeviceSetting>(
      IEnumerable<SettingGroup> settingGroups) where TDeviceSetting : DeviceSetting
    {
      // ToList takes a snapshot, so later changes to the groups do not alter the returned list.
      return settingGroups.SelectMany(g => g.GetCollapsedDeviceSettings()).OfType<TDeviceSetting>().ToList().AsReadOnly();
    }

    /// <summary>
    /// Retrieves all the device settings and populates the setting groups.
    /// </summary>
    private void GetSettings()
    {
      // Clears and unsubscribes the old tree first, so a reload after Load replaces the settings
      // instead of appending duplicates.
      ResetSettings();
      //Build device settings hierarchy
      var tempSettingGroups = new List<SettingGroup>();
      var root = new SettingGroupHelper();
      foreach (var setting in _settingsProvider.Settings.GetSettings())
      {
        BuildSettingGroupHierarchy(tempSettingGroups, root, setting);
      }
      // The state handler adjusts the new settings before they are bound. Null is passed because
      // no notification triggered this update.
      _deviceSettingStateChangedHandler?.UpdateSettingsFromNotification(_device, GetDeviceSettings<DeviceSetting>(tempSettingGroups), null);
      //Copy into display collection
      foreach (var settingGroup in tempSettingGroups)
      {
        SettingGroups.Add(settingGroup);
      }
    }

    /// <summary>
    /// Method invoked when the load command is raised.
    /// </summary>
    private void LoadCommandExecute()
    {
      var openFileDialog = new OpenFileDialog
      {
        Filter = "Text file|*.txt|JSON file|*.json"
      };
      if (openFileDialog.ShowDialog() == true)
      {
        // Pushes the file to the device, then rebuilds the tree from the device, so the view shows
        // what the device now holds.
        try
        {
          _settingsProvider.Settings.SetSettings(File.ReadAllText(openFileDialog.FileName));
          GetSettings();
        }
        catch
        {
          CustomMessageBox.Show(
            "Unable to load the device settings from file.");
        }
      }
    }

    /// <summary>
    /// Called when the user value is changed for a device setting.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="UserValueChangedEventArgs"/> instance containing the event data.</param>
    private void OnUserValueChanged(object sender, UserValueChangedEventArgs e)
    {
      var deviceSetting = sender as EditableDeviceSetting;
      if (deviceSetting == null)
      {
        return;
      }
      if (_deviceSettingUserErrorsProvider == null)
      {
        return;
      }

      string[] committedErrors, committedWarnings;
      if (!_deviceSettingUserErrorsProvider.TryGetCommittedErrorAndWarningNotifications(
        _settingsProvider,
        deviceSetting.Setting.Name,
        e.OldValue,
        e.NewValue,
        out committedErrors,
        out committedWarnings))
      {
        return;
      }

      // Queued without waiting: the change has already happened, so the user's answer is
      // discarded.
      _dispatcher.BeginInvoke(
        new Func<string[], string[], bool>(DisplayCommittedUserErrorsOrWarnings),
        committedErrors,
        committedWarnings);
    }

    /// <summary>
    /// Called when the user value is changing for a device setting.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="UserValueChangingEventArgs"/> instance containing the event data.</param>
    private void OnUserValueChanging(object sender, UserValueChangingEventArgs e)
    {
      var deviceSetting = sender as EditableDeviceSetting;
      if (deviceSetting == null)
      {
        return;
      }
      if (_deviceSettingUserErrorsProvider == null)
      {
        return;
      }

      string[] errors, warnings;
      // Runs synchronously because e.Cancel must be set before this handler returns. The message
      // box holds the edit until answered.
      if (_deviceSettingUserErrorsProvider.TryGetUncommittedErrorAndWarningNotifications(
        _settingsProvider,
        deviceSetting.Setting.Name,
        e.OldValue,
        e.NewValue,
        out errors,
        out warnings))
      {
        if (!DisplayUserErrorsOrWarnings(false, errors, warnings))
        {
          e.Cancel = true;
        }
      }

      // Queued so the displayed value is re-read after this change, or its cancellation, has been
      // handled.
      _dispatcher.BeginInvoke(new Action<string>(UpdateSettings), deviceSetting.Setting.Name);
    }

    /// <summary>
    /// Method invoked when the OK command is raised.
    /// </summary>
    private void OKCommandExecute()
    {
      CloseRequest?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Handles the NotificationRaised event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="NotificationRaisedEventArgs"/> instance containing the event data.</param>
    private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
    {
      //Update "this" device's settings first as a result of SettingChanged raising... 
      if (e.NotificationId == NotificationId.SettingItemChanged)
      {
        //...but only if it's "this" device raising the notification!
        var settingChangedEventArgs = e as SettingChangedEventArgs;
        if (settingChangedEventArgs != null)
        {
          // This runs on the thread raising the event, before the queued cross-device update.
          UpdateSettings(settingChangedEventArgs.SettingName);
        }
      }
      //Fire the event handler that updates other devices' settings (as a result of cross-talk etc.)
      _dispatcher.BeginInvoke(new Action<NotificationRaisedEventArgs>(UpdateSettingsFromNotification), e);
    }

    /// <summary>
    /// Reset setting groups.
    /// </summary>
    /// <remarks>Releases all notification registrations.</remarks>
    private void ResetSettings()
    {
      // Mirrors AddSettingToGroup by detaching the handlers from every editable setting currently
      // shown.
      foreach (var editableSetting in GetDeviceSettings<EditableDeviceSetting>(SettingGroups))
      {
        editableSetting.UserValueChanged -= OnUserValueChanged;
        editableSetting.UserValueChanging -= OnUserValueChanging;
      }
      SettingGroups.Clear();
    }

    /// <summary>
    /// Method invoked when the save command is raised.
    /// </summary>
    private void SaveCommandExecute()
    {
      var saveFileDialog = new SaveFileDialog
      {
        Filter = "Text file|*.txt|JSON file|*.json"
      };
      if (saveFileDialog.ShowDialog() == true)
      {
        // One catch covers both reading settings from the device and writing the file; the user
        // sees a single generic message.
        try
        {
          var format = SettingsStringFormat.SemiStructured;
          // Case-sensitive check, so ".JSON", ".txt" or any other name is saved as plain text.
          if (saveFileDialog.FileName.EndsWith(".json"))
          {
            //Save as JSON
            format = SettingsStringFormat.Json;
          }
          //This call is blocking and may take a while due to 
          //it requesting all settings from that device.
          var settingsString = _settingsProvider.Settings.GetSettings(format, false);
          File.WriteAllText(saveFileDialog.FileName, settingsString);
          CustomMessageBox.Show(
            "Device settings saved to file.");
        }
        catch
        {
          CustomMessageBox.Show(
            "Unable to save the device settings to file.");
        }
      }
    }

    /// <summary>
    /// Update a setting value. Expects format of DeviceName/SettingName.
    /// </summary>
    /// <param name="settingName">Name of the setting.</param>
    private void UpdateSettings(string settingName)
    {
      // Breadth-first search that refreshes only the first setting whose name matches exactly. An
      // unknown name does nothing.
      var settingGroupQueue = new Queue<SettingGroup>(SettingGroups);
      while (settingGroupQueue.Count > 0)
      {
        foreach (var deviceSetting in settingGroupQueue.Dequeue().DeviceSettings)
        {
          var groupSetting = deviceSetting as SettingGroup;
          if (groupSetting != null)
          {
            settingGroupQueue.Enqueue(groupSetting);
          }
          else
          {
            var setting = deviceSetting as DeviceSetting;
            if (setting == null || setting.Setting.Name != settingName) { continue; }
            setting.UpdateSetting();
            return;
          }
        }
      }
    }

    /// <summary>
    /// Updates the settings as a result of a raised notification.
    /// </summary>
    private void UpdateSettingsFromNotification(NotificationRaisedEventArgs e)
    {
      // Passes a fresh snapshot of every setting in the current tree.
      _deviceSettingStateChangedHandler?.UpdateSettingsFromNotification(_device, GetDeviceSettings<DeviceSetting>(SettingGroups), e);
    }

    /// <summary>
    /// SettingGroupHelper class.
    /// </summary>
    private class SettingGroupHelper
    {
      /// <summary>
      /// Gets or sets the setting group.
      /// </summary>
      /// <value>The setting group.</value>
      public SettingGroup SettingGroup { get; set; }

      /// <summary>
      /// Gets or sets the child groups.
      /// </summary>
      /// <value>The child groups.</value>
      public Dictionary<string, SettingGroupHelper> ChildGroups { get; set; } = new Dictionary<string, SettingGroupHelper>();
    }
  }
}
