/*
 * A named group within a split test, compared only by reference, so two separate instances with
 * the same name are unequal.
 */
using System.Collections.Generic;

namespace SplitTesting
{
    public sealed class SplitTestGroup
    {
        public static SplitTestGroup None { get; } = new SplitTestGroup("None");

        public SplitTestGroup(string groupName)
        {
            GroupName = groupName;
        }

        public string GroupName { get; }

        public override string ToString() => GroupName;

        /// <summary>
        /// Groups must be the shared static instances from a test's Groups class, or lookups and
        /// Contains checks fail.
        /// </summary>
        public static bool operator ==(SplitTestGroup obj1, SplitTestGroup obj2) =>
            ReferenceEquals(obj1, obj2);

        public static bool operator !=(SplitTestGroup obj1, SplitTestGroup obj2) =>
            !(obj1 == obj2);

        public override bool Equals(object obj) => this == obj;

        /// <summary>
        /// The hash depends only on the name, so the same instance always hashes the same.
        /// </summary>
        public override int GetHashCode() =>
            -528381089 + EqualityComparer<string>.Default.GetHashCode(GroupName);
    }
}
