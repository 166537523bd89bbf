/*
 * Models the status of an analysis as read from JSON and renders its validation problems as text.
 * Analysis adds validation results and completion fields to AnalysisBase. ValidationStatus groups
 * problems into three sections, each an ErrorsWarnings holding path-tagged errors and warnings.
 * ToString calls chain downward: a section prints its errors and then its warnings, and each entry
 * prints its trimmed path followed by its Error or Warning text. ErrorConverter fills Error.detail
 * with a typed detail object chosen from the error's type string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Civil.IDDA.Data.Result;

public class AnalysisStatus
{
    /// <summary>
    /// Printed before each non-empty section in ValidationStatus.ToString, so sections appear
    /// separated by a dashed line.
    /// </summary>
    public const string HorizontalLine = "-------------------------------------------------------\n";

    public Analysis analysis { get; set; } = new Analysis();

    /// <summary>
    /// Common base for the typed details that ErrorConverter creates; Error.detail is typed object,
    /// so values of other types can also land there.
    /// </summary>
    public class ErrorDetail
    {
    }

    public class RangeErrorDetail : ErrorDetail
    {
        public double value { get; set; }
        public double rangeMax { get; set; }
        public double rangeMin { get; set; }
    }

    public class MisalignedLevelsErrorDetail : ErrorDetail
    {
        public double thisValue { get; set; }
        public string otherErrorPath { get; set; } = string.Empty;
        public double otherValue { get; set; }
    }

    public class MismatchedValuesErrorDetail : ErrorDetail
    {
        public double thisValue { get; set; }
        public string otherErrorPath { get; set; } = string.Empty;
        public double otherValue { get; set; }
    }

    public class Error
    {
        public string type { get; set; } = string.Empty;
        public object detail { get; set; }
        public object unit { get; set; }

        /// <summary>
        /// Builds "type (detail-json) (unit)", adding each part only when it is non-null; for type
        /// "Range" with value 5, rangeMax 3 and rangeMin 0 it gives Range
        /// ({"value":5.0,"rangeMax":3.0,"rangeMin":0.0}).
        /// </summary>
        public override string ToString()
        {
            var msg = type;
            if (detail != null)
            {
                msg += " (" + JsonConvert.SerializeObject(detail) + ")";
            }

            if (unit != null)
            {
                msg += " (" + unit.ToString() + ")";
            }

            return msg;
        }
    }

    public class ErrorWithPath
    {
        public string errorPath { get; set; } = string.Empty;
        public Error error { get; set; }

        public override string ToString()
        {
            // Paths longer than two characters lose their first two, so "$.pipes[1]" prints as
            // "[Error] pipes[1]"; paths of two characters or fewer print whole.
            var msg = "[Error] " + (errorPath.Length > 2 ? errorPath.Substring(2) : errorPath);
            if (error != null)
            {
                msg = msg + ": " + error.ToString();
            }

            return msg;
        }
    }

    public class WarningWithPath
    {
        public string errorPath { get; set; } = string.Empty;
        public Warning warning { get; set; }

        public override string ToString()
        {
            var msg = "[Warning] " + (errorPath.Length > 2 ? errorPath.Substring(2) : errorPath);
            if (warning != null)
            {
                msg = msg + ": " + warning?.ToString();
            }

            return msg;
        }
    }

    public class WarningDetail
    {
        public string description { get; set; } = "";
    }

    public class Warning
    {
        public string type { get; set; } = string.Empty;
        public WarningDetail detail { get; set; }

        public override string ToString()
        {
            var msg = type;
            if (detail != null)
            {
                msg = msg + " (" + detail.description + ")";
            }

            return msg;
        }
    }

    public class ErrorsWarnings
    {
        /// <summary>
        /// Empty arrays by default keep isEmpty and ToString free of null checks, unless the JSON
        /// explicitly supplies null.
        /// </summary>
        public ErrorWithPath[] errors { get; set; } = new ErrorWithPath[0];

        public WarningWithPath[] warnings { get; set; } = new WarningWithPath[0];

        public bool isEmpty()
        {
            return errors.Length == 0 && warnings.Length == 0;
        }

        public override string ToString()
        {
            var msg = "errors and warnings:\n";
            foreach (var error in errors)
            {
                msg += error.ToString() + "\n";
            }

            foreach (var warning in warnings)
            {
                msg += warning.ToString() + "\n";
            }

            return msg;
        }
    }

    public class ValidationStatus
    {
        public ErrorsWarnings drainageNetworks;

        public ErrorsWarnings schema;

        public ErrorsWarnings analysisCriteria;

        /// <summary>
        /// Skips sections that are null or empty, so a status with no errors or warnings yields an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            var msg = string.Empty;
            if (drainageNetworks != null && !drainageNetworks.isEmpty())
            {
                msg += HorizontalLine + "drainageNetworks " + drainageNetworks.ToString();
            }

            if (schema != null && !schema.isEmpty())
            {
                msg += HorizontalLine + "schema " + schema.ToString();
            }

            if (analysisCriteria != null && !analysisCriteria.isEmpty())
            {
                msg += HorizontalLine + "analysisCriteria " + analysisCriteria.ToString();
            }

            return msg;
        }
    }

    public class Analysis : AnalysisBase
    {
        public ValidationStatus validationStatus { get; set; }

        public string failure { get; set; } = string.Empty;

        public string completeTime { get; set; } = string.Empty;
    }
}

public class ErrorConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(AnalysisStatus.Error);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        // Loads the whole object, reads type, and picks the detail class by exact, case-sensitive
        // match on it. An unknown or missing type, or a missing detail key, leaves detail null.
        // The unit key is never read, so unit stays null on objects built here.
        AnalysisStatus.Error error = new();
        JObject jsonObject = JObject.Load(reader);

        if (jsonObject.ContainsKey("type"))
        {
            error.type = (string)jsonObject["type"];
        }

        switch (error.type)
        {
            case "Range":
                if (jsonObject.ContainsKey("detail"))
                {
                    error.detail = jsonObject["detail"].ToObject<AnalysisStatus.RangeErrorDetail>(serializer);
                }

                break;
            case "Misaligned Levels":
                if (jsonObject.ContainsKey("detail"))
                {
                    error.detail = jsonObject["detail"].ToObject<AnalysisStatus.MisalignedLevelsErrorDetail>(serializer);
                }

                break;
            case "Mismatched Values":
                if (jsonObject.ContainsKey("detail"))
                {
                    error.detail = jsonObject["detail"].ToObject<AnalysisStatus.MismatchedValuesErrorDetail>(serializer);
                }

                break;
        }

        return error;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        // Only reading is supported; a serializer with this converter registered throws when asked
        // to write an Error.
        throw new NotSupportedException();
    }
}
