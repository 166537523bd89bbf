/*
 * Rainfall manager preferences: every string defaults to empty and ui to an empty object.
 */
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data
{
    internal class RainfallManagerPreferences
    {
        public string unitSystem { get; set; } = string.Empty;
        public string theme { get; set; } = string.Empty;
        public string language { get; set; } = string.Empty;
        public object ui { get;set; } = new { };
    }
}
