using System;
using Thorlabs.MotionControl.XA.Private;
using ValueType = Thorlabs.MotionControl.XA.Private.ValueType;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// StatusItem DTO to be shown in GUI's.
    /// </summary>
    public class StatusItem :
        Private.IUserFriendlyName
    {
        #region Data members

        /// <summary>
        /// The value
        /// </summary>
        Private.Structs.Value _value;
        /// <summary>
        /// The valueType
        /// </summary>
        ValueType _valueType;

        /// <summary>
        /// The user friendly name
        /// </summary>
        private readonly string _friendlyName = "Status Item";

        #endregion

        #region Internal Constructor

        /// <summary>
        /// StatusItem constructor
        /// </summary>
        internal StatusItem()
        {

        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Populate StatusItem parameters from native struct
        /// </summary>
        /// <param name="parameters">Status item struct</param>
        internal void PopulateFromStruct(ref Private.Structs.StatusItem parameters)
        {
            // The raw value and its type tag are kept together. The typed getters read _value only
            // after checking the tag that was stored with it.
            Id = (StatusItemId)parameters.Id;

            _valueType = (ValueType)parameters.ValueType;
            _value = parameters.Value;
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public StatusItemId Id { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this instance is boolean.
        /// </summary>
        public bool IsBoolean
        {
            // The Is* properties let a caller choose the getter that will not throw. At most one
            // of them is true for any instance.
            get { return _valueType == ValueType.Bool; }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is integer.
        /// </summary>
        public bool IsInteger
        {
            get { return _valueType == ValueType.Int64; }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is string.
        /// </summary>
        public bool IsString
        {
            get { return _valueType == ValueType.String; }
        }
        #endregion

        #region Get Status Item Values

        /// <summary>
        /// Gets the boolean value of the status item.
        /// </summary>
        /// <returns>Boolean value of the status item</returns>
        public bool GetBoolean()
        {
            // The tag is checked before the union-like value is read, so the wrong field is never
            // read as another type.
            if (_valueType == ValueType.Bool)
            {
                return _value.BoolValue;
            }
            else
            {
                // A caller asking for the wrong type gets InvalidOperationException rather than a
                // reinterpreted value.
                throw new InvalidOperationException("StatusItem is not of boolean type.");
            }
        }

        /// <summary>
        /// Gets the integer value of the status item.
        /// </summary>
        /// <returns>Integer value of the status item</returns>
        public long GetInteger()
        {
            if (_valueType == ValueType.Int64)
            {
                return _value.Int64Value;
            }
            else
            {
                throw new InvalidOperationException("StatusItem is not of integer type.");
            }
        }

        /// <summary>
        /// Gets the string value of the status item.
        /// </summary>
        /// <returns>String value of the status item</returns>
        public string GetString()
        {
            if (_valueType == ValueType.String)
            {
                // The string is decoded from the raw bytes on every call, not cached.
                StringUtilities cUtilities = new StringUtilities();
                return cUtilities.GetFromCString(_value.ValueBytes);
            }
            else
            {
                throw new InvalidOperationException("StatusItem is not of string type.");
            }

        }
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
