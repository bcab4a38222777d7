/*
 * Managed counterparts of native parameter structs. Each class copies fields out of its struct in
 * PopulateFromStruct, and every class except AdcInputs copies them back in PopulateStruct, so a
 * caller can read settings, change properties and write them back. Numeric codes from a struct
 * become enums through Convert.ToInt32 and return through Convert.ToUInt16, which throws
 * OverflowException for any value outside 0 to 65535. Each class also reports a fixed label
 * through IUserFriendlyName.
 */
using System;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;
using Structs = Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
	/// <summary>
	/// Holds the description of the connected product: position, velocity and acceleration limits,
	/// scale factors, axis, movement and unit kinds, and two name strings.
	/// </summary>
	public class ConnectedProductInfo : ITransferNative<Structs.ConnectedProductInfo>, IUserFriendlyName
	{
		private readonly string _friendlyName = "Connected Product Information";
		/// <summary>
		/// Passed as the length argument to GetCString when ProductName is written to the struct;
		/// partNumberCharArrayLength plays the same role for PartNumber.
		/// </summary>
		private static readonly int productNameCharArrayLength = 64;
		private static readonly int partNumberCharArrayLength = 16;

		#region ITransferNative<ConnectedProductInfo> Implementation

		/// <summary>
		/// Explicit interface implementation, so this method can be called only through an
		/// ITransferNative&lt;Structs.ConnectedProductInfo&gt; reference, not as a public member of
		/// the class.
		/// </summary>
		void ITransferNative<Structs.ConnectedProductInfo>.PopulateFromStruct(ref Structs.ConnectedProductInfo productInfo)
		{
			StringUtilities stringUtilties = new StringUtilities();

			AccelerationScaleFactor	= productInfo.AccelerationScaleFactor;
			// The axis, movement and unit codes are widened to int before the enum cast; a code
			// with no named member still casts without error and yields an unnamed enum value.
			AxisType				= (ConnectedProductAxis) Convert.ToInt32(productInfo.AxisType);
			DistanceScaleFactor		= productInfo.DistanceScaleFactor;
			MaxAcceleration			= productInfo.MaxAcceleration;
			MaxPosition				= productInfo.MaxPosition;
			MaxVelocity				= productInfo.MaxVelocity;
			MinPosition				= productInfo.MinPosition;
			MovementType			= (ConnectedProductMovement) Convert.ToInt32(productInfo.MovementType);
			ProductName				= stringUtilties.GetFromCString(productInfo.ProductName);
			PartNumber				= stringUtilties.GetFromCString(productInfo.PartNumber);
			UnitType				= (Unit) Convert.ToInt32(productInfo.UnitType);
			VelocityScaleFactor		= productInfo.VelocityScaleFactor;
		}

		void ITransferNative<Structs.ConnectedProductInfo>.PopulateStruct(ref Structs.ConnectedProductInfo productInfo)
		{
			StringUtilities stringUtilties = new StringUtilities();

			productInfo.AccelerationScaleFactor = AccelerationScaleFactor;
			// Convert.ToUInt16 on an enum throws OverflowException if the underlying value is
			// negative or above 65535, so an out-of-range code fails here instead of being wrapped
			// into the struct.
			productInfo.AxisType				= Convert.ToUInt16(AxisType);
			productInfo.DistanceScaleFactor		= DistanceScaleFactor;
			productInfo.MaxAcceleration			= MaxAcceleration;
			productInfo.MaxPosition				= MaxPosition;
			productInfo.MaxVelocity				= MaxVelocity; 
			productInfo.MinPosition				= MinPosition;
			productInfo.MovementType			= Convert.ToUInt16(MovementType);
			productInfo.ProductName				= stringUtilties.GetCString(ProductName, productNameCharArrayLength);
			productInfo.PartNumber				= stringUtilties.GetCString(PartNumber, partNumberCharArrayLength);
			productInfo.UnitType				= Convert.ToUInt16(UnitType);
			productInfo.VelocityScaleFactor		= VelocityScaleFactor;
		}
		#endregion

		#region Public Properties
		public string PartNumber { get; set; }

		public string ProductName { get; set; }

		public ConnectedProductAxis AxisType { get; set; }

		public ConnectedProductMovement MovementType { get; set; }

		public Unit UnitType { get; set; }

		public double DistanceScaleFactor { get; set; }

		public double VelocityScaleFactor { get; set; }

		public double AccelerationScaleFactor { get; set; }

		public double MinPosition { get; set; }

		public double MaxPosition { get; set; }

		public double MaxVelocity { get; set; }

		public double MaxAcceleration { get; set; }

		/// <summary>
		/// Fixed label, readable only through an IUserFriendlyName reference.
		/// </summary>
		string IUserFriendlyName.UserFriendlyName
		{
			get { return _friendlyName; }
		}

		#endregion
	}

	public class AdcInputs : IUserFriendlyName
	{
		private readonly string _friendlyName = "ADC Inputs";

		/// <summary>
		/// AdcInputs has no PopulateStruct, so its values only flow from the native struct, and
		/// this internal method is the only place the class is filled from native data.
		/// </summary>
		internal void PopulateFromStruct(ref Structs.AdcInputs parameters)
		{
			AdcInput1 = Convert.ToInt32(parameters.AdcInput1);
			AdcInput2 = Convert.ToInt32(parameters.AdcInput2);
		}

		public int AdcInput1
		{
			get; set;
		}
		public int AdcInput2
		{
			get; set;
		}

		string IUserFriendlyName.UserFriendlyName
		{
			get { return _friendlyName; }
		}
	}

	public class AnalogMonitorConfigurationParams : ITransferNative<Structs.AnalogMonitorConfigurationParams>, IUserFriendlyName
	{
		private readonly string _friendlyName = "Analog Monitor Configuration Parameters";

		#region ITransferNative<AnalogMonitorConfigurationParams> Implementation
		void ITransferNative<Structs.AnalogMonitorConfigurationParams>.PopulateFromStruct(
			ref Structs.AnalogMonitorConfigurationParams parameters)
		{
			MotorChannel = (AnalogMonitorMotorChannel)Convert.ToInt32(parameters.MotorChannel);
			Offset = parameters.Offset;
			Scale = parameters.Scale;
			SystemVariable = (AnalogMonitorSystemVariable)Convert.ToInt32(parameters.SystemVariable);
		}

		/// <summary>
		/// Offset and Scale are copied unchanged; only the two enum fields are narrowed, and they
		/// throw OverflowException when their values fall outside the UInt16 range.
		/// </summary>
		void ITransferNative<Structs.AnalogMonitorConfigurationParams>.PopulateStruct(
			ref Structs.AnalogMonitorConfigurationParams parameters)
		{
			parameters.MotorChannel = Convert.ToUInt16(MotorChannel);
			parameters.Offset = Offset;
			parameters.Scale = Scale;
			parameters.SystemVariable = Convert.ToUInt16(SystemVariable);
		}
		#endregion

		#region Public Properties
		public AnalogMonitorMotorChannel MotorChannel
		{
			get; set;
		}

		public int Offset
		{
			get; set;
		}

		public int Scale
		{
			get; set;
		}

		public AnalogMonitorSystemVariable SystemVariable
		{
			get; set;
		}

		string IUserFriendlyName.UserFriendlyName
		{
			get { return _friendlyName; }
		}

		#endregion
	}

	public class ButtonParams : ITransferNative<Structs.ButtonParams>, IUserFriendlyName
	{
		private readonly string _friendlyName = "Button Parameters";

		#region ITransferNative<ButtonParams> Implementation
		void ITransferNative<Structs.ButtonParams>.PopulateFromStruct(ref Structs.ButtonParams parameters)
		{
			ButtonMode = (ButtonMode)Convert.ToInt32(parameters.ButtonMode);
			Position1 = parameters.Position1;
			Position2 = parameters.Position2;
			// Timeouts are widened to int here; writing them back narrows them with
			// Convert.ToUInt16, so a value such as 70000 or -1 makes PopulateStruct throw
			// OverflowException.
			Timeout1Milliseconds = Convert.ToInt32(parameters.Timeout1Milliseconds);
			Timeout2Milliseconds = Convert.ToInt32(parameters.Timeout2Milliseconds);
		}

		void ITransferNative<Structs.ButtonParams>.PopulateStruct(ref Structs.ButtonParams parameters)
		{
			parameters.ButtonMode = Convert.ToUInt16(ButtonMode);
			// Positions are copied unchanged in both directions, with no range check.
			parameters.Position1 = Position1;
			parameters.Position2 = Position2;
			parameters.Timeout1Milliseconds = Convert.ToUInt16(Timeout1Milliseconds);
			parameters.Timeout2Milliseconds = Convert.ToUInt16(Timeout2Milliseconds);
		}
		#endregion

		#region Public Properties

		public ButtonMode ButtonMode
		{
			get; set;
		}

		public int Position1
		{
			get; set;
		}

		public int Position2
		{
			get; set;
		}

		public int Timeout1Milliseconds
		{
			get; set;
		}

		public int Timeout2Milliseconds
		{
			get; set;
		}

		string IUserFriendlyName.UserFriendlyName
		{
			get { return _friendlyName; }
		}

		#endregion
	}
}
