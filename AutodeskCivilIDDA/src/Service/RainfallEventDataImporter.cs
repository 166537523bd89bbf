/*
 * Reads a time-depth rainfall series where each line holds an integer time and a decimal depth.
 * Lines come from the supplied IReadLines delegate, which is called three times: to count lines,
 * to inspect the first line, and to parse. Because the method is an iterator, the limit checks run
 * only when enumeration begins, and row errors throw after every valid pair has been yielded.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Civil.IDDA.Data.Resources;
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

namespace Autodesk.Civil.IDDA.Service
{
    using Resources = global::Autodesk.Civil.IDDA.Data.Resources.Resources;
    public static class RainfallEventDataImporter
    {
        static readonly int MinRowsCount = 2; // 2 to not allow an empty file with just a header
        static readonly int MaxRowsCount = 25000; // 25,000 is around 1MB of data importing (CSV/IDF)
                                                  // or about 3MB for NOAA which has varied lengths
        static readonly int MaxErrorsCount = 10;

        static readonly double MinSafeNumber = -1e+18;
        static readonly double MaxSafeNumber = 1e+18;

        public static IEnumerable<TimeDepth> ImportTimeDepths(IReadLines readLines, string filePath)
        {
            var lineCount = readLines(filePath).Count();
            // With a header, one extra line is allowed at both limits. For example, two lines
            // whose first is a header give 2 < 2 + 1, so NO_ROWS is thrown.
            var offset = (lineCount > 0 && isHeader(readLines(filePath).First())) ? 1 : 0; // allow 0 or 1 header lines

            if (lineCount > MaxRowsCount + offset)
            {
                throw new ParsingException(string.Format(Resources.TOO_MANY_ROWS, MaxRowsCount));
            }

            if (lineCount < MinRowsCount + offset)
            {
                throw new ParsingException(string.Format(Resources.NO_ROWS, MinRowsCount));
            }

            var index = 0;
            List<string> errors = new List<string>();
            foreach (var line in readLines(filePath))
            {
                var data = line.Split(',');
                if (int.TryParse(data[0], out var time) && data.Length > 1 &&
                    double.TryParse(data[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var depth) &&
                    time > MinSafeNumber && time < MaxSafeNumber &&
                    depth > MinSafeNumber && depth < MaxSafeNumber)
                {
                    yield return new TimeDepth { time = time, depth = depth };
                }
                else if (index != 0) // We expect 1st line to be a header, breaking the parse
                {
                    errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, index, line));
                }
                index++;
            }

            if (errors.Count > MaxErrorsCount)
            {
                throw new ParsingException(string.Format(Resources.TOO_MANY_ERRORS, errors.Count, MaxErrorsCount)
                    + "\n\n" + string.Join("\n", errors.Take(MaxErrorsCount)));
            }
            else if (errors.Count > 0)
            {
                throw new ParsingException(string.Join("\n", errors));
            }
        }

        /// <summary>
        /// Treats a line as a header when its first field is not an integer or its second field is
        /// not a number, so "time,depth" and "5,abc" both count as headers.
        /// </summary>
        static bool isHeader(string header)
        {
            var data = header.Split(',');
            return !int.TryParse(data[0], out _) || data.Length < 2 ||
                !double.TryParse(data[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _); // first line must fail at least one check
        }
    }
}
