/*
 * Turns a polarity string into a boolean. "1", "POSITIVE" and "TRUE" mean positive, and "-1",
 * "NEGATIVE" and "FALSE" mean negative; the words match in any case, while the numbers must match
 * exactly, with no trimming.
 */
using System;

namespace BRALEREX.ElneRa.Hardware.Quality
{
    /// <summary>
    /// Matches every factory MULTI MAX encoding that can represent transducer polarity.
    /// </summary>
    public static class MultiMaxPolarity
    {
        public static bool TryParse(string value, out bool positive)
        {
            if (value == "1" ||
                string.Equals(value, "POSITIVE", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "TRUE", StringComparison.OrdinalIgnoreCase))
            {
                positive = true;
                return true;
            }

            if (value == "-1" ||
                string.Equals(value, "NEGATIVE", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "FALSE", StringComparison.OrdinalIgnoreCase))
            {
                positive = false;
                return true;
            }

            // Any other input, including null, sets positive to false and reports that it was not
            // recognised.
            positive = false;
            return false;
        }

        /// <summary>
        /// An unrecognised value reads as not positive, the same as a negative one.
        /// </summary>
        public static bool IsPositive(string value) =>
            TryParse(value, out var positive) && positive;
    }
}
