/*
 * Reports true for null, empty or all-whitespace strings, since All over zero characters yields
 * true.
 */
using System.Linq;

namespace ProductUpdater.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string source)
        {
            return source == null || source.All(char.IsWhiteSpace);
        }
    }
}
