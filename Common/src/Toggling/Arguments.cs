/*
 * Splits a command line into words, treating double-quoted spans as one word. Every word after the
 * first that begins with - or / becomes an entry in a case-insensitive map from switch name to
 * value. The indexer returns null both for a missing switch and for a bare one.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Toggling
{
    /// <summary>
    /// The switches of a command line: <c>-Name=value</c>, <c>/Name=value</c> or a bare <c>-Name</c> (value null).
    /// The first word, the program itself, and words that are not switches are skipped.
    /// </summary>
    public class Arguments
    {
        private Arguments(Dictionary<string, string> arguments)
        {
            ArgumentDictionary = arguments;
        }

        public Dictionary<string, string> ArgumentDictionary { get; }

        public string this[string name] => ArgumentDictionary.TryGetValue(name, out var value) ? value : null;

        public static Arguments Parse(string commandLine)
        {
            // Names match regardless of case, so -Debug and -debug are one switch, and a later
            // repeat overwrites the earlier value.
            var arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var words = SplitWords(commandLine ?? string.Empty);

            for (var i = 1; i < words.Count; i++)
            {
                var word = words[i];
                // A lone "-" or "/" is too short to name anything and is skipped.
                if (word.Length < 2 || (word[0] != '-' && word[0] != '/'))
                    continue;

                var separator = word.IndexOf('=');
                // "-a=b" has its separator at index 2, so the name is Substring(1, 1) = "a" and
                // the value is "b". "-a" gives "a" mapped to null, and "-=x" gives an empty name.
                if (separator < 0)
                    arguments[word.Substring(1)] = null;
                else
                    arguments[word.Substring(1, separator - 1)] = word.Substring(separator + 1);
            }

            return new Arguments(arguments);
        }

        private static List<string> SplitWords(string commandLine)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            var inQuotes = false;
            var inWord = false;

            foreach (var c in commandLine)
            {
                // Quote marks are dropped and only switch quoting on or off, so "a b" becomes one
                // word "a b". An empty "" still sets inWord and so yields an empty word.
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                    inWord = true;
                }
                else if (char.IsWhiteSpace(c) && !inQuotes)
                {
                    if (inWord)
                        words.Add(word.ToString());
                    word.Clear();
                    inWord = false;
                }
                else
                {
                    word.Append(c);
                    inWord = true;
                }
            }

            if (inWord)
                words.Add(word.ToString());

            return words;
        }
    }
}
