/*
 * Holds a read-only snapshot of a piezo's position, output voltage and status bits, filled inside
 * the assembly by copying a native status struct, since callers can neither construct it nor set
 * its properties.
 */
using Thorlabs.MotionControl.XA.Private;
using PiezoStatus_t = Thorlabs.MotionControl.XA.Private.Piezo.Structs.PiezoStatus;

namespace Thorlabs.MotionControl.XA.Piezo
{
    public class PiezoStatus : IUserFriendlyName
    {
        public int Position { get; private set; }
        public short OutputVoltage { get; private set; }
        public PiezoStatusBits StatusBits { get; private set; }

        private readonly string _friendlyName = "piezo status";

        internal void PopulateFromStruct(ref PiezoStatus_t status)
        {
            OutputVoltage = status.OutputVoltage;
            Position = status.Position;
            // The cast maps the raw value onto PiezoStatusBits without checking it, so undefined
            // bits are kept in the enum value.
            StatusBits = (PiezoStatusBits)status.StatusBits;
        }

        string IUserFriendlyName.UserFriendlyName { get { return _friendlyName; } }

        internal PiezoStatus()
        {
        }
    }
}
