/*
 * Runs the library's lifecycle once, with Shutdown in finally so it follows Startup both on
 * success and on any exception. Exit code 2 means no arguments, 1 a caught exception, and 0
 * success. Each optional step first tests the device against a feature interface, so a device
 * lacking one skips that step.
 */
using System;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

// The library's example: creates a simulated device from the description on the command line
// ("<PartNumber> <SerialNumber>"), lists and opens it, prints what it reports and, given a
// position in physical units, enables, homes and moves it there.
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Example \"<PartNumber> <SerialNumber>\" [position]");
            // Returned before Startup, so there is nothing to shut down.
            return 2;
        }
        string description = args[0];
        TimeSpan timeout = TimeSpan.FromSeconds(5);
        SystemManager systemManager = SystemManager.Create();
        systemManager.Startup();
        try
        {
            systemManager.CreateSimulation(description);
            foreach (DeviceInfo info in systemManager.GetDeviceList())
            {
                Console.WriteLine($"device {info.Device}: {info.PartNumber} ({info.DeviceType}) {info.DeviceTypeDescription} parent '{info.ParentDevice}'");
            }

            // The serial number is the second space-separated token; a one-token description
            // throws IndexOutOfRangeException here, which is caught below as exit code 1.
            string serialNumber = description.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1];
            using (IDevice device = systemManager.OpenDevice(serialNumber, null, OperatingModes.Default))
            {
                Console.WriteLine($"opened {device.GetType().Name}");
                if (device is IHardwareInfo hardware)
                {
                    HardwareInfo info = hardware.GetHardwareInfo(timeout);
                    Console.WriteLine($"hardware: {info.PartNumber} serial {info.SerialNumber} channels {info.NumChannels} firmware {info.FirmwareVersion}");
                }
                PrintStatusItems(device);

                // The move runs only when a position was given and the device has all four
                // interfaces.
                if (args.Length > 1 && device is IEnableState enable && device is IHome home && device is IMove move && device is IUnitConverter units)
                {
                    // InvariantCulture makes "12.5" parse the same on every locale; text that is
                    // not a number throws FormatException, giving exit code 1.
                    double target = double.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture);
                    Unit unit = units.GetPreferredPhysicalUnit(ScaleType.Distance);
                    enable.SetEnableState(EnableState.Enabled, timeout);
                    home.Home(timeout);
                    move.Move(MoveMode.Absolute, (int)units.FromPhysicalToDeviceUnit(ScaleType.Distance, unit, target), timeout);
                    // This cast is not tested like the ones above; a device without
                    // IPositionCounter throws InvalidCastException, caught as exit code 1.
                    int counter = ((IPositionCounter)device).GetPositionCounter(timeout);
                    UnitConversionResult position = units.FromDeviceUnitToPhysical(ScaleType.Distance, counter);
                    Console.WriteLine($"moved to {position.Value} {position.UnitType} ({counter} device units)");
                    PrintStatusItems(device);
                }
            }
            // Reached only when no exception occurs; after an exception only Shutdown runs.
            systemManager.RemoveSimulation(description);
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"error: {e.Message}");
            return 1;
        }
        finally
        {
            systemManager.Shutdown();
        }
    }

    static void PrintStatusItems(IDevice device)
    {
        if (device is not IStatusItems statusItems)
        {
            return;
        }
        foreach (StatusItem item in statusItems.GetStatusItems(0, statusItems.GetStatusItemCount()))
        {
            // Boolean is checked before integer, and anything else is read as a string.
            string value = item.IsBoolean ? item.GetBoolean().ToString() : item.IsInteger ? item.GetInteger().ToString() : item.GetString();
            Console.WriteLine($"  {item.Id} = {value}");
        }
    }
}
