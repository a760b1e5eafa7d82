/*
 * Attaches to a named Windows file mapping created elsewhere and exchanges a four-int block at its
 * start to request filter wheel positions. init_filter opens and maps the view, then sets slot 3.
 * set_filter_color writes a position request and initializes lazily when needed. close_filter
 * clears slot 3 and releases the view and handle, and the finalizer calls close_filter. A zero in
 * slot 2 is treated as "camera not connected" and ends the attachment.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.InteropServices;

namespace FilterShareMemLib
{
    public class FilterShareMem
    {
        private const int ERROR_ALREADY_EXISTS = 183;
        private const int FILE_MAP_COPY = 0x0001;
        private const int FILE_MAP_WRITE = 0x0002;
        private const int FILE_MAP_READ = 0x0004;
        /// <summary>
        /// Only the write and read bits are combined here, and init_filter passes this value to
        /// OpenFileMapping.
        /// </summary>
        private const int FILE_MAP_ALL_ACCESS = FILE_MAP_WRITE | FILE_MAP_READ;
        private const int PAGE_READONLY = 0x02;
        private const int PAGE_READWRITE = 0x04;
        private const int PAGE_WRITECOPY = 0x08;
        private const int PAGE_EXECUTE = 0x10;
        private const int PAGE_EXECUTE_READ = 0x20;

        private const int PAGE_EXECUTE_READWRITE = 0x40;
        private const int SEC_COMMIT = 0x8000000;
        private const int SEC_IMAGE = 0x1000000;
        private const int SEC_NOCACHE = 0x10000000;
        private const int SEC_RESERVE = 0x4000000;
        private const int INVALID_HANDLE_VALUE = -1;
        [DllImport("user32.dll", CharSet = CharSet.Auto)] public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateFileMapping(Int32 hFile, //file handle
                IntPtr lpAttributes,                  //securitty
                uint flProtect,                       //protect flags
                uint dwMaxSizeHi,                     //max size high
                uint dwMaxSizeLow,                    //max size low
                string lpName);                      //name
        /// <summary>
        /// Opens an existing mapping by name; a zero handle means none exists, which init_filter
        /// reports as code 2.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public  static extern IntPtr OpenFileMapping(int dwDesiredAccess,// access mode
                 [MarshalAs(UnmanagedType.Bool)] bool bInheritHandle,// inherit flag
                 string lpName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr MapViewOfFile(IntPtr hFileMapping,
        uint dwDesiredAccess,
        uint dwFileOffsetHigh,
        uint dwFileOffsetLow,
        uint dwNumberOfBytesToMap);


        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool UnmapViewOfFile(IntPtr pvBaseAddress);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("kernel32")]
        public static extern int GetLastError();

        /// <summary>
        /// Only clears the pointers; nothing is opened until init_filter or set_filter_color runs.
        /// </summary>
        public FilterShareMem()
        {
            m_hSharedMemoryFile = IntPtr.Zero;
            m_pwData = IntPtr.Zero;
        }
        /// <summary>
        /// Runs close_filter at collection time, which may still write slot 3 and release the
        /// handles if the object was left initialized.
        /// </summary>
        ~FilterShareMem()
        {
            close_filter();
        }
        private IntPtr m_hSharedMemoryFile = IntPtr.Zero;
        private IntPtr m_pwData = IntPtr.Zero;
        /// <summary>
        /// Bytes to map; only the first 16 bytes (four ints) are ever read or written.
        /// </summary>
        private long m_MemSize = 1024;
        private bool m_bInit;
        private bool m_IsCamConnected;
        /// <summary>
        /// Must match the name of the mapping object the other process created.
        /// </summary>
        private string szName = "GlobalSetColorWheelMappingObject";

        /// <summary>
        /// Returns 0 on success or when already initialized, 1 for an empty name, 2 when no mapping
        /// exists, and 3 when the view cannot be mapped.
        /// </summary>
        public int init_filter()
        {
            if (szName.Length > 0)
            {
                if (!m_bInit)
                {
                    m_hSharedMemoryFile = OpenFileMapping(FILE_MAP_ALL_ACCESS, false, szName);

                    if (m_hSharedMemoryFile == IntPtr.Zero)
                    {
                        m_IsCamConnected = false;
                        return 2;
                    }
                    //map shared memory to this process area,so this process can read and write shared memory
                    m_pwData = MapViewOfFile(m_hSharedMemoryFile, FILE_MAP_WRITE, 0, 0, (uint)m_MemSize);

                    if (m_pwData == IntPtr.Zero)
                    {
                        m_bInit = false;
                        CloseHandle(m_hSharedMemoryFile);
                        return 3;
                    }

                    m_bInit = true;
                    m_IsCamConnected = true;
                    // Read-modify-write: slots 0 to 2 are written back exactly as read, and only
                    // slot 3 becomes 1.
                    int[] buf = new int[4];
                    Marshal.Copy(m_pwData, buf, 0, 4);
                    buf[3] = 1;
                    Marshal.Copy(buf, 0, m_pwData, 4);
                    return 0;
                    
                }
            }
            else
            {
                return 1;
            }
            // Reached only when already initialized; the block is left untouched.
            return 0;
            
        }
        public void set_filter_color(int posi)
        {
            int[] buf = new int[4];

            if (m_bInit)
            {
                Marshal.Copy(m_pwData, buf, 0, 4);
                // When slot 2 is zero, the view is released, so m_bInit becomes false and the next
                // call goes through init_filter again.
                if (buf[2] == 0)
                {
                    close_filter();
                    System.Windows.Forms.MessageBox.Show("camera not connected, cannot control Filter Wheel.");
                    return;
                }
                // Writes the request block, for example posi 3 gives {1, 3, 1, 1}; posi is written
                // unchecked.
                buf[0] = 1;
                buf[1] = posi;
                buf[2] = 1;
                buf[3] = 1;
                Marshal.Copy(buf, 0, m_pwData, 4);
            }
            else
            {
                // After a lazy init, the block is written without first checking slot 2.
                init_filter();
                if (m_IsCamConnected)
                {
                    if (m_bInit)
                    {
                        buf[0] = 1;
                        buf[1] = posi;
                        buf[2] = 1;
                        buf[3] = 1;
                        Marshal.Copy(buf, 0, m_pwData, 4);
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show("camera not connected, cannot control Filter Wheel.");
            }
        }

        /// <summary>
        /// Does nothing unless initialized, so an explicit close followed by the finalizer writes
        /// and releases only once.
        /// </summary>
        public void close_filter()
        {
            if (m_bInit)
            {
                int[] buf = new int[4];
                Marshal.Copy(m_pwData, buf, 0, 4);
                if (buf[2] == 1)//camera is connected
                {
                    buf[3] = 0;
                    Marshal.Copy(buf, 0, m_pwData, 4);
                }
                m_IsCamConnected = false;
                m_bInit = false;
                // The block is written before unmapping because m_pwData no longer points to the
                // mapping afterward.
                UnmapViewOfFile(m_pwData);
                CloseHandle(m_hSharedMemoryFile);
            }
        }
    }
    
}
