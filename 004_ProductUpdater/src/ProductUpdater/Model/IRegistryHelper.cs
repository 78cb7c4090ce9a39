/*
 * Typed reads and writes of registry values, addressed by path and key name. Reads take the root
 * key as a parameter, while writes take only path and key, so the implementation fixes their root.
 * ReadDateTime returns a success flag together with the value, and both DateTime methods take a
 * CultureInfo.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace ProductUpdater.Model
{
    public interface IRegistryHelper
    {
        (bool, DateTime) ReadDateTime(RegistryKey registryKey, string path, string keyName, CultureInfo cultureInfo);

        void WriteDateTime(DateTime value, string path, string keyName, CultureInfo cultureInfo);

        bool ReadBool(RegistryKey registryKey, string path, string keyName);

        void WriteBool(bool value, string path, string keyName);

        string ReadString(RegistryKey registryKey, string path, string keyName);

        void WriteString(string value, string path, string keyName);
    }
}
