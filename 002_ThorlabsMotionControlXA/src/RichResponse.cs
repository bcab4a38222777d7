using Thorlabs.MotionControl.XA.Private;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// RichResponse DTO to be shown in GUI's.
    /// </summary>
    public class RichResponse :
        Private.IUserFriendlyName
    {
        #region Utility Data member

        private readonly string _friendlyName = "Rich Response";

        #endregion

        #region Public Constructor

        public RichResponse()
        {

        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Populate RichResponse parameters from native struct
        /// </summary>
        /// <param name="parameters">Rich response struct</param>
        internal void PopulateFromStruct(ref Private.Structs.RichResponse parameters)
        {
            // Notes is taken from the native C string buffer and converted to a managed string.
            StringUtilities cUtilities = new StringUtilities();
            Notes = cUtilities.GetFromCString(parameters.Notes);

            // The setters are private, so only PopulateFromStruct can change these values after
            // construction.
            Code = parameters.Code;
            MessageId = parameters.MessageId;
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Gets the code.
        /// </summary>
        public int Code { get; private set; }
        /// <summary>
        /// Gets the message id.
        /// </summary>
        public int MessageId { get; private set; }
        /// <summary>
        /// Gets the notes.
        /// </summary>
        public string Notes { get; private set; }

        #endregion
        #region Implement IUserFriendlyName

        /// <summary>
        /// Gets the user friendly name.
        /// </summary>
        /// <value>
        /// The user friendly name.
        /// </value>
        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }
        #endregion
    }
}
