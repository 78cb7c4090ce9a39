/*
 * Checks how prices are read from JSON settings. Country-based extractors pick the block whose
 * comma-separated key lists the user's country, matched in any letter case, else all_others, else
 * the defaults given to the provider. PriceExtractor reads one pack's object and returns the
 * default for a missing, non-numeric or absent value. ExitOfferPriceProvider falls back to 19.
 */
using System;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Xunit;

namespace Dravoto.Tests.Payments
{
    public class PricesTests
    {
        /// <summary>
        /// "de,at" covers two countries with one block; all_others is used for any country not
        /// listed.
        /// </summary>
        private const string CountryPrices =
            "{\"de,at\":{\"Mega\":{\"OneYear\":29.99}},\"all_others\":{\"Mega\":{\"OneYear\":39.99,\"Unlimited\":59}}}";

        [Fact]
        public void MegaPackPricesComeFromTheUsersCountryElseAllOthersElseTheDefaults()
        {
            // The trailing numbers are defaults; the checks below show that 1 is used for the
            // one-year price and 2 for the unlimited price.
            var austria = new PackTwoPricesProvider(new LegacyPriceExtractor(CountryPrices, "AT", "Mega"), 1, 2, 3, 4);
            Assert.Equal(29.99m, austria.GetOneYearPrice());
            // Austria's block has no Unlimited entry, and the result is the default 2, not the 59
            // under all_others. Fallback picks a whole country block, not each key separately.
            Assert.Equal(2m, austria.GetUnlimitedPrice());
            Assert.Equal(39.99m, new PackTwoPricesProvider(new LegacyPriceExtractor(CountryPrices, "us", "Mega"), 1, 2, 3, 4).GetOneYearPrice());
            // Empty settings give no block at all, so the one-year default of 1 is used.
            Assert.Equal(1m, new PackTwoPricesProvider(new LegacyPriceExtractor("", "us", "Mega"), 1, 2, 3, 4).GetOneYearPrice());
        }

        [Fact]
        public void LazyExtractorReadsTheSettingsWhenAsked()
        {
            var settings = new PaymentCaller();
            // The extractor reads the settings on each GetValue, not once at construction, so
            // setting Settings later changes the next answer.
            var extractor = new LazyPriceExtractor(settings, "de", "Mega");
            Assert.Equal(5, extractor.GetValue("OneYear", 5));

            settings.Settings = "{\"de,at\":{\"Mega\":{\"OneYear\":29}}}";
            Assert.Equal(29, extractor.GetValue("OneYear", 5));
        }

        [Fact]
        public void PriceExtractorReadsItsPackAndFallsBackOnABadValue()
        {
            // Numbers written as strings are accepted ("29.5"). A string that is not a number
            // ("soon") falls back to the default.
            const string json = "{\"Mega\":{\"OneYear\":\"29.5\",\"Unlimited\":\"soon\"},\"SuperSale\":{\"UnlimitedPrice\":9}}";

            var mega = new PriceExtractor(json, PackType.Mega);
            Assert.Equal(29.5m, mega.GetValue("OneYear", 1m));
            Assert.Equal(1m, mega.GetValue("Unlimited", 1m));
            Assert.Equal(1m, mega.GetValue("Discount", 1m));
            // There is no Gold object, and null JSON gives nothing to read, so both return the
            // default.
            Assert.Equal(1m, new PriceExtractor(json, PackType.Gold).GetValue("OneYear", 1m));
            Assert.Equal(1m, new PriceExtractor(null, PackType.Mega).GetValue("OneYear", 1m));
            // This pack type is refused when the extractor is created, not when a value is read.
            Assert.Throws<ArgumentOutOfRangeException>(() => new PriceExtractor(json, PackType.FvdRemoveBranding));

            // The exit offer reads the UnlimitedPrice key; SuperSale has it and gives 9. The Mega
            // object lacks it, and no extractor at all also gives 19.
            Assert.Equal(9m, new ExitOfferPriceProvider(new PriceExtractor(json, PackType.SuperSale)).GetUnlimitedPrice());
            Assert.Equal(19m, new ExitOfferPriceProvider(mega).GetUnlimitedPrice());
            Assert.Equal(19m, new ExitOfferPriceProvider().GetUnlimitedPrice());
        }
    }
}
