/*
 * Marks any kind of code element with a type argument; the constructor ignores the argument and
 * stores nothing.
 */
using System;

namespace SplitTesting
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ShouldBeRemovedWithExperimentAttribute : Attribute
    {
        public ShouldBeRemovedWithExperimentAttribute(Type t)
        {
        }
    }
}
