/*
 * Two string helpers: one lowercases the first character, the other checks each character against
 * a fixed allowed set.
 */
using System;
using System.Linq;

namespace SplitTesting.Extensions
{
    public static class StringExtensions
    {
        public static string LowerizeFirstLetter(this string inputString)
        {
            // An empty string throws here, because Substring(0, 1) needs at least one character;
            // "Abc" becomes "abc".
            return inputString.Substring(0, 1).ToLower() + inputString.Substring(1, inputString.Length - 1);
        }

        public static bool ContainsOnlyAllowedCharacters(this string inputString)
        {
            var allowedChars = "0123456789abcdefghijklmnopqrstuvwxyz_/\\";
            
            // Matching ignores case, so uppercase letters pass; an empty string passes because All
            // is true when there are no characters.
            return inputString.All(x => allowedChars.IndexOf(x.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
