/*
 * Attribute classes that only carry metadata for static nullability, formatting and contract
 * analysis. None of them has runtime behaviour: each constructor just stores its arguments in
 * get-only properties with private setters. The AttributeUsage lists decide where each one may be
 * applied. Only ContractAnnotationAttribute may appear more than once on the same method.
 */
namespace ProductUpdater.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class CanBeNullAttribute : Attribute
    {
        public CanBeNullAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class NotNullAttribute : Attribute
    {
        public NotNullAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class ItemNotNullAttribute : Attribute
    {
        public ItemNotNullAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class ItemCanBeNullAttribute : Attribute
    {
        public ItemCanBeNullAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        /// The format parameter is named by a plain string, so renaming that parameter without
        /// updating the attribute argument leaves the two out of step; nothing here checks the
        /// name.
        /// </summary>
        public StringFormatMethodAttribute(string formatParameterName) { this.FormatParameterName = formatParameterName; }

        public string FormatParameterName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ValueProviderAttribute : Attribute
    {
        public ValueProviderAttribute(string name) { this.Name = name;}

        [NotNull]
        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// The parameterless constructor leaves ParameterName null, while the second constructor
        /// records the name it is given.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute() { }
        public NotifyPropertyChangedInvocatorAttribute(string parameterName) { this.ParameterName = parameterName; }

        public string ParameterName { get; private set; }
    }

    /// <summary>
    /// AllowMultiple lets one method carry several contract strings, each as its own attribute
    /// instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContractAnnotationAttribute : Attribute
    {
        /// <summary>
        /// Chains to the two-argument constructor with ForceFullStates set to false, so both
        /// constructors end with both properties assigned.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract) : this(contract, false) { }

        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
        {
            this.Contract = contract;
            this.ForceFullStates = forceFullStates;
        }

        public string Contract { get; private set; }

        public bool ForceFullStates { get; private set; }
    }
}
