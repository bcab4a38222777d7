/*
 * Holds a user-friendly name given at construction and exposes it only through the
 * IUserFriendlyName interface.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    internal class NamedParams : IUserFriendlyName
    {
        private string _userFriendlyName;

        internal NamedParams(string userFriendlyName)
        {
            _userFriendlyName = userFriendlyName;
        }

        string IUserFriendlyName.UserFriendlyName
        {
            get { return _userFriendlyName; }
        }
    }
}
