/*
 * Checks currency choice by country and the unsubscribe offer's state kept in the registry between
 * runs: a display counter, the last display time, and the latest key activation time read from the
 * converter's and downloader's keys. Dispose removes the test subtree and only the two
 * LastKeyActivationTime values written under the product keys, so other values there stay.
 */
using System;
using Microsoft.Win32;
using Monetization.Payments;
using ProductUpdater.Model;
using ProductUpdater.Services;
using Xunit;

namespace Dravoto.Tests.ProductUpdater
{
    public class UnsubscribeOfferStateTests : IDisposable
    {
        private const string Path = @"Software\Dravoto.Tests\UnsubscribeOffer";
        private const string ConverterPath = @"Software\Dravoto\DravotoVideoConverter";
        private const string DownloaderPath = @"Software\Dravoto\DravotoVideoDownloader";

        public void Dispose()
        {
            // False keeps the delete quiet when the subtree was never created.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Dravoto.Tests", false);
            foreach (var path in new[] { ConverterPath, DownloaderPath })
                using (var key = Registry.CurrentUser.OpenSubKey(path, true))
                    key?.DeleteValue("LastKeyActivationTime", false);
        }

        [Fact]
        public void OfferIsPricedInEurosInTheEuroAreaElseInDollars()
        {
            // The lower-case "de" and the upper-case "US" both resolve, one to euros and one to
            // dollars.
            Assert.Equal(Currency.Euro, new CountryCurrencyProvider("de").GetCurrency());
            Assert.Equal(Currency.Usd, new CountryCurrencyProvider("US").GetCurrency());
        }

        [Fact]
        public void DisplayCountAndTimesAreKeptBetweenRuns()
        {
            var helper = new RegistryHelper();
            // Before anything is written, the counter reads 0 and both times read null.
            Assert.Equal(0, new RegistryCounter(helper, Path, "Count").Value);
            Assert.Null(new RegistryLastDisplayTimeInfoProvider(helper, Path, "LastDisplay").GetLastDisplayTime());
            Assert.Null(new RegistryLastKeyActivationInfoProvider(helper).GetLastKeyActivationTime());

            // Lower bound for the stored display time, set a second early as slack.
            var before = DateTime.Now.AddSeconds(-1);
            new RegistryCounter(helper, Path, "Count").Increase();
            new RegistryCounter(helper, Path, "Count").Increase();
            new RegistryLastDisplayTimeInfoProvider(helper, Path, "LastDisplay").SetLastDisplayTime();
            // The values are month/day/year strings. The downloader's 5 December is later than the
            // converter's 1 December, so it is the one returned.
            helper.WriteString("12/01/2026 10:00:00", ConverterPath, "LastKeyActivationTime");
            helper.WriteString("12/05/2026 10:00:00", DownloaderPath, "LastKeyActivationTime");

            // New counter objects over the same value see both increments, so the count lives in
            // the registry and not in the object.
            Assert.Equal(2, new RegistryCounter(helper, Path, "Count").Value);
            var lastDisplay = new RegistryLastDisplayTimeInfoProvider(helper, Path, "LastDisplay").GetLastDisplayTime();
            Assert.InRange(lastDisplay.Value, before, DateTime.Now);
            Assert.Equal(new DateTime(2026, 12, 5, 10, 0, 0), new RegistryLastKeyActivationInfoProvider(helper).GetLastKeyActivationTime());
        }
    }
}
