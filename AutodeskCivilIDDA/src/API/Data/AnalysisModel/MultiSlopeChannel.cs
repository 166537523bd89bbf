/*
 * MultiSlopeChannel holds one sloped segment of a channel: slope, length, station range, end
 * elevations, a name and a GUID. MultiSlopeDictionary is process-wide static storage that links
 * channel GUIDs to their segments and segment GUIDs.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel {
    public class MultiSlopeChannel {
        public double slope { get; set; }
        public double length { get; set; }
        public double startStation { get; set; }
        public double endStation { get; set; }
        public double startElevation { get; set; }
        public double endElevation { get; set; }
        public string name { get; set; } = "";
        /// <summary>
        /// A new random GUID is made for each instance unless the caller overwrites it.
        /// </summary>
        public string guid { get; set; } = System.Guid.NewGuid().ToString();
    }

    /// <summary>
    /// ConcurrentDictionary guards only the dictionaries themselves; the List and HashSet values
    /// inside them have no locking of their own.
    /// </summary>
    public static class MultiSlopeDictionary {
        public static ConcurrentDictionary<string, List<MultiSlopeChannel>> channelGuidToMultiSlope { get; set; } = new ConcurrentDictionary<string, List<MultiSlopeChannel>>();
        public static ConcurrentDictionary<string, HashSet<string>> channelGuidToMultiSlopeGuid { get; set; } = new ConcurrentDictionary<string, HashSet<string>>();
    }

}
