/*
 * Keeps an integer count as a string registry value, reading it through IRegistryHelper on each
 * access.
 */
using Microsoft.Win32;

namespace ProductUpdater.Model
{
    /// <summary>A count kept in a registry value under HKEY_CURRENT_USER.</summary>
    public class RegistryCounter : ICounter
    {
        private readonly IRegistryHelper _registryHelper;
        private readonly string _path;
        private readonly string _valueName;

        public RegistryCounter(IRegistryHelper registryHelper, string path, string valueName)
        {
            _registryHelper = registryHelper;
            _path = path;
            _valueName = valueName;
        }

        /// <summary>
        /// A missing or non-numeric value reads as 0.
        /// </summary>
        public int Value => int.TryParse(_registryHelper.ReadString(Registry.CurrentUser, _path, _valueName), out var value) ? value : 0;

        /// <summary>
        /// Reads, then writes: a stored "4" becomes "5", and a missing value becomes "1".
        /// </summary>
        public void Increase() => _registryHelper.WriteString((Value + 1).ToString(), _path, _valueName);
    }
}
