/*
 * Reads and writes the parameters choosing where the output voltage is controlled from, such as
 * software, an external signal or a knob.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IOutputVoltageControlSourceParams
    {
        OutputVoltageControlSourceParams GetOutputVoltageControlSourceParams(System.TimeSpan waitTimeout);

        void SetOutputVoltageControlSourceParams(OutputVoltageControlSourceParams parameters);
    }
}
