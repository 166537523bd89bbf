/*
 * Holds one drainage structure's descriptive text as a flat export row.
 */
namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters {
    /// <summary>
    /// Positional record, so rows compare by value.
    /// </summary>
    internal record StructureExportRawData(
        string StructureId,
        string StructureName,
        string PartTypeDescription,
        string StructureTypeDescription,
        string StructureShape,
        string BypassTargetName);
}
