using Newtonsoft.Json;
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    /// <summary>
    /// Represents a single event use-in-analysis update
    /// </summary>
    public record EventUseInAnalysisUpdate(
        /// <summary>
        /// The unique identifier of the rainfall event
        /// </summary>
        [property: JsonProperty(Required = Required.Always)] [NotEmpty] string eventId,
        /// <summary>
        /// Whether to use this event in analysis
        /// </summary>
        [property: JsonProperty(Required = Required.Always)] bool useInAnalysis
    );

    /// <summary>
    /// Request model for updating UseInAnalysis flag for multiple rainfall events in a rainfall
    /// </summary>
    internal record UpdateRainfallEventsUseInAnalysisOperationInput(
        /// <summary>
        /// The unique identifier of the rainfall
        /// </summary>
        [property: JsonProperty(Required = Required.Always)] [NotEmpty] string rainfallId,
        /// <summary>
        /// List of event use-in-analysis updates
        /// </summary>
        [property: JsonProperty(Required = Required.Always)] List<EventUseInAnalysisUpdate> events
    );
}
