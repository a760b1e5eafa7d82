/*
 * Plays the camera for the tests. It creates the named 1024-byte shared block that the driver
 * opens, marks it connected, and exposes its 32-bit words by index, so tests can read the driver's
 * requests and change the camera's state. Dispose unmaps and closes it.
 */
using System;
using System.Runtime.InteropServices;
using FilterShareMemLib;

namespace LORLEREX.Tests
{
    /// <summary>The camera side of the link: creates the block the driver opens, with word 2 (connected) set.</summary>
    sealed class CameraBlock : IDisposable
    {
        readonly IntPtr handle;
        readonly IntPtr data;

        public CameraBlock()
        {
            handle = FilterShareMem.CreateFileMapping(-1, IntPtr.Zero, 0x04, 0, 1024, "GlobalSetColorWheelMappingObject");
            data = FilterShareMem.MapViewOfFile(handle, 0x02, 0, 0, 1024);
            this[2] = 1;
        }

        /// <summary>
        /// Word n is at byte offset 4 * n, so word 3 is bytes 12 to 15.
        /// </summary>
        public int this[int word]
        {
            get { return Marshal.ReadInt32(data, 4 * word); }
            set { Marshal.WriteInt32(data, 4 * word, value); }
        }

        public void Dispose()
        {
            FilterShareMem.UnmapViewOfFile(data);
            FilterShareMem.CloseHandle(handle);
        }
    }
}
