// Does the part of an ASCOM client program: creates the driver and runs the verbs given on the
// command line, in order, on that one instance, then disposes it.
using System;
using System.Threading;
using ASCOM.LORLEREX;

namespace FilterWheelClient
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // One driver instance serves every verb, so a connect followed by move or show on the
            // same command line acts on that connection. The finally block disposes the instance
            // even when a verb throws or an unknown verb returns 1.
            FilterWheel wheel = new FilterWheel();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        // register and unregister are static calls on the driver type and do not
                        // use the instance.
                        case "register":
                            FilterWheel.RegisterASCOM(typeof(FilterWheel));
                            break;
                        case "unregister":
                            FilterWheel.UnregisterASCOM(typeof(FilterWheel));
                            break;
                        case "setup":
                            wheel.SetupDialog();
                            break;
                        case "connect":
                        case "disconnect":
                            // Both verbs share this case, and the assignment is true only for
                            // "connect".
                            wheel.Connected = args[i] == "connect";
                            Console.WriteLine("Connected: " + wheel.Connected);
                            break;
                        case "move":
                            // ++i takes the next argument as the slot number, so "move 3" uses two
                            // entries. A missing or non-numeric argument throws here, and the
                            // finally block still disposes the wheel.
                            wheel.Position = short.Parse(args[++i]);
                            // The code treats -1 as a wheel still moving: it prints the value
                            // once, polls every 100 ms until another value appears, then prints
                            // that.
                            Console.WriteLine("Position: " + wheel.Position);
                            while (wheel.Position == -1) Thread.Sleep(100);
                            Console.WriteLine("Position: " + wheel.Position);
                            break;
                        case "show":
                            Console.WriteLine("Name: " + wheel.Name);
                            Console.WriteLine("Description: " + wheel.Description);
                            Console.WriteLine("DriverInfo: " + wheel.DriverInfo);
                            Console.WriteLine("DriverVersion: " + wheel.DriverVersion);
                            Console.WriteLine("InterfaceVersion: " + wheel.InterfaceVersion);
                            Console.WriteLine("Connected: " + wheel.Connected);
                            // Position is read only when connected; the tests expect a
                            // disconnected wheel to throw NotConnectedException for it.
                            if (wheel.Connected) Console.WriteLine("Position: " + wheel.Position);
                            // FocusOffsets is indexed with the same slot as Names, so it must be
                            // at least as long.
                            for (int slot = 0; slot < wheel.Names.Length; slot++)
                                Console.WriteLine("Position " + slot + ": " + wheel.Names[slot] + ", focus offset " + wheel.FocusOffsets[slot]);
                            break;
                        default:
                            // Verbs before the unknown one stay done, and the exit code is 1.
                            Console.Error.WriteLine("unknown verb " + args[i] + "; verbs: register unregister setup connect disconnect move N show");
                            return 1;
                    }
                }
            }
            finally
            {
                wheel.Dispose();
            }
            return 0;
        }
    }
}
