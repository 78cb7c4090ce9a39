using System;

namespace Common.Tools
{
    /// <summary>One registry key.</summary>
    public interface IRegedit
    {
        IRegeditSession OpenSession();

        IRegeditSession OpenReadonlySession();
    }

    /// <summary>The string values of an open registry key.</summary>
    public interface IRegeditSession : IDisposable
    {
        bool KeyExists(string name);

        string GetValue(string name, string defaultValue);

        void SetValue(string name, string value);

        string[] GetValueNames();
    }
}
