using System.Collections.Generic;
using DotNet_Windows_UI.Common;

namespace DotNet_Windows_UI.ViewModels
{
  /// <summary>
  /// Bindable pair of a settings group name and its parameter list.
  /// </summary>
  public class SettingsGroupItemViewModel : BindableBase
  {
    private string _settingsGroupName;

    private List<object> _parameters = new List<object>();

    public SettingsGroupItemViewModel(string settingsGroupName, List<object> parameters)
    {
      _settingsGroupName = settingsGroupName;
      // Keeps the caller's list instance rather than the initialiser's empty list, so a null
      // argument leaves Parameters null.
      _parameters = parameters;
    }

    /// <summary>
    /// Gets or sets the parameters.
    /// </summary>
    /// <value>The parameters.</value>
    public List<object> Parameters
    {
      get { return _parameters; }
      set { SetProperty(ref _parameters, value, "Parameters"); }
    }

    /// <summary>
    /// Gets or sets the name of the settings group.
    /// </summary>
    /// <value>The name of the settings group.</value>
    public string SettingsGroupName
    {
      get { return _settingsGroupName; }
      set { SetProperty(ref _settingsGroupName, value, "SettingsGroupName"); }
    }
  }
}
