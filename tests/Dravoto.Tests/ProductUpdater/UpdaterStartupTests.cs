/*
 * Checks parts used at product updater start-up: command-line parsing into named switches,
 * incomplete features that stay off unless named, Settings JSON that keeps defaults where parts
 * are missing, null or unparseable, and environment detection from a registry value.
 */
using System;
using Common.Tools;
using Microsoft.Win32;
using ProductUpdater;
using Toggling;
using Xunit;

namespace Dravoto.Tests.ProductUpdater
{
    public class UpdaterStartupTests
    {
        [Fact]
        public void CommandLineSwitchesAreReadByName()
        {
            // The first token is the program path and is skipped. Switches may start with - or /,
            // a quoted value loses its quotes, and "stray" has no prefix and is dropped, leaving
            // four entries.
            var arguments = Arguments.Parse("\"C:\\Program Files\\Dravoto\\ProductUpdater.exe\" -FirstNotificationDelay=30 /SpecificCountryFeature=de -ProductUpdaterPeepholeFeature -SpecificLocalizationFeature=\"de-DE\" stray");

            Assert.Equal("30", arguments["FirstNotificationDelay"]);
            // Lookup ignores letter case.
            Assert.Equal("de", arguments.ArgumentDictionary["specificcountryfeature"]);
            Assert.True(arguments.ArgumentDictionary.ContainsKey("ProductUpdaterPeepholeFeature"));
            // A switch without a value is present with a null value.
            Assert.Null(arguments["ProductUpdaterPeepholeFeature"]);
            Assert.Equal("de-DE", arguments["SpecificLocalizationFeature"]);
            Assert.Equal(4, arguments.ArgumentDictionary.Count);
            // A lone path that starts with / is still taken as the program, not as a switch.
            Assert.Empty(Arguments.Parse("/usr/bin/ProductUpdater.exe").ArgumentDictionary);
        }

        [Fact]
        public void IncompleteFeaturesAreOffUnlessTheCommandLineNamesThem()
        {
            // No switch names this feature on the test's command line, so it is registered as
            // disabled.
            IncompleteFeatures.Add(new SpecificCountryFeature());

            Assert.False(IncompleteFeatures.IsEnabled<SpecificCountryFeature>());
            Assert.Contains("SpecificCountryFeature: disabled", IncompleteFeatures.GetReport());
        }

        [Fact]
        public void SettingsKeepTheirDefaultsWhereTheJsonIsSilent()
        {
            // A null RealUpdateTray section keeps its defaults, such as the 24-hour cycle. A
            // partial PushNotifications section keeps the two values it sets.
            var settings = new Settings("{\"PushNotifications\":{\"IsEnabled\":true,\"RetryTimeoutInMinutes\":5},\"RealUpdateTray\":null}");

            Assert.True(settings.PushNotifications.IsEnabled);
            Assert.Equal(5, settings.PushNotifications.RetryTimeoutInMinutes);
            Assert.Equal(24, settings.RealUpdateTray.CycleIntervalInHours);

            // An empty string and invalid JSON both give every default.
            foreach (var json in new[] { "", "not json" })
            {
                var defaults = new Settings(json);
                Assert.False(defaults.PushNotifications.IsEnabled);
                Assert.Equal(24, defaults.RealUpdateTray.CycleIntervalInHours);
            }
        }

        [Fact]
        public void EnvironmentIsBetaOnlyWhenTheRegistrySaysSo()
        {
            const string path = @"Software\Dravoto.Tests\Environment";
            var regedit = new Regedit(Hive.CurrentUser, path);
            try
            {
                // With no Environment value the result is Live.
                Assert.Equal(ApplicationEnvironment.Live, new EnvironmentProvider(regedit).GetEnvironment());

                using (var session = regedit.OpenSession())
                    session.SetValue("Environment", "beta");
                Assert.Equal(ApplicationEnvironment.Beta, new EnvironmentProvider(regedit).GetEnvironment());
            }
            finally
            {
                // Removes the whole test subtree, which also holds this test's key.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Dravoto.Tests", false);
            }
        }
    }
}
