// Stand-in for the ASCOM Platform: the driver profile store, kept in the current user's registry
// under Software\ASCOM\<DeviceType> Drivers\<driverId>, each subKey a child key of the driver's key.
using System;
using Microsoft.Win32;

namespace ASCOM.Utilities
{
    public class Profile : IDisposable
    {
        public string DeviceType { get; set; }

        private string DriverPath(string driverId)
        {
            return @"Software\ASCOM\" + DeviceType + @" Drivers\" + driverId;
        }

        private string KeyPath(string driverId, string subKey)
        {
            return DriverPath(driverId) + @"\" + subKey;
        }

        public void Register(string driverId, string description)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DriverPath(driverId)))
                key.SetValue("", description);
        }

        public void Unregister(string driverId)
        {
            Registry.CurrentUser.DeleteSubKeyTree(DriverPath(driverId), false);
        }

        public void CreateSubKey(string driverId, string subKey)
        {
            Registry.CurrentUser.CreateSubKey(KeyPath(driverId, subKey)).Dispose();
        }

        public void DeleteSubKey(string driverId, string subKey)
        {
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath(driverId, subKey), false);
        }

        /// <summary>Returns "" when the value or its key does not exist.</summary>
        public string GetValue(string driverId, string name, string subKey)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath(driverId, subKey)))
                return key == null ? "" : (string)key.GetValue(name, "");
        }

        public void WriteValue(string driverId, string name, string value, string subKey)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath(driverId, subKey)))
                key.SetValue(name, value);
        }

        public void Dispose()
        {
        }
    }
}
