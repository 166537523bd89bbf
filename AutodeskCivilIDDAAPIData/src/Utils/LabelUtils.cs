using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.IDDA.API.Data.Utils
{
    public static class LabelUtils
    {
        /// <summary>
        /// Generates a unique label by checking against a collection of existing labels.
        /// Handles length constraints by truncating the base string if necessary.
        /// </summary>
        public static string GetUniqueLabel(string baseLabel, IEnumerable<string> existingLabels, int maxLength = 126)
        {
            var workingLabel = baseLabel;
            var counter = 1;
            var existingSet = new HashSet<string>(existingLabels);

            // Fast path: Check if the base label is valid and unique
            // (Length <= maxLength check prevents constructing invalid initial strings, though usually handled by the loop)
            if (!existingSet.Contains(workingLabel) && workingLabel.Length <= maxLength)
            {
                return workingLabel;
            }

            // Slow path: Iterate to find a unique suffix
            while (true)
            {
                var candidate = FormatLabelVersionStr(baseLabel, counter, maxLength);

                if (!existingSet.Contains(candidate))
                {
                    return candidate;
                }

                if (counter > 10000)
                {
                    throw new InvalidOperationException("Unable to generate a unique label after 10,000 attempts.");
                }

                counter++;
            }
        }

        /// <summary>
        /// Formats the label with the version suffix, truncating the base if total length exceeds max.
        /// </summary>
        private static string FormatLabelVersionStr(string baseStr, int idx, int maxLength)
        {
            var suffix = $" ({idx})";
            var maxBaseLength = maxLength - suffix.Length;

            var label = baseStr.Length > maxBaseLength
                ? baseStr.Substring(0, maxBaseLength)
                : baseStr;

            return $"{label}{suffix}";
        }
    }
}
