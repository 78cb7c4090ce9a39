/*
 * Reports the latest key activation time across every AppType product, or null when none of them
 * has recorded one.
 */
using System;
using System.Globalization;
using System.Linq;
using FmUpdater;
using Microsoft.Win32;

namespace ProductUpdater.Model
{
    /// <summary>The latest LastKeyActivationTime that the products wrote under HKCU\Software\Dravoto\&lt;product&gt;.</summary>
    public class RegistryLastKeyActivationInfoProvider : ILastKeyActivationInfoProvider
    {
        private readonly IRegistryHelper _registryHelper;

        public RegistryLastKeyActivationInfoProvider(IRegistryHelper registryHelper)
        {
            _registryHelper = registryHelper;
        }

        public DateTime? GetLastKeyActivationTime()
        {
            // Each AppType member maps to its own registry key; entries that are missing or fail
            // to parse are dropped by the flag check.
            var activations = Enum.GetValues(typeof(AppType)).Cast<AppType>()
                .Select(app => _registryHelper.ReadDateTime(Registry.CurrentUser, @"Software\Dravoto\" + app.GetString(), "LastKeyActivationTime", CultureInfo.InvariantCulture))
                .Where(activation => activation.Item1)
                .Select(activation => activation.Item2)
                .ToList();

            // Takes the maximum of what is left: if only the converter has a time, that time is
            // returned.
            return activations.Any() ? activations.Max() : (DateTime?)null;
        }
    }
}
