namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// Checks the setting values of one device feature, for the devices it matches.
    /// </summary>
    public interface IDeviceFeatureUserErrorsProvider : ISettingUserErrorsProvider, IDeviceFilter
    {
    }
}
