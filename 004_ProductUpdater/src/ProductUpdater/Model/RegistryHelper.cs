/*
 * Typed registry access built on ReadString and WriteString. DateTime and bool values are stored
 * as text and parsed back, so the reader and writer of a date must use the same culture.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace ProductUpdater.Model
{
    /// <summary>Reads values under any root key and writes them under HKEY_CURRENT_USER.</summary>
    public class RegistryHelper : IRegistryHelper
    {
        public (bool, DateTime) ReadDateTime(RegistryKey registryKey, string path, string keyName, CultureInfo cultureInfo)
        {
            // The flag separates a missing or unparseable value from a stored one, since both
            // otherwise give DateTime.MinValue.
            return DateTime.TryParse(ReadString(registryKey, path, keyName), cultureInfo, DateTimeStyles.None, out var value)
                ? (true, value)
                : (false, DateTime.MinValue);
        }

        public void WriteDateTime(DateTime value, string path, string keyName, CultureInfo cultureInfo)
        {
            WriteString(value.ToString(cultureInfo), path, keyName);
        }

        public bool ReadBool(RegistryKey registryKey, string path, string keyName)
        {
            return bool.TryParse(ReadString(registryKey, path, keyName), out var value) && value;
        }

        public void WriteBool(bool value, string path, string keyName)
        {
            WriteString(value.ToString(), path, keyName);
        }

        public string ReadString(RegistryKey registryKey, string path, string keyName)
        {
            // A missing subkey or value gives null instead of throwing; non-string data such as a
            // DWORD comes back through ToString, e.g. 5 as "5".
            using (var key = registryKey.OpenSubKey(path))
                return key?.GetValue(keyName)?.ToString();
        }

        public void WriteString(string value, string path, string keyName)
        {
            // CreateSubKey opens the key writable, creating it and any missing parents first.
            using (var key = Registry.CurrentUser.CreateSubKey(path))
                key.SetValue(keyName, value);
        }
    }
}
