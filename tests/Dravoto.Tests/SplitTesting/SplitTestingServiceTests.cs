/*
 * Checks SplitTestingService against the in-memory fakes: how a test's group is chosen on
 * Initialize, what is saved to storage and which events fire. Each case relies on the same order:
 * register tests with AddSplitTest, call Initialize once, then read groups through GetSplitTest or
 * the static SplitTests facade. The cases cover a forced remote variant overriding a stored group,
 * a stored group being reused without touching the random source, a stale stored name being rolled
 * again, a weighted first roll, and calls made out of order.
 */
using System;
using System.Collections.Generic;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Dravoto.Tests.SplitTesting
{
    public class SplitTestingServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets a fresh
        /// storage, which the cases seed before creating the service.
        /// </summary>
        private readonly MemoryVariantStorage _storage = new MemoryVariantStorage();

        /// <summary>
        /// SplitTests is static, so clearing it after each test keeps one test's InitWith from
        /// leaking into the next.
        /// </summary>
        public void Dispose() => SplitTests.Clear();

        private SplitTestingService Service(Distributions distributions, ScriptedRandom random) =>
            new SplitTestingService(_storage, distributions, random);

        [Fact]
        public void InitializedTestsGiveTheirGroupsThroughTheFacade()
        {
            // The script holds one roll of 1, so whichever split test rolls second gets 0 from the
            // exhausted script.
            var service = Service(new Distributions(), new ScriptedRandom(1));
            service.AddSplitTest<CloseRBOfferWithoutConversionTest>();
            service.AddSplitTest<FastSpringReturnSplitTest>();
            service.Initialize();
            SplitTests.InitWith(service);

            Assert.True(SplitTests.WasAdded<FastSpringReturnSplitTest>());
            Assert.False(SplitTests.WasAdded<AdvancedCrossSaleSplitTest>());
            Assert.Same(CloseRBOfferWithoutConversionTest.Groups.Disabled, SplitTests.GetSplitTestGroupFor<CloseRBOfferWithoutConversionTest>());
            Assert.Same(FastSpringReturnSplitTest.Groups.Enabled, SplitTests.GetSplitTestGroupFor<FastSpringReturnSplitTest>());
        }

        [Fact]
        public void ForcedVariantWinsOverTheStoredGroupAndFinishesTheTest()
        {
            _storage.Save("advancedCrossSale", "Disabled");
            // The distribution forces "Enabled" and lists no variants, and the empty script would
            // give 0 if a roll were made.
            var service = Service(new Distributions(new Distribution("AdvancedCrossSale", "Enabled")), new ScriptedRandom());
            var finished = new List<ISplitTest>();
            service.SplitTestFinished += finished.Add;
            service.AddSplitTest<AdvancedCrossSaleSplitTest>();
            service.Initialize();

            var test = service.GetSplitTest<AdvancedCrossSaleSplitTest>();
            Assert.Same(AdvancedCrossSaleSplitTest.Groups.Enabled, test.CurrentGroup);
            Assert.Equal(new ISplitTest[] { test }, finished);
            Assert.Equal("Enabled", _storage.Load("advancedCrossSale"));
        }

        [Fact]
        public void StoredGroupIsReusedWithoutARoll()
        {
            _storage.Save("advancedCrossSale", "Disabled");
            var random = new ScriptedRandom();
            var rolled = new List<ISplitTest>();
            // The remote weights would only allow "Enabled", so getting "Disabled" with no
            // recorded bound shows the stored value was used.
            var service = Service(new Distributions(new Distribution("AdvancedCrossSale", null, new Variant("Enabled", 1))), random);
            service.SplitTestRolledFirstTime += rolled.Add;
            service.AddSplitTest<AdvancedCrossSaleSplitTest>();
            service.Initialize();

            Assert.Same(AdvancedCrossSaleSplitTest.Groups.Disabled, service.GetSplitTest<AdvancedCrossSaleSplitTest>().CurrentGroup);
            Assert.Empty(random.Bounds);
            Assert.Empty(rolled);
        }

        [Fact]
        public void StoredGroupThatNoLongerExistsIsRolledAgain()
        {
            _storage.Save("advancedCrossSale", "Renamed");
            // Only checks that the stale stored name is replaced by whatever group is now chosen,
            // not which group that is.
            var service = Service(new Distributions(), new ScriptedRandom(0));
            service.AddSplitTest<AdvancedCrossSaleSplitTest>();
            service.Initialize();

            Assert.Equal(service.GetSplitTest<AdvancedCrossSaleSplitTest>().CurrentGroup.GroupName, _storage.Load("advancedCrossSale"));
        }

        [Fact]
        public void FirstRollFollowsRemoteWeightsAndIsSaved()
        {
            // The bound of 4 expected below is 1 + 3: the "Unknown" variant's weight of 5 is
            // expected to be left out of the total.
            var distributions = new Distributions(new Distribution("AdvancedCrossSale", "", new Variant("Enabled", 1), new Variant("Disabled", 3), new Variant("Unknown", 5)));
            var random = new ScriptedRandom(0, 1);
            var rolled = new List<ISplitTest>();
            var service = Service(distributions, random);
            service.SplitTestRolledFirstTime += rolled.Add;
            service.AddSplitTest<AdvancedCrossSaleSplitTest>();
            service.Initialize();

            Assert.Equal(new[] { "AdvancedCrossSale" }, distributions.AskedFor);
            Assert.Equal(new[] { 4 }, random.Bounds);
            Assert.Same(AdvancedCrossSaleSplitTest.Groups.Enabled, service.GetSplitTest<AdvancedCrossSaleSplitTest>().CurrentGroup);
            Assert.Single(rolled);
            Assert.Equal("Enabled", _storage.Load("advancedCrossSale"));

            // A second user with empty storage rolls 1, which lands past Enabled's single unit of
            // weight and inside Disabled's share of 1 to 3.
            var secondUser = new SplitTestingService(new MemoryVariantStorage(), distributions, new ScriptedRandom(1));
            secondUser.AddSplitTest<AdvancedCrossSaleSplitTest>();
            secondUser.Initialize();
            Assert.Same(AdvancedCrossSaleSplitTest.Groups.Disabled, secondUser.GetSplitTest<AdvancedCrossSaleSplitTest>().CurrentGroup);
        }

        [Fact]
        public void MisuseIsRefusedAndWasRolledFollowsTheStorage()
        {
            var service = Service(new Distributions(), new ScriptedRandom());
            service.AddSplitTest<AdvancedCrossSaleSplitTest>();
            // Reading a group before Initialize throws, and WasRolled is false while storage holds
            // nothing for the test.
            Assert.Throws<InvalidOperationException>(() => service.GetSplitTest<AdvancedCrossSaleSplitTest>());
            Assert.False(service.WasRolled<AdvancedCrossSaleSplitTest>());

            service.Initialize();

            // After Initialize the rolled group is in storage, so WasRolled turns true.
            // Registering a test after Initialize, asking for an unregistered test and calling
            // Initialize a second time are all refused.
            Assert.True(service.WasRolled<AdvancedCrossSaleSplitTest>());
            Assert.Throws<InvalidOperationException>(() => service.AddSplitTest<FastSpringReturnSplitTest>());
            Assert.Throws<ArgumentException>(() => service.GetSplitTest<FastSpringReturnSplitTest>());
            Assert.Throws<InvalidOperationException>(() => service.Initialize());
        }
    }
}
