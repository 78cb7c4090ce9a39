/*
 * On Initialize, one instance is created for each registered type, and its Groups nested class and
 * identifier strings are validated. The remote provider is then asked once for distributions keyed
 * by Identifier. Each test's group comes first from a remote forced variant, then from the name
 * stored under StorageKey, and otherwise from a weighted random roll. The result is saved back to
 * storage and events are raised. The call order is AddSplitTest, then Initialize once, then
 * GetSplitTest or WasAdded. WasRolled only reads storage, so it works at any time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SplitTesting.Extensions;
using Toggling.Experiments;

namespace SplitTesting
{
    public class SplitTestingService : ISplitTestingService
    {
        /// <summary>
        /// Holds each test's group name under its StorageKey; it is read to reuse an earlier group
        /// and written after every test is initialized.
        /// </summary>
        private readonly IVariantStorage _storage;
        /// <summary>
        /// Provides remote entries matched to tests by Identifier, each with an optional forced
        /// variant name and weighted variants.
        /// </summary>
        private readonly IRemoteExperimentsProvider<IExperimentVariantsData> _distributionService;
        /// <summary>
        /// Passed to each croupier that makes a weighted roll.
        /// </summary>
        private readonly IRandom _random;
        /// <summary>
        /// Types registered before Initialize; Initialize creates the instances from them.
        /// </summary>
        private readonly List<Type> _splitTestTypes = new List<Type>();
        /// <summary>
        /// Instances in registration order; lookups by type return the first match.
        /// </summary>
        private readonly List<ISplitTest> _splitTests = new List<ISplitTest>();
        /// <summary>
        /// Set only at the end of Initialize; after that, tests can no longer be added, and only
        /// then can tests be read.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// All three dependencies are required; a null argument throws ArgumentNullException.
        /// </summary>
        public SplitTestingService(IVariantStorage storage, IRemoteExperimentsProvider<IExperimentVariantsData> distributionService, IRandom random)
        {
            _storage = storage ?? throw new ArgumentNullException(nameof(storage));
            _distributionService = distributionService ?? throw new ArgumentNullException(nameof(distributionService));
            _random = random ?? throw new ArgumentNullException(nameof(random));
        }

        /// <summary>
        /// Raised from InitializeSplitTest: RolledFirstTime only for random picks, Finished only
        /// for forced picks, and Initialized for every test.
        /// </summary>
        public event Action<ISplitTest> SplitTestRolledFirstTime;
        public event Action<ISplitTest> SplitTestFinished;
        public event Action<ISplitTest> SplitTestInitialized;

        public void AddSplitTest<T>() where T: class, ISplitTest, new()
        {
            // Registration closes once Initialize has completed.
            if(_isInitialized)
                throw new InvalidOperationException($"Tests should be added before initialization");
                
            // Validates the Groups class at registration, so a malformed test fails before
            // Initialize runs.
            CheckIfGroupsDeclaredForType(typeof(T));
            _splitTestTypes.Add(typeof(T));
        }
        
        /// <summary>
        /// Requires a public nested type named Groups whose public static fields all hold
        /// SplitTestGroup values named exactly like their field; for example, field Enabled must
        /// hold a group named "Enabled". A Groups class with no fields passes.
        /// </summary>
        private void CheckIfGroupsDeclaredForType(Type test)
        {
            var groupsNestedType = test.GetNestedType("Groups");
            
            if(groupsNestedType == null)
                throw new Exception($"Test {test.Name} doesn't contain Groups nested type");
            
            var testGroupsFields = groupsNestedType.GetFields(BindingFlags.Public | BindingFlags.Static);
            
            foreach (var info in testGroupsFields)
            {
                // GetValue(null) reads the static field; a null value also fails this check.
                if(!(info.GetValue(null) is SplitTestGroup))
                    throw new Exception($"{test.Name} Groups field {info.Name} is not {nameof(SplitTestGroup)}");
                
                // Stored and remote names are matched against GroupName, so the field name and the
                // group name must agree.
                if(info.Name != ((SplitTestGroup)info.GetValue(null)).GroupName)
                    throw new Exception($"{test.Name} Groups field's name {info.Name} is not equal to GroupName property of {nameof(SplitTestGroup)} class");
            }
        }
        
        public T GetSplitTest<T>() where T: class, ISplitTest, new()
        {
            EnsureInitialized();
            
            // OfType also matches subclasses of T, and if a type was added twice, only its first
            // instance is returned.
            var test = _splitTests.OfType<T>().FirstOrDefault();

            // T was never registered through AddSplitTest.
            if(test == null)
            {
                throw new ArgumentException($"Tests is not contains {typeof(T)}!");
            }

            return test;
        }

        public bool WasAdded<T>() where T: class, ISplitTest, new()
        {
            // Requires initialization even though it only checks the registered instances.
            EnsureInitialized();
            return _splitTests.OfType<T>().Any();
        }

        public bool WasRolled<T>() where T: class, ISplitTest, new()
        {
            // Creates a throwaway instance only to read its StorageKey; this returns true once any
            // name is stored there, and Initialize stores one for every registered test.
            return _storage.ValueExists(new T().StorageKey);
        }

        public void Initialize()
        {
            if(_isInitialized)
                throw new InvalidOperationException("Already initialized");

            foreach (var splitTestType in _splitTestTypes)
            {
                // The new() constraint on AddSplitTest guarantees the parameterless constructor
                // used here.
                var splitTest = (ISplitTest)Activator.CreateInstance(splitTestType);
                CheckIfAllDeclaredGroupsExistInTestGroupsProperty(splitTest);
                CheckIfIdentifiersContainOnlyProperChars(splitTest);
                _splitTests.Add(splitTest);
            }
            
            // One remote call covers all tests; ToArray materializes the result once, so every
            // test searches the same array.
            var distributions = _distributionService.GetDistributions(_splitTests.Select(t => t.Identifier).ToArray()).ToArray();

            foreach (var splitTest in _splitTests)
            {
                InitializeSplitTest(distributions, splitTest);
            }
			
			// Reached only if every test initialized without an exception; otherwise the service
			// stays uninitialized.
			_isInitialized = true;
        }

        private void EnsureInitialized()
        {
            if(!_isInitialized)
                throw new InvalidOperationException("SplitTestingService is not initialized");
        }
        
        private void CheckIfIdentifiersContainOnlyProperChars(ISplitTest test)
        {
            // Each of the three strings must pass ContainsOnlyAllowedCharacters; a null string
            // throws inside the LINQ call instead.
            if (!test.Identifier.ContainsOnlyAllowedCharacters()) ThrowBadIdentifierException(nameof(test.Identifier), test.Identifier);
            if (!test.StorageKey.ContainsOnlyAllowedCharacters()) ThrowBadIdentifierException(nameof(test.StorageKey), test.StorageKey);
            if (!test.PaymentParametersIdentifier.ContainsOnlyAllowedCharacters()) ThrowBadIdentifierException(nameof(test.PaymentParametersIdentifier), test.PaymentParametersIdentifier);
        }

        internal static void ThrowBadIdentifierException(string propertyName, string value)
        {
            throw new Exception($"Test {propertyName} {value} contains bad characters, book a discussion please");
        }

        private void CheckIfAllDeclaredGroupsExistInTestGroupsProperty(ISplitTest splitTest)
        {
            // AddSplitTest already ensured this nested type exists.
            var groupsInTest = splitTest.GetType().GetNestedType("Groups");
            var testGroupsFieldInfos = groupsInTest.GetFields(BindingFlags.Public | BindingFlags.Static);
            
            // Contains compares by reference, so TestGroups must list the very instances held in
            // the Groups fields; extra groups that exist only in TestGroups are not rejected.
            if(!testGroupsFieldInfos.All(info => splitTest.TestGroups.Contains(info.GetValue(null))))
                throw new Exception($"{splitTest.GetType().Name} TestGroups doesn't contain all declared groups");
        }

        private void InitializeSplitTest(IEnumerable<IExperimentDistributionData<IExperimentVariantsData>> distributions, ISplitTest splitTest)
        {
            SplitTestGroup currentGroup;
            var forced = false;
            var random = false;
            
            // A remote forced variant takes priority over both the stored group and a roll.
            if(TryGetForcedGroup(splitTest, distributions, out var forcedGroup))
            {
                currentGroup = forcedGroup;
                forced = true;
            }
            else
            {
                // A stored name is reused only if it still names one of TestGroups; an unknown
                // stored name leads to a fresh roll.
                if(_storage.ValueExists(splitTest.StorageKey) && splitTest.TestGroups.Any(x => x.GroupName == _storage.Load(splitTest.StorageKey)))
                    currentGroup = splitTest.TestGroups.FirstOrDefault(x => x.GroupName == _storage.Load(splitTest.StorageKey));
                else
                {
                    var distribution = GetDistributionFor(splitTest, distributions);
                    // The map is empty when the test has no remote entry or none of its variants
                    // match a group. In that case the test's default weights are used, or weight 1
                    // for every group.
                    if (!distribution.Any())
                        distribution = GetDefaultDistribution(splitTest);
                    
                    // The croupier receives the weight map and the random source, and
                    // GetRandomGroup gives it the full TestGroups list.
                    currentGroup = GetRandomGroup(splitTest,new EngagedCroupier<SplitTestGroup>(distribution, _random));
                    random = true;
                }
            }
            
            // Rejects a picked group that is not one of this test's instances, by reference.
            if(!splitTest.TestGroups.Contains(currentGroup))
                throw new Exception($"Attempt to initialize test {splitTest.GetType().Name} with group {currentGroup.GroupName} which doesn't exist in TestGroups array");
            
            // Init runs before the events, so handlers already see CurrentGroup set.
            splitTest.Init(currentGroup);
            
            // A reused stored group raises neither this event nor SplitTestFinished.
            if(random)
                SplitTestRolledFirstTime?.Invoke(splitTest);

            if(forced)
                SplitTestFinished?.Invoke(splitTest);
            
            // The group is saved every time, so a forced group overwrites the stored one and is
            // reused if the remote force is later removed.
            _storage.Save(splitTest.StorageKey, splitTest.CurrentGroup.GroupName);

            SplitTestInitialized?.Invoke(splitTest);
        }

        /// <summary>
        /// Example: a test with Enabled and Disabled and no IDefaultDistribution gets {Enabled: 1,
        /// Disabled: 1}.
        /// </summary>
        private static IDictionary<SplitTestGroup, int> GetDefaultDistribution(ISplitTest splitTest)
        {
            if (splitTest is IDefaultDistribution defaultDistribution)
            {
                return defaultDistribution.DefaultDistribution;
            }
            
            return splitTest.TestGroups.ToDictionary(group => group, group => 1);
        }

        private bool TryGetForcedGroup(ISplitTest splitTest, IEnumerable<IExperimentDistributionData<IExperimentVariantsData>> distributions, out SplitTestGroup splitTestGroup)
        {
            splitTestGroup = null;
            // Picks the first remote entry whose Name equals Identifier; with no such entry,
            // distribution is null and the check below fails.
            var distribution = distributions.FirstOrDefault(x => x.Name == splitTest.Identifier);

            // Succeeds only for a non-blank forced name that matches a GroupName; for example, a
            // forced "Disabled" selects Groups.Disabled.
            if (!string.IsNullOrWhiteSpace(distribution?.ForcedVariantName) &&
                splitTest.TestGroups.Any(x => x.GroupName == distribution?.ForcedVariantName))
            {
                splitTestGroup = splitTest.TestGroups.First(x => x.GroupName == distribution?.ForcedVariantName);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Builds a weight map from the test's remote entry, keyed by this test's own group
        /// instances.
        /// </summary>
        private IDictionary<SplitTestGroup, int> GetDistributionFor(ISplitTest splitTest, IEnumerable<IExperimentDistributionData<IExperimentVariantsData>> distributions)
        {
            var distribution = distributions.FirstOrDefault(x => x.Name == splitTest.Identifier);
            
            var distr = new Dictionary<SplitTestGroup, int>();

            if (!string.IsNullOrWhiteSpace(distribution?.ForcedVariantName) && //disable AB test
                splitTest.TestGroups.Any(x => x.GroupName == distribution?.ForcedVariantName))
            {
                var splitTestGroup = splitTest.TestGroups.First(x => x.GroupName == distribution?.ForcedVariantName);
                // A forced variant becomes the only entry, with weight 100.
                distr.Add(splitTestGroup, 100);
            }
            else
            {
                // Variants that match no group are dropped, and Add throws if two variants name
                // the same group. Example: variants A:30 and Enabled:70 on an Enabled/Disabled
                // test give {Enabled: 70}.
                if (distribution?.VariantModels != null)
                { 
                    foreach (var variantModel in distribution.VariantModels)
                    {
                        if (splitTest.TestGroups.Any(x => x.GroupName == variantModel.Name))
                        {
                            distr.Add(splitTest.TestGroups.First(x => x.GroupName == variantModel.Name),
                                variantModel.Weight);
                        }
                    }
                }
            }

            return distr;
        }

        /// <summary>
        /// Passes every group in TestGroups order; the returned group depends on the croupier and
        /// the weights.
        /// </summary>
        private SplitTestGroup GetRandomGroup(ISplitTest splitTest, ICroupier<SplitTestGroup> croupier)
            => croupier.RollTheDice(splitTest.TestGroups.ToList());
    }
}
