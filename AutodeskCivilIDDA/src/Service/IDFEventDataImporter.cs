/*
 * Converts rainfall intensity-duration-frequency tables from four input layouts into
 * IDFRainfallEvent objects, one event per return period, each holding duration/intensity pairs
 * with durations in minutes. Every importer checks the line count with CheckFileLength, parses
 * each cell through IsValidNumber, and collects row messages that ReportErrors raises as one
 * ParsingException after the whole input has been read. ImportCustomCsvFile and ImportNoaaCsvFile
 * build and return a full list. ImportSSAIDFFile and ImportHydroflowIDFFile are iterators, so
 * their work runs only while the caller enumerates, and events yielded before a failure have
 * already reached the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;
using Autodesk.Civil.IDDA.Data.Resources;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.Text;
using IDFFileFormats = Autodesk.Civil.IDDA.API.Data.AnalysisCriteria.IDFRainfall.IDFFileFormats;

namespace Autodesk.Civil.IDDA.Service
{
    using Resources = global::Autodesk.Civil.IDDA.Data.Resources.Resources;
    /// <summary>
    /// Exception thrown when an OLEDB connection not available.
    /// </summary>
    public class OleDbNotAvailableException : Exception
    {
        public OleDbNotAvailableException()
        {
        }
    }

    public class IDFEventDataImporter
    {
        /// <summary>
        /// Base64 text that ImportSSAIDFFile decodes as UTF-8 into the database password of its OLE
        /// DB connection string.
        /// </summary>
        const string ssaEncryptedPassword = "SSA_PASSWORD_BASE64_PLACEHOLDER";
        const string ssaQuery = "Select * from IDF";
        const int noaaHeaderRowIndex = 13;
        const int hydroflowDataStartLine = 8;
        const int hydroflowTargetLength = 16;

        /// <summary>
        /// Maps a NOAA duration-label suffix to minutes per unit. For example, "2-hr:" becomes 2 ×
        /// 60 = 120 and "1-day:" becomes 1440.
        /// </summary>
        readonly Dictionary<string, double> noaaDurationMappings = new Dictionary<string, double>()
        {
            { "-min:", 1 }, { "-hr:", 60 }, { "-day:", 1440 }
        };

        /// <summary>
        /// Return period for each data row by position: the i-th row read after the skipped lines
        /// is tagged hydroflowReturnPeriods[i], so exactly eight rows are read.
        /// </summary>
        readonly int[] hydroflowReturnPeriods = { 1, 2, 3, 5, 10, 25, 50, 100 };
        /// <summary>
        /// Durations in minutes for the four comma-separated cells of each row; a row with any
        /// other field count is rejected as a whole.
        /// </summary>
        readonly int[] hydroflowDurations = { 5, 15, 30, 60 };

        /// <summary>
        /// Lists the installed Microsoft ACE OLE DB providers.
        /// </summary>
        List<string> ConnectionProviderReader()
        {
            // Walks every enumerated provider row and column and keeps SOURCES_NAME values that
            // contain the ACE provider name. An empty result makes ImportSSAIDFFile throw
            // OleDbNotAvailableException.
            OleDbDataReader sqlReader = OleDbEnumerator.GetRootEnumerator();
            List<string> connections = new List<string>();
            while (sqlReader.Read())
            {
                for (int i = 0; i < sqlReader.FieldCount; i++)
                {
                    if (sqlReader.GetName(i) == "SOURCES_NAME")
                    {
                        var value = sqlReader.GetValue(i)?.ToString();

                        if (!string.IsNullOrEmpty(value) && value.Contains("Microsoft.ACE.OLEDB"))
                        {
                            connections.Add(value);
                        }
                    }
                }
            }
            sqlReader.Close();

            return connections;
        }

        /// <summary>
        /// Returns the file extension of a given IDFFileFormats.
        /// </summary>
        public string GetFormatExtension(IDFFileFormats format)
        {
            string extension;

            // Both CSV layouts map to "csv", so an extension does not identify a single format; a
            // value outside the four cases throws ParsingException.
            switch (format)
            {
                case IDFFileFormats.IDF_FILE:
                    extension = "csv";
                    break;

                case IDFFileFormats.SSA_FILE:
                    extension = "idf";
                    break;

                case IDFFileFormats.NOAA_FILE:
                    extension = "csv";
                    break;

                case IDFFileFormats.HYDROFLOW_FILE:
                    extension = "idfdb";
                    break;

                default:
                    throw new ParsingException("Unsupported file format.");
            }

            return extension;
        }

        /// <summary>
        /// Because this is an iterator, the provider lookup, the connection and the query all run
        /// only once enumeration starts, and the connection stays open until enumeration ends or is
        /// disposed. Each table row becomes one event.
        /// </summary>
        public IEnumerable<IDFRainfallEvent> ImportSSAIDFFile(string filePath) {

            byte[] data = Convert.FromBase64String(ssaEncryptedPassword);
            string decodedPassword = Encoding.UTF8.GetString(data);

            List<string> providers = ConnectionProviderReader();

            if (providers.Count() == 0) throw new OleDbNotAvailableException();

            // Takes the last provider in enumeration order when several ACE providers are
            // installed.
            int providerIndex = providers.Count() - 1;

            string oleConnectionString = $"Provider={providers[providerIndex]};" +
                $"User ID=Admin;" +
                $"Data Source={filePath};" +
                $"Jet OLEDB:Database Password={decodedPassword};" +
                "Persist Security Info=False";

            using (OleDbConnection conn = new OleDbConnection(oleConnectionString))
            /* open connection to DB */
            {
                conn.Open();

                OleDbCommand sqlCommand = new OleDbCommand(ssaQuery, conn);
                OleDbDataReader sqlReader = sqlCommand.ExecuteReader();

                int rowIndex = 0;
                List<string> errors = new List<string>();

                while (sqlReader.Read())
                {
                    // Column names after the first are read as durations. For example, a column
                    // named "15" holding 4.2 gives Duration 15, Intensity 4.2. A non-numeric name
                    // or cell is skipped without any error.
                    System.Collections.ObjectModel.ReadOnlyCollection<DbColumn> columnSchema = sqlReader.GetColumnSchema();

                    List<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0> durationIntensities = new List<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0>();
                    
                    for (int i = 1; i < columnSchema.Count; i++) //`i = 1` always skips return Period column
                    {
                        if (IsValidNumber(Convert.ToString(sqlReader[i], CultureInfo.InvariantCulture), out double intensity) && IsValidNumber(columnSchema[i].ColumnName.ToString(), out double duration))
                        {
                            durationIntensities.Add(new Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0()
                            {
                                Duration = duration,
                                Intensity = intensity,
                            });
                        }
                    }

                    // Column 0 holds the return period; a row whose return period does not parse
                    // adds an error instead of an event.
                    if (IsValidNumber(Convert.ToString(sqlReader[0], CultureInfo.InvariantCulture), out double returnPeriod))
                    {
                        yield return new IDFRainfallEvent()
                        {
                            eventId = Guid.NewGuid().ToString(),
                            stormGuid = Guid.NewGuid().ToString(),
                            returnPeriod = returnPeriod,
                            durationIntensities = durationIntensities,
                        };
                    }
                    else
                    {
                        errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, rowIndex, sqlReader[0]));
                    }


                    rowIndex++;
                }

                // Runs only after the last row has been read, so every valid event has already
                // been yielded before any ParsingException.
                ReportErrors(errors);
            }
        }

        /// <summary>
        /// Expects a grid whose first line lists return periods after a title cell and whose later
        /// lines start with a duration. Each later cell is added to the event in the same column
        /// position.
        /// </summary>
        public IEnumerable<IDFRainfallEvent> ImportCustomCsvFile(string filePath)
        {
            // Reads the file once to count lines (2 to 25000 inclusive are allowed) and again
            // below to parse it.
            CheckFileLength(File.ReadLines(filePath).Count(), MinRowsCount, MaxRowsCount);

            var index = 0;
            var errors = new List<string>();

            // `idf` represents return period + duration covered as the following:
            // duration, 1, 2 ,3, 5, 10, 25, 50
            // 5,        i, i ,i ,i, i , i , i
            // 10,       i, i ,i ,i, i , i , i
            // 30,       i, i ,i ,i, i , i , i
            // 60,       i, i ,i ,i, i , i , i

            List<IDFRainfallEvent> idf = new List<IDFRainfallEvent>();

            foreach (var line in File.ReadLines(filePath))
            {
                var data = line.Split(',');
                if (index == 0)
                {
                    // Index 0 of data is a title, don't iterate. Start at return period values (column 1)
                    for (int i = 1; i < data.Length; i++)
                    {
                        // The idf[i - 1] lookups below rely on header cell i creating event i - 1,
                        // which holds while every header cell parses.
                        if (IsValidNumber(data[i].ToString(), out double returnPeriod))
                        {
                            idf.Add(new IDFRainfallEvent
                            {
                                eventId = Guid.NewGuid().ToString(),
                                stormGuid = Guid.NewGuid().ToString(),
                                returnPeriod = returnPeriod,
                                durationIntensities = new List<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0>()
                            });
                        }
                        else
                        {
                            errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, index, line));
                        }
                    }
                }
                else
                {
                    if (IsValidNumber(data[0].ToString(), out double duration))
                    {
                        // Skip index 0, since that is the `duration`
                        for (int i = 1; i < data.Length; i++)
                        {
                            if (i - 1 < idf.Count && IsValidNumber(data[i].ToString(), out double intensity))
                            {
                                // Example: a row "10,3.1,3.8" adds (10, 3.1) to event 0 and (10,
                                // 3.8) to event 1.
                                idf[i - 1].durationIntensities.Add(new Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0
                                {
                                    Duration = duration,
                                    Intensity = intensity,
                                });
                            }
                            else
                            {
                                errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, index, line));
                            }
                        }
                    }
                    else
                    {
                        errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, index, line));
                    }
                }
                index++;
            }
            // Any recorded error throws here and the list is dropped, so the caller gets either
            // every event or none.
            ReportErrors(errors);
            return idf;
        }

        public IEnumerable<IDFRainfallEvent> ImportNoaaCsvFile(string filePath)
        {
            // While NOAA files theoretically have infinite rows of DATEs, in practice if they contain more
            // than 25,000 DATE rows, then they are unreasonable to import without additional work on the
            // Revit extension that is not currently planned.

            CheckFileLength(File.ReadLines(filePath).Count(), 
                MinRowsCount + noaaHeaderRowIndex, 
                MaxRowsCount + noaaHeaderRowIndex);

            var index = 0;
            var errors = new List<string>();

            List<IDFRainfallEvent> idf = new List<IDFRainfallEvent>();

            foreach (var line in File.ReadLines(filePath))
            {
                if (index < noaaHeaderRowIndex)
                {
                    index++;
                    continue;
                }

                var data = line.Split(',');

                if (index == noaaHeaderRowIndex)
                {
                    // Header Row, Durations

                    for (int i = 1; i < data.Length; i++)
                    {
                        if (IsValidNumber(data[i].ToString(), out double returnPeriod))
                        {
                            idf.Add(new IDFRainfallEvent()
                            {
                                eventId = Guid.NewGuid().ToString(),
                                stormGuid = Guid.NewGuid().ToString(),
                                returnPeriod = returnPeriod,
                                durationIntensities = new List<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0>()
                            });
                        }
                        else
                        {
                            errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, index, line));
                        }
                    }
                }
                else
                {
                    // Return period rows

                    for (int i = 1; i < data.Length; i++)
                    {
                        // The duration label is parsed again for every cell of the row, so a bad
                        // label records one error per cell rather than one per row.
                        var unparsedDuration = data[0].ToString();
                        double? parsedDuration = null!;

                        // Determine unit scalar using Noaa mappings
                        var matchingSuffix = noaaDurationMappings.Keys.FirstOrDefault(
                            suffix => unparsedDuration.EndsWith(suffix), "");

                        // Determine the time unit in minutes
                        var hasScalar = noaaDurationMappings.TryGetValue(matchingSuffix, out double conversionScalar);
                        unparsedDuration = hasScalar ? unparsedDuration.Replace(matchingSuffix, "") : unparsedDuration;
                        // The range check uses the converted minutes, so a label that is in range
                        // before scaling can still fail after multiplying by 1440.
                        if (hasScalar && IsValidNumber(unparsedDuration, out double doubleParse) &&
                            doubleParse * conversionScalar > MinSafeNumber &&
                            doubleParse * conversionScalar < MaxSafeNumber)
                        {
                            parsedDuration = doubleParse * conversionScalar;
                        }
                        else
                        {
                            errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, index, line));
                        }

                        // A cell is stored only when its row's duration parsed; otherwise the
                        // error was already recorded above.
                        if (parsedDuration.HasValue)
                        {
                            if (i - 1 < idf.Count && IsValidNumber(data[i].ToString(), out double intensity))
                            {
                                idf[i - 1].durationIntensities.Add(new Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0
                                {
                                    Duration = (double)parsedDuration,
                                    Intensity = intensity,
                                });
                            }
                            else
                            {
                                errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, index, line));
                            }
                        }
                    }
                }
                index++;
            }
            ReportErrors(errors);
            return idf;
        }

        /// <summary>
        /// Reads a fixed layout of 15 to 17 lines: seven header lines, then eight rows of four
        /// intensities matched to the return periods and durations in the fields above.
        /// </summary>
        public IEnumerable<IDFRainfallEvent> ImportHydroflowIDFFile(string filePath)
        {
            const int minDataLineCount = 15;
            const int maxDataLineCount = 17;
            CheckFileLength(File.ReadLines(filePath).Count(), minDataLineCount, maxDataLineCount);

            var errors = new List<string>();
            // The using declaration keeps the reader open for the whole enumeration and disposes
            // it when the iterator finishes or is disposed.
            using var reader = new StreamReader(filePath) ?? throw new ParsingException("Unable to create stream reader");
            for (int i = 1; i < hydroflowDataStartLine; i++)
            {
                reader.ReadLine();
            }
            
            for (int i = 0; i < this.hydroflowReturnPeriods.Length; i++)
            {
                string? line = reader.ReadLine();
                // A missing line at end of file becomes an empty array and fails the field-count
                // check. The row number in the message is the data-row index i, not the file line.
                var data = line?.Split(',') ?? Array.Empty<string>();
                if (data.Length != hydroflowDurations.Length)
                {
                    errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, i, line));
                    continue;
                }

                List<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0> durationIntensities =
                    new List<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0>();
                var hasNonZeroIntensity = false;
                var isDataCorrect = true;
                // The first cell that does not parse records one error for the row and stops the
                // rest of that row.
                for (int j = 0; j < hydroflowDurations.Length; j++)
                {
                    if (IsValidNumber(data[j].Trim(), out double intensity))
                    {
                        durationIntensities.Add(new Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0
                        {
                            Intensity = intensity,
                            Duration = hydroflowDurations[j],
                        });
                        if (intensity != 0)
                        {
                            hasNonZeroIntensity = true;
                        }
                    }
                    else
                    {
                        errors.Add(string.Format(Resources.INVALID_ENTRY_ROW, i, line));
                        isDataCorrect = false;
                        break;
                    }
                }

                // A row of all zeros, such as "0,0,0,0", is dropped without an error, so that
                // return period yields no event.
                if (!isDataCorrect || !hasNonZeroIntensity)
                    continue;

                yield return new IDFRainfallEvent()
                {
                    eventId = Guid.NewGuid().ToString(),
                    stormGuid = Guid.NewGuid().ToString(),
                    returnPeriod = hydroflowReturnPeriods[i],
                    durationIntensities = durationIntensities,
                };
            }

            ReportErrors(errors);
        }

        # region Validation methods
        /// <summary>
        /// Limits shared by every importer above.
        /// </summary>
        static readonly int MaxErrorsCount = 10;
        static readonly int MinRowsCount = 2;     // 2 to not allow an empty file with just a headers
        static readonly int MaxRowsCount = 25000; // 25,000 is around 1MB of data importing (CSV/IDF)
                                                  // or about 3MB for NOAA which has varied lengths

        static readonly double MinSafeNumber = -1e+18;
        static readonly double MaxSafeNumber = 1e+18;

        /// <summary>
        /// Checks the upper limit first; a count equal to either limit passes. The too-many message
        /// reports max and the too-few message reports min.
        /// </summary>
        static void CheckFileLength(int length, int min, int max)
        {
            if (length > max)
            {
                throw new ParsingException(string.Format(Resources.TOO_MANY_ROWS, max));
            }

            if (length < min)
            {
                throw new ParsingException(string.Format(Resources.NO_ROWS, min));
            }
        }

        /// <summary>
        /// With 11 errors it throws TOO_MANY_ERRORS filled with 11 and 10, followed by the first
        /// ten messages. With 1 to 10 errors it throws all of them joined by newlines, and with
        /// none it returns.
        /// </summary>
        static void ReportErrors(IEnumerable<string> errors)
        {
            if (errors.Count() > MaxErrorsCount)
            {
                throw new ParsingException(string.Format(
                    Resources.TOO_MANY_ERRORS, errors.Count(), MaxErrorsCount)
                    + "\n\n" + string.Join("\n", errors.Take(MaxErrorsCount)));
            }
            else if (errors.Any())
            {
                throw new ParsingException(string.Join("\n", errors));
            }
        }

        /// <summary>
        /// double.TryParse uses the invariant culture. "NaN" parses but fails both comparisons, and
        /// "1e18" and "Infinity" fall outside the exclusive range, so all three are rejected.
        /// </summary>
        static bool IsValidNumber(string input, out double value)
        {
            return double.TryParse(input, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value) && value > MinSafeNumber && value < MaxSafeNumber;
        }
        # endregion
    }

    /// <summary>
    /// Carries only a message. It is used for size limits, invalid rows and unsupported formats
    /// alike.
    /// </summary>
    public class ParsingException : Exception
    {
        public ParsingException(string message) : base(message)
        {
        }
    }
}
