/*
 * Arguments passed before a write; a handler can set Cancel to true to stop it.
 */
namespace DotNet_Windows_UI.Models.Settings
{
    public class UserValueChangingEventArgs : UserValueChangedEventArgs
    {
        public UserValueChangingEventArgs(object oldValue, object newValue)
            : base(oldValue, newValue)
        {
        }

        public bool Cancel { get; set; }
    }
}
