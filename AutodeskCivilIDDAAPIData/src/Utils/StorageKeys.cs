/*
 * Builds the string keys used for stored data: most join a shared prefix, an optional rainfall or
 * pattern id and a suffix, while the NOD version and metadata keys are fixed. One instance is
 * shared through Instance.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;

namespace Autodesk.Civil.IDDA.API.Data.Utils
{
    public class StorageKeys
    {
        private const string kNodVersionKey = "AEC_IDDA_CURRENT_DATA_VERSION";
        private const string kNodMetadataKey = "AEC_IDDA_METADATA";
        /// <summary>
        /// Shared prefix for every rainfall and temporal-pattern key; the suffixes below already
        /// start with an underscore.
        /// </summary>
        private const string kBelretecIddaKey = "BELRETEC_IDDA_";
        private const string kRainfallSelectionKey = "_RainfallSelection";
        private const string kRainfallEventsKey = "_RainfallEvents";
        private const string kRainfallOverviewsKey = "_RainfallOverviews";
        private const string kRainfallEventOverviewsKey = "_RainfallEventOverviews";
        private const string kTemporalPatternsKey = "_TemporalPatterns";
        
        private static readonly StorageKeys _instance = new StorageKeys();
        
        private StorageKeys()
        {
        }
        
        public static StorageKeys Instance => _instance;

        /// <summary>
        /// For rainfallId "r1" this gives the prefix, then "r1", then "_RainfallEvents".
        /// </summary>
        public string GetRainfallEventKey(string rainfallId)
            => $"{kBelretecIddaKey}{rainfallId}{kRainfallEventsKey}";

        /// <summary>
        /// With no id between them, prefix and suffix meet as two underscores.
        /// </summary>
        public string GetRainfallOverviewKey()
            => $"{kBelretecIddaKey}{kRainfallOverviewsKey}";

        public string GetRainfallEventOverviewKey(string rainfallId)
            => $"{kBelretecIddaKey}{rainfallId}{kRainfallEventOverviewsKey}";

        public string GetRainfallSelectionKey()
            => $"{kBelretecIddaKey}{kRainfallSelectionKey}";

        /// <summary>
        /// Unprefixed; DataVersion.GetLatestDataVersionInNod reads the stored version string under
        /// this key.
        /// </summary>
        public string GetNodVersionKey() => kNodVersionKey;

        public string GetNodMetadataKey() => kNodMetadataKey;
        
        public string GetTemporalPatternOverviewsKey()
            => $"{kBelretecIddaKey}{kTemporalPatternsKey}";

        public string GetTemporalPatternsKey(string id)
            => $"{kBelretecIddaKey}{id}{kTemporalPatternsKey}";
    }
}
