/*
 * Implements an ASCOM version 2 filter-wheel driver, exposed over COM, for a nine-slot wheel that
 * is driven through a FilterShareMem object. COM registration adds the driver to the ASCOM profile
 * and removes it again, together with two subkeys that hold one slot name and one focus offset for
 * each of the values "0" to "8". Connecting reopens the filter link, fills in any missing profile
 * defaults, loads those values into the common.names and common.offsets arrays, and moves the
 * wheel to slot 0. Setting Position sends the slot and then starts a thread that reports -1 for
 * about 8.5 seconds before it publishes the new slot. SetupDialog loads the same profile values
 * into the form and into common, then writes common back to the profile once the form closes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;
using FilterShareMemLib;



namespace ASCOM.LORLEREX
{
    //
    // Your driver's DeviceID is ASCOM.LORLEREX.FilterWheel
    //
    // The Guid attribute sets the CLSID for ASCOM.LORLEREX.FilterWheel
    // The ClassInterface/None attribute prevents an empty interface called
    // _LORLEREX from being created and used as the [default] interface
    //
    [Guid("9dd216bb-dd2c-4f02-9ee5-c72b65516796")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class FilterWheel : IFilterWheelV2
    {
        /// <summary>
        /// This is the only path to the hardware in this class, through close_filter, init_filter
        /// and set_filter_color. Each driver instance creates its own link object.
        /// </summary>
        FilterShareMem Filter = new FilterShareMem();

        // Driver ID and descriptive string that shows in the Chooser
        private const string driverId = "ASCOM.LORLEREX.FilterWheel";
        /// <summary>
        /// Used for Chooser registration and returned by both Description and DriverInfo.
        /// </summary>
        private const string driverDescription = "LORLEREX FilterWheel";
        /// <summary>
        /// Both subkeys sit under the driver's profile entry and use the value names "0" to "8",
        /// one for each slot in order.
        /// </summary>
        private const string subKey1 = "FilterNames";
        private const string subKey2 = "FocusOffsets";
        private const string wheelName = "LORLEREX";

        /// <summary>
        /// Registration calls Register before it creates the subkeys, because they live under the
        /// driver's entry. Unregistration deletes the subkeys first and only then removes the
        /// entry.
        /// </summary>
        private static void RegUnregASCOM(bool bRegister)
        {
            using (var P = new Profile())
            {
                P.DeviceType = "FilterWheel";
                if (bRegister)
                {
                    P.Register(driverId, driverDescription);
                    P.CreateSubKey(driverId, subKey1);
                    P.CreateSubKey(driverId, subKey2);
                }
                else
                {
                    P.DeleteSubKey(driverId, subKey1);
                    P.DeleteSubKey(driverId, subKey2);
                    P.Unregister(driverId);
                }
            }
        }

        /// <summary>
        /// regasm calls these hooks; the Type argument is not used.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            RegUnregASCOM(true);
        }

        [ComUnregisterFunction]
        public static void UnregisterASCOM(Type t)
        {
            RegUnregASCOM(false);
        }

        /// <summary>
        /// Values flow in one direction here: profile into the form and into common, then, after
        /// the dialog closes, common back into the profile. Edits made in the form persist only if
        /// the form stores them in common.
        /// </summary>
        public void SetupDialog()
        {
            using (SetupDialogForm F = new SetupDialogForm())
            using (Profile P = new Profile())
            {
                P.DeviceType = "FilterWheel";
                // Any slot name that is missing is seeded as "pos1" to "pos9", so the reads below
                // never return an empty name. Connected seeds the profile the same way.
                if (P.GetValue(driverId, "0", subKey1) == "") P.WriteValue(driverId, "0", "pos1", subKey1);
                if (P.GetValue(driverId, "1", subKey1) == "") P.WriteValue(driverId, "1", "pos2", subKey1);
                if (P.GetValue(driverId, "2", subKey1) == "") P.WriteValue(driverId, "2", "pos3", subKey1);
                if (P.GetValue(driverId, "3", subKey1) == "") P.WriteValue(driverId, "3", "pos4", subKey1);
                if (P.GetValue(driverId, "4", subKey1) == "") P.WriteValue(driverId, "4", "pos5", subKey1);
                if (P.GetValue(driverId, "5", subKey1) == "") P.WriteValue(driverId, "5", "pos6", subKey1);
                if (P.GetValue(driverId, "6", subKey1) == "") P.WriteValue(driverId, "6", "pos7", subKey1);
                if (P.GetValue(driverId, "7", subKey1) == "") P.WriteValue(driverId, "7", "pos8", subKey1);
                if (P.GetValue(driverId, "8", subKey1) == "") P.WriteValue(driverId, "8", "pos9", subKey1);
                // Missing offsets are seeded as "0" so that int.Parse below always gets a number.
                // A stored value that is not numeric would still make int.Parse throw a
                // FormatException.
                if (P.GetValue(driverId, "0", subKey2) == "") P.WriteValue(driverId, "0", "0", subKey2);
                if (P.GetValue(driverId, "1", subKey2) == "") P.WriteValue(driverId, "1", "0", subKey2);
                if (P.GetValue(driverId, "2", subKey2) == "") P.WriteValue(driverId, "2", "0", subKey2);
                if (P.GetValue(driverId, "3", subKey2) == "") P.WriteValue(driverId, "3", "0", subKey2);
                if (P.GetValue(driverId, "4", subKey2) == "") P.WriteValue(driverId, "4", "0", subKey2);
                if (P.GetValue(driverId, "5", subKey2) == "") P.WriteValue(driverId, "5", "0", subKey2);
                if (P.GetValue(driverId, "6", subKey2) == "") P.WriteValue(driverId, "6", "0", subKey2);
                if (P.GetValue(driverId, "7", subKey2) == "") P.WriteValue(driverId, "7", "0", subKey2);
                if (P.GetValue(driverId, "8", subKey2) == "") P.WriteValue(driverId, "8", "0", subKey2);
                F.name1.Text = P.GetValue(driverId, "0", subKey1);
                F.name2.Text = P.GetValue(driverId, "1", subKey1);
                F.name3.Text = P.GetValue(driverId, "2", subKey1);
                F.name4.Text = P.GetValue(driverId, "3", subKey1);
                F.name5.Text = P.GetValue(driverId, "4", subKey1);
                F.name6.Text = P.GetValue(driverId, "5", subKey1);
                F.name7.Text = P.GetValue(driverId, "6", subKey1);
                F.name8.Text = P.GetValue(driverId, "7", subKey1);
                F.name9.Text = P.GetValue(driverId, "8", subKey1);
                // These controls take int values parsed from the profile strings, for example "25"
                // becomes 25.
                F.offset1.Value = int.Parse(P.GetValue(driverId, "0", subKey2));
                F.offset2.Value = int.Parse(P.GetValue(driverId, "1", subKey2));
                F.offset3.Value = int.Parse(P.GetValue(driverId, "2", subKey2));
                F.offset4.Value = int.Parse(P.GetValue(driverId, "3", subKey2));
                F.offset5.Value = int.Parse(P.GetValue(driverId, "4", subKey2));
                F.offset6.Value = int.Parse(P.GetValue(driverId, "5", subKey2));
                F.offset7.Value = int.Parse(P.GetValue(driverId, "6", subKey2));
                F.offset8.Value = int.Parse(P.GetValue(driverId, "7", subKey2));
                F.offset9.Value = int.Parse(P.GetValue(driverId, "8", subKey2));
                // common is loaded before the dialog opens, so the form sees the current profile
                // values even when the driver has never connected.
                common.names[0] = P.GetValue(driverId, "0", subKey1);
                common.names[1] = P.GetValue(driverId, "1", subKey1);
                common.names[2] = P.GetValue(driverId, "2", subKey1);
                common.names[3] = P.GetValue(driverId, "3", subKey1);
                common.names[4] = P.GetValue(driverId, "4", subKey1);
                common.names[5] = P.GetValue(driverId, "5", subKey1);
                common.names[6] = P.GetValue(driverId, "6", subKey1);
                common.names[7] = P.GetValue(driverId, "7", subKey1);
                common.names[8] = P.GetValue(driverId, "8", subKey1);
                common.offsets[0] = int.Parse(P.GetValue(driverId, "0", subKey2));
                common.offsets[1] = int.Parse(P.GetValue(driverId, "1", subKey2));
                common.offsets[2] = int.Parse(P.GetValue(driverId, "2", subKey2));
                common.offsets[3] = int.Parse(P.GetValue(driverId, "3", subKey2));
                common.offsets[4] = int.Parse(P.GetValue(driverId, "4", subKey2));
                common.offsets[5] = int.Parse(P.GetValue(driverId, "5", subKey2));
                common.offsets[6] = int.Parse(P.GetValue(driverId, "6", subKey2));
                common.offsets[7] = int.Parse(P.GetValue(driverId, "7", subKey2));
                common.offsets[8] = int.Parse(P.GetValue(driverId, "8", subKey2));
                // The dialog result is ignored, so the write-back below runs whether the form
                // closes with OK or Cancel.
                F.ShowDialog();
                // Offsets are written back with ToString, which is the same string form that
                // int.Parse reads when the driver next connects.
                P.WriteValue(driverId, "0", common.names[0], subKey1);
                P.WriteValue(driverId, "1", common.names[1], subKey1);
                P.WriteValue(driverId, "2", common.names[2], subKey1);
                P.WriteValue(driverId, "3", common.names[3], subKey1);
                P.WriteValue(driverId, "4", common.names[4], subKey1);
                P.WriteValue(driverId, "5", common.names[5], subKey1);
                P.WriteValue(driverId, "6", common.names[6], subKey1);
                P.WriteValue(driverId, "7", common.names[7], subKey1);
                P.WriteValue(driverId, "8", common.names[8], subKey1);
                P.WriteValue(driverId, "0", common.offsets[0].ToString(), subKey2);
                P.WriteValue(driverId, "1", common.offsets[1].ToString(), subKey2);
                P.WriteValue(driverId, "2", common.offsets[2].ToString(), subKey2);
                P.WriteValue(driverId, "3", common.offsets[3].ToString(), subKey2);
                P.WriteValue(driverId, "4", common.offsets[4].ToString(), subKey2);
                P.WriteValue(driverId, "5", common.offsets[5].ToString(), subKey2);
                P.WriteValue(driverId, "6", common.offsets[6].ToString(), subKey2);
                P.WriteValue(driverId, "7", common.offsets[7].ToString(), subKey2);
                P.WriteValue(driverId, "8", common.offsets[8].ToString(), subKey2);
            }
        }

        /// <summary>
        /// None of the Action or Command members are supported, and SupportedActions returns an
        /// empty list to match.
        /// </summary>
        public string Action(string actionName, string actionParameters)
        {
            throw new ASCOM.MethodNotImplementedException("Action");
        }

        public void CommandBlind(string command, bool raw)
        {
            throw new ASCOM.MethodNotImplementedException("CommandBlind");
        }

        public bool CommandBool(string command, bool raw)
        {
            throw new ASCOM.MethodNotImplementedException("CommandBool");
        }

        public string CommandString(string command, bool raw)
        {
            throw new ASCOM.MethodNotImplementedException("CommandString");
        }

        /// <summary>
        /// Disposing only disconnects: it clears the flag and closes the filter link.
        /// </summary>
        public void Dispose()
        {
            Connected = false;
        }
        
        /// <summary>
        /// pos and CFWwaiting are held per driver instance; CFWwaiting is the latest wait thread,
        /// and each wait thread keeps its own startTime, endTime and runTime.
        /// </summary>
        byte[] pos = new byte[1];
        /// <summary>
        /// Marked volatile so that each wait thread sees at once when a newer move, or a connect,
        /// has replaced it.
        /// </summary>
        volatile Thread CFWwaiting;

        /// <summary>
        /// Holds a slot from 0 to 8 when settled, or -1 while a move is still in progress.
        /// </summary>
        short C_Position;
        public short Position
        {
            get 
            {
                // Reading Position while disconnected throws NotConnectedException rather than
                // returning a stale slot.
                if (C_Connected) return C_Position;
                else throw new ASCOM.NotConnectedException("The filter wheel is not connected");
            }
            set
            {
                // When the driver is not connected, the value is dropped without an exception.
                if (C_Connected)
                {
                    // Setting -1 before the command goes out means a caller that reads Position
                    // right after the set already sees the move in progress.
                    C_Position = -1;
                    Filter.set_filter_color(value);
                    // The timing depends only on elapsed ticks, not on any feedback from the
                    // wheel. For example, with startTime 1000 the loop runs until TickCount
                    // reaches 9500. Unchecked int subtraction keeps runTime correct even when
                    // TickCount wraps past int.MaxValue.
                    CFWwaiting = new Thread(delegate ()
                    {
                        int startTime = Environment.TickCount;
                        int endTime = 0;
                        int runTime = 0;
                        // The loop spins without sleeping and keeps rewriting -1. It exits early
                        // as soon as CFWwaiting points to a different thread.
                        while (runTime < 8500 && CFWwaiting == Thread.CurrentThread)
                        {
                            C_Position = -1;
                            endTime = Environment.TickCount;
                            runTime = endTime - startTime;
                        }
                        // The lambda captures the setter's value, so each thread publishes the
                        // slot it was started for; a second set, or a connect, while one thread is
                        // still running replaces CFWwaiting, and the superseded thread stops
                        // without publishing.
                        if (CFWwaiting == Thread.CurrentThread) C_Position = value;
                    });
                    // The thread is not marked IsBackground, so a pending wait can keep the
                    // process alive for up to about 8.5 seconds.
                    CFWwaiting.Start();
                }
            }
        }

        /// <summary>
        /// Changed only by the Connected setter: true after init_filter returns 0, and false on any
        /// other return or on disconnect.
        /// </summary>
        bool C_Connected = false;
        public bool Connected
        {
            get
            {
                return C_Connected;
            }
            set
            {
                if (value)
                {
                    // The link is closed before init_filter so that a repeated connect starts from
                    // a closed state instead of opening it twice.
                    Filter.close_filter();
                    // Any return value other than 0 or 2 also leaves the driver disconnected, but
                    // without a message.
                    int ret = Filter.init_filter();
                    // init_filter returns 2 when no camera is attached; any return other than 0
                    // leaves the driver disconnected.
                    if (ret == 2)
                    {
                        MessageBox.Show("Please connect the camera at first!");
                        C_Connected = false;
                    }
                    else if (ret == 0)
                    {
                        C_Connected = true;
                        // Clearing CFWwaiting makes any wait thread still running from an earlier
                        // move exit without publishing its slot.
                        CFWwaiting = null;
                        // The profile is read with the same seeding as SetupDialog, so Names and
                        // FocusOffsets hold all nine slots once the connect succeeds.
                        Profile PP = new Profile();
                        PP.DeviceType = "FilterWheel";
                        if (PP.GetValue(driverId, "0", subKey1) == "") PP.WriteValue(driverId, "0", "pos1", subKey1);
                        if (PP.GetValue(driverId, "1", subKey1) == "") PP.WriteValue(driverId, "1", "pos2", subKey1);
                        if (PP.GetValue(driverId, "2", subKey1) == "") PP.WriteValue(driverId, "2", "pos3", subKey1);
                        if (PP.GetValue(driverId, "3", subKey1) == "") PP.WriteValue(driverId, "3", "pos4", subKey1);
                        if (PP.GetValue(driverId, "4", subKey1) == "") PP.WriteValue(driverId, "4", "pos5", subKey1);
                        if (PP.GetValue(driverId, "5", subKey1) == "") PP.WriteValue(driverId, "5", "pos6", subKey1);
                        if (PP.GetValue(driverId, "6", subKey1) == "") PP.WriteValue(driverId, "6", "pos7", subKey1);
                        if (PP.GetValue(driverId, "7", subKey1) == "") PP.WriteValue(driverId, "7", "pos8", subKey1);
                        if (PP.GetValue(driverId, "8", subKey1) == "") PP.WriteValue(driverId, "8", "pos9", subKey1);

                        if (PP.GetValue(driverId, "0", subKey2) == "") PP.WriteValue(driverId, "0", "0", subKey2);
                        if (PP.GetValue(driverId, "1", subKey2) == "") PP.WriteValue(driverId, "1", "0", subKey2);
                        if (PP.GetValue(driverId, "2", subKey2) == "") PP.WriteValue(driverId, "2", "0", subKey2);
                        if (PP.GetValue(driverId, "3", subKey2) == "") PP.WriteValue(driverId, "3", "0", subKey2);
                        if (PP.GetValue(driverId, "4", subKey2) == "") PP.WriteValue(driverId, "4", "0", subKey2);
                        if (PP.GetValue(driverId, "5", subKey2) == "") PP.WriteValue(driverId, "5", "0", subKey2);
                        if (PP.GetValue(driverId, "6", subKey2) == "") PP.WriteValue(driverId, "6", "0", subKey2);
                        if (PP.GetValue(driverId, "7", subKey2) == "") PP.WriteValue(driverId, "7", "0", subKey2);
                        if (PP.GetValue(driverId, "8", subKey2) == "") PP.WriteValue(driverId, "8", "0", subKey2);

                        // These values come from the profile, so a connect replaces whatever
                        // SetupDialog or an earlier connect had left in common.
                        common.names[0] = PP.GetValue(driverId, "0", subKey1);
                        common.names[1] = PP.GetValue(driverId, "1", subKey1);
                        common.names[2] = PP.GetValue(driverId, "2", subKey1);
                        common.names[3] = PP.GetValue(driverId, "3", subKey1);
                        common.names[4] = PP.GetValue(driverId, "4", subKey1);
                        common.names[5] = PP.GetValue(driverId, "5", subKey1);
                        common.names[6] = PP.GetValue(driverId, "6", subKey1);
                        common.names[7] = PP.GetValue(driverId, "7", subKey1);
                        common.names[8] = PP.GetValue(driverId, "8", subKey1);
                        common.offsets[0] = int.Parse(PP.GetValue(driverId, "0", subKey2));
                        common.offsets[1] = int.Parse(PP.GetValue(driverId, "1", subKey2));
                        common.offsets[2] = int.Parse(PP.GetValue(driverId, "2", subKey2));
                        common.offsets[3] = int.Parse(PP.GetValue(driverId, "3", subKey2));
                        common.offsets[4] = int.Parse(PP.GetValue(driverId, "4", subKey2));
                        common.offsets[5] = int.Parse(PP.GetValue(driverId, "5", subKey2));
                        common.offsets[6] = int.Parse(PP.GetValue(driverId, "6", subKey2));
                        common.offsets[7] = int.Parse(PP.GetValue(driverId, "7", subKey2));
                        common.offsets[8] = int.Parse(PP.GetValue(driverId, "8", subKey2));
                        PP.Dispose();
                        // After connecting, the wheel is sent to slot 0 without starting the wait
                        // thread, and Position reports slot 0 at once.
                        Filter.set_filter_color(0);
                        C_Position = 0;
                    }
                    else C_Connected = false;
                }
                else 
                { 
                    // The flag is cleared before the link closes, so Position reads already throw
                    // while close_filter runs. Any wait thread that is still running continues
                    // until its time runs out.
                    C_Connected = false;
                    Filter.close_filter();
                }
            }
        }
        

        

        /// <summary>
        /// A constant that needs no connection, like DriverInfo, DriverVersion and Name.
        /// </summary>
        public string Description
        {
            get { return driverDescription; }
        }

        public string DriverInfo
        {
            get
            {
                return driverDescription + " version " + DriverVersion;
            }
        }

        public string DriverVersion
        {
            get
            {
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Minor);
            }
        }

        /// <summary>
        /// Reports that the driver implements IFilterWheelV2.
        /// </summary>
        public short InterfaceVersion
        {
            get { return 2; }
        }

        /// <summary>
        /// Returns the fixed wheel name and does not depend on the profile.
        /// </summary>
        public string Name
        {
            get 
            { 
                return wheelName; 
            }
        }

        /// <summary>
        /// A new empty list is returned on every call, so a caller that changes it does not affect
        /// later calls.
        /// </summary>
        public ArrayList SupportedActions
        {
            get
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// Returns the common array itself rather than a copy, without checking the connection.
        /// Index i is the offset for slot i, so writing to the returned array changes what later
        /// callers and the next SetupDialog write-back see.
        /// </summary>
        public int[] FocusOffsets
        {
            get
            {
                return common.offsets;
            }
        }

        /// <summary>
        /// Returns the shared common array directly, the same way as FocusOffsets. Index i is the
        /// name of the slot that Position reports as i.
        /// </summary>
        public string[] Names
        {
            get
            {
                return common.names;
            }
        }
    }
}
