using System;

namespace Common.Attributes
{
    /// <summary>Marks code that belongs to the video downloader (FVD).</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class FVDAttribute : Attribute
    {
    }
}
