using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;
using System.Text;

namespace BRALEREX.ElneRa.Components.Converters
{
    /// <summary>
    /// Replaces occurrences of a substring with another substring in a string.
    /// Parameter syntax: "OldText" | "NewText" | IgnoreCase
    /// </summary>
    public sealed class ReplaceInStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Accept strings; fall back to ToString() if needed
            var source = value as string ?? value?.ToString();
            // Non-string values are matched on their ToString text. Only null passes through as
            // null.
            if (source is null) return null;

            var (oldText, newText, ignoreCase) = ParseParameter(parameter);

            // An empty search text returns the source unchanged; string.Replace would throw on an
            // empty oldValue.
            if (string.IsNullOrEmpty(oldText))
                return source;

            // StringComparison for exact vs ignore-case replaces
            if (!ignoreCase)
            {
                // A missing replacement means the matches are removed.
                return source.Replace(oldText, newText ?? string.Empty);
            }

            // IgnoreCase path: replace using a case-insensitive culture comparison
            return source.Replace(oldText, newText ?? string.Empty, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// ConvertBack swaps the roles of the two texts. The round trip is exact only when the new
        /// text doesn't already appear in the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Symmetric semantics: when converting back, reverse the old/new values.
            var source = value as string ?? value?.ToString();
            if (source is null) return null;

            var (oldText, newText, ignoreCase) = ParseParameter(parameter);

            // For ConvertBack, we search the *rendered* text for the new value and
            // replace it back with the original.
            if (string.IsNullOrEmpty(newText))
                return source;

            if (!ignoreCase)
            {
                return source.Replace(newText, oldText ?? string.Empty);
            }

            return source.Replace(newText, oldText ?? string.Empty, StringComparison.CurrentCultureIgnoreCase);
        }

        private static (string oldText, string newText, bool ignoreCase) ParseParameter(object parameter)
        {
            // No parameter? -> no-op
            var raw = parameter?.ToString() ?? string.Empty;
            if (raw.Length == 0)
                return ("", "", false);

            // For "a\|b|c|i" the parts are "a|b", "c", "i". Only the flag is trimmed; spaces
            // around the two texts are kept.
            var parts = SplitWithEscapes(raw, '|');
            var oldText = parts.Count > 0 ? parts[0] : "";
            var newText = parts.Count > 1 ? parts[1] : "";
            var ignoreToken = parts.Count > 2 ? parts[2].Trim() : "";

            // Only "i" or "ignorecase", in any letter case, turns on case-insensitive matching.
            // Any other third part means case-sensitive, and extra parts are ignored.
            var ignoreCase =
                ignoreToken.Equals("i", StringComparison.OrdinalIgnoreCase) ||
                ignoreToken.Equals("ignorecase", StringComparison.OrdinalIgnoreCase);

            return (oldText, newText, ignoreCase);
        }

        // Split on '|' but allow escaping with backslash: "a\|b|c\|d|i"
        private static List<string> SplitWithEscapes(string input, char sep)
        {
            var parts = new List<string>();
            var cur = new StringBuilder();
            bool escaping = false;

            foreach (var ch in input)
            {
                // A backslash makes the next character literal, so "\\" produces one backslash. A
                // trailing lone backslash is dropped.
                if (escaping)
                {
                    cur.Append(ch);
                    escaping = false;
                    continue;
                }

                if (ch == '\\')
                {
                    escaping = true;
                    continue;
                }

                if (ch == sep)
                {
                    parts.Add(cur.ToString());
                    cur.Clear();
                    continue;
                }

                cur.Append(ch);
            }

            // The last segment is always added, so the result has at least one entry and a
            // trailing separator yields an empty last part.
            parts.Add(cur.ToString());
            return parts;
        }
    }
}
