// Stand-in for the camera software: creates the GlobalSetColorWheelMappingObject block through the
// same Kernel32 calls the driver uses, reports itself connected (word 2), prints each slot the
// driver requests (word 0 set, slot in word 1) and each change of word 3 (driver holds the block),
// and closes the block after the number of seconds given as its argument.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using FilterShareMemLib;

namespace CameraStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int seconds;
            if (args.Length != 1 || !int.TryParse(args[0], out seconds))
            {
                Console.Error.WriteLine("usage: CameraStandIn.exe SECONDS");
                return 1;
            }
            IntPtr handle = FilterShareMem.CreateFileMapping(-1 /* paging file */, IntPtr.Zero, 0x04 /* PAGE_READWRITE */, 0, 1024, "GlobalSetColorWheelMappingObject");
            IntPtr data = handle == IntPtr.Zero ? IntPtr.Zero : FilterShareMem.MapViewOfFile(handle, 0x02 /* FILE_MAP_WRITE */, 0, 0, 1024);
            if (data == IntPtr.Zero)
            {
                Console.Error.WriteLine("cannot create the filter wheel block");
                return 1;
            }
            Marshal.WriteInt32(data, 8, 1);
            Console.WriteLine("camera connected for " + seconds + " s");
            int held = Marshal.ReadInt32(data, 12);
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                if (Marshal.ReadInt32(data, 0) == 1)
                {
                    Marshal.WriteInt32(data, 0, 0);
                    Console.WriteLine("slot " + Marshal.ReadInt32(data, 4) + " requested");
                }
                if (Marshal.ReadInt32(data, 12) != held)
                {
                    held = Marshal.ReadInt32(data, 12);
                    Console.WriteLine(held == 1 ? "driver holds the block" : "driver released the block");
                }
                Thread.Sleep(20);
            }
            FilterShareMem.UnmapViewOfFile(data);
            FilterShareMem.CloseHandle(handle);
            Console.WriteLine("camera closed");
            return 0;
        }
    }
}
