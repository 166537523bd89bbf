/*
 * Holds one outfall's elevations, depth and inner sizes as an export row.
 */
namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters {
    /// <summary>
    /// Fields typed object accept values of any type, including null.
    /// </summary>
    internal record OutfallExportRawData(
        object RimElevation,
        object SumpElevation,
        object SumpDepth,
        object InnerDiameter,
        object InnerLength,
        object InnerWidth,
        object RimToSumpHeight);
}
