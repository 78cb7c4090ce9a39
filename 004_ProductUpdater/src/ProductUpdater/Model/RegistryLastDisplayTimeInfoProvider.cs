/*
 * Stores and reads one display time in the current user's registry as invariant-culture text
 * through IRegistryHelper.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace ProductUpdater.Model
{
    /// <summary>When something was last displayed, kept in a registry value under HKEY_CURRENT_USER.</summary>
    public class RegistryLastDisplayTimeInfoProvider : ILastDisplayTimeInfoProvider
    {
        private readonly IRegistryHelper _registryHelper;
        private readonly string _path;
        private readonly string _valueName;

        public RegistryLastDisplayTimeInfoProvider(IRegistryHelper registryHelper, string path, string valueName)
        {
            _registryHelper = registryHelper;
            _path = path;
            _valueName = valueName;
        }

        public DateTime? GetLastDisplayTime()
        {
            var (found, value) = _registryHelper.ReadDateTime(Registry.CurrentUser, _path, _valueName, CultureInfo.InvariantCulture);
            // A missing or unparseable value gives null, so a first display can be told apart from
            // one long ago.
            return found ? value : (DateTime?)null;
        }

        /// <summary>
        /// Stores local time, not UTC, in invariant format so that GetLastDisplayTime can parse it
        /// back.
        /// </summary>
        public void SetLastDisplayTime() => _registryHelper.WriteDateTime(DateTime.Now, _path, _valueName, CultureInfo.InvariantCulture);
    }
}
