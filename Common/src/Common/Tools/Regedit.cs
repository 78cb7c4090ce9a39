/*
 * Opens one registry key under either local machine or current user and wraps it in a disposable
 * session for string values. A writable session creates the key if it is missing. A read-only
 * session holds null when the key is absent, and its reads then report no key, the default value
 * or an empty name list.
 */
using Microsoft.Win32;

namespace Common.Tools
{
    public class Regedit : IRegedit
    {
        private readonly Hive _hive;
        private readonly string _path;

        public Regedit(Hive hive, string path)
        {
            _hive = hive;
            _path = path;
        }

        public IRegeditSession OpenSession() => new Session(Root.CreateSubKey(_path));

        public IRegeditSession OpenReadonlySession() => new Session(Root.OpenSubKey(_path));

        /// <summary>
        /// Any hive other than LocalMachine maps to the current user.
        /// </summary>
        private RegistryKey Root => _hive == Hive.LocalMachine ? Registry.LocalMachine : Registry.CurrentUser;

        private class Session : IRegeditSession
        {
            private readonly RegistryKey _key;

            public Session(RegistryKey key)
            {
                _key = key;
            }

            public bool KeyExists(string name) => _key?.GetValue(name) != null;

            public string GetValue(string name, string defaultValue) => _key?.GetValue(name)?.ToString() ?? defaultValue;

            public void SetValue(string name, string value) => _key.SetValue(name, value);

            public string[] GetValueNames() => _key?.GetValueNames() ?? new string[0];

            public void Dispose() => _key?.Dispose();
        }
    }
}
