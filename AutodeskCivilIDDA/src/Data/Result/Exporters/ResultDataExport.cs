/*
 * Writes simulation results into a ClosedXML workbook, one worksheet per non-empty result table,
 * with columns chosen and filled through reflection. Export first copies the placeholder and
 * status translations from the result data into fields, then calls AddWorksheet for the network,
 * connection, inflow, structure and storm water control tables in that order. AddWorksheet reads
 * those fields, so they must be set before it runs. Each table's ColumnSettings decides column
 * order and visibility, its columnHeaders supply header text, and StringCellAtributte on row
 * properties chooses which placeholder replaces a null string.
 */
using System.Reflection;
using ClosedXML.Excel;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
    public class ResultDataExport
    {
        /// <summary>
        /// Hold the translations of the current Export call; the empty defaults are replaced before
        /// any sheet is written.
        /// </summary>
        private CellTranslations cellTranslations = new CellTranslations();
        private Dictionary<string, string> statusTranslations = new Dictionary<string, string>();

        public void Export(XLWorkbook workbook, ResultExportData resultData)
        {
            cellTranslations = resultData.cellTranslations;
            statusTranslations = resultData.statusTranslations;

            AddWorksheet(workbook, resultData.network);
            AddWorksheet(workbook, resultData.connections);
            AddWorksheet(workbook, resultData.inflows);
            AddWorksheet(workbook, resultData.structures);
            AddWorksheet(workbook, resultData.swcs);
        }

        /// <summary>
        /// Walks orderedFields and writes one column per field that has a header, is visible and
        /// names a property of the row type: a bold header in row 1, then one value per element
        /// from row 2 down. columnIterator advances only after a column's values are written.
        /// </summary>
        private void AddWorksheet<T>(XLWorkbook workbook,
            ResultTable<T> table)
            where T : new()
        {
            // An empty table produces no worksheet at all.
            if(table.result.Count == 0)
            {
                return;
            }

            var worksheet = workbook.AddWorksheet(table.name);

            int columnIterator = 1;

            foreach (var field in table.settings.orderedFields)
            {
                if (table.columnHeaders.ContainsKey(field))
                {
                    // A field missing from the visibility model counts as visible; only an
                    // explicit false hides it.
                    if (!table.settings.columnVisibilityModel.TryGetValue(field, out bool value) || value)
                    {
                        int rowIterator = 1;
                        worksheet.Cell(rowIterator, columnIterator).Value = table.columnHeaders[field];
                        worksheet.Cell(rowIterator, columnIterator).Style.Font.SetBold();
                        rowIterator = rowIterator + 1;

                        // The property is looked up by name on the first element's runtime type,
                        // so field names must match property names exactly, such as "maxInflow". A
                        // missing property or a null first element gives null metadata, and the
                        // values are skipped.
                        T firstElement = table.result.FirstOrDefault()!;

                        var columnMetadata = firstElement?.GetType().GetProperty(field);
                        if (columnMetadata != null)
                        {
                            foreach (var element in table.result)
                            {
                                if (columnMetadata.PropertyType == typeof(string))
                                {
                                    string? elementCellValue = (string?)columnMetadata.GetValue(element);

                                    // Null strings get a translated placeholder chosen by the
                                    // property's StringCellAtributte: NetworkName gives
                                    // totalNetwork, Connection gives noConnection, and any other
                                    // type or no attribute gives notAvailable.
                                    if (elementCellValue is null)
                                    {
                                        StringCellType? cellType = ((StringCellAtributte?)columnMetadata.GetCustomAttribute(typeof(StringCellAtributte)))?.CellType;
                                        if (cellType != null)
                                        {
                                            switch (cellType)
                                            {
                                                case StringCellType.NetworkName:
                                                    elementCellValue = cellTranslations.totalNetwork;
                                                    break;
                                                case StringCellType.Connection:
                                                    elementCellValue = cellTranslations.noConnection;
                                                    break;
                                                default:
                                                    elementCellValue = cellTranslations.notAvailable;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            elementCellValue = cellTranslations.notAvailable;
                                        }
                                    }

                                    worksheet.Cell(rowIterator, columnIterator).Value = elementCellValue;
                                }
                                else if (columnMetadata.PropertyType == typeof(double) || columnMetadata.PropertyType == typeof(double?))
                                {
                                    // Casting to double? works for both double and double?
                                    // properties; only a null nullable value falls back to the
                                    // notAvailable text, so non-nullable doubles always appear as
                                    // numbers.
                                    double? elementCellValue = (double?)columnMetadata.GetValue(element);
                                    worksheet.Cell(rowIterator, columnIterator).Value = elementCellValue != null ? elementCellValue : cellTranslations.notAvailable;
                                }
                                else if (columnMetadata.PropertyType == typeof(FloodStatus))
                                {
                                    // The enum value's name is the key into statusTranslations; a
                                    // name with no translation leaves the cell empty.
                                    FloodStatus? floodStatus = (FloodStatus?)columnMetadata.GetValue(element);
                                    if(floodStatus.HasValue)
                                    {
                                        string status;
                                        if(statusTranslations.TryGetValue(floodStatus.ToString()!, out status!))
                                        {
                                            worksheet.Cell(rowIterator, columnIterator).Value = status;
                                        }
                                    }
                                }
                                // The row advances for every element even when nothing was
                                // written, including for properties of other types, so rows stay
                                // aligned across columns.
                                rowIterator = rowIterator + 1;
                            }

                            columnIterator = columnIterator + 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks a string property so that a null value is exported as the placeholder matching
    /// CellType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StringCellAtributte : Attribute
    {
        public StringCellType CellType { get; set; }
        public StringCellAtributte(StringCellType cellType)
        {
            CellType = cellType;
        }
    }

    /// <summary>
    /// Placeholder texts written in place of missing values; they default to empty strings.
    /// </summary>
    public class CellTranslations
    {
        public string notAvailable { get; set; } = string.Empty;
        public string noConnection { get; set; } = string.Empty;
        public string totalNetwork { get; set; } = string.Empty;
    }

    /// <summary>
    /// orderedFields fixes the column order and which fields are considered at all;
    /// columnVisibilityModel can hide fields by name.
    /// </summary>
    public class ColumnSettings
    {
        public List<string> orderedFields { get; set; } = new ();
        public Dictionary<string, bool> columnVisibilityModel { get; set; } = new ();
    }

    /// <summary>
    /// name becomes the worksheet name, and columnHeaders maps a property name to its header text;
    /// a field without a header entry is not exported.
    /// </summary>
    public class ResultTable<T>
    where T : new()
    {
        public string name { get; set; } = string.Empty;
        public List<T> result { get; set; } = new ();

        public ColumnSettings settings { get; set; } = new ();

        public Dictionary<string, string> columnHeaders { get; set; } = new ();
    }

    public class NetworkResult
    {
        /// <summary>
        /// A null name is exported as the totalNetwork text.
        /// </summary>
        [StringCellAtributte(StringCellType.NetworkName)]
        public string? name { get; set; }
        public double rainfallVolume { get; set; }
        public double maxInflow { get; set; }
        public double maxOutflow { get; set;}

        public double totalInflowVolume { get; set; }

        public double totalOutflowVolume { get; set; }

        public double runoffReductionRate { get; set; }
    }

    public class InflowResult
    {
        public string name { get; set; } = string.Empty;
        /// <summary>
        /// A null connected structure is exported as the noConnection text.
        /// </summary>
        [StringCellAtributte(StringCellType.Connection)]
        public string? connectedStructure { get; set; }

        public double area {  get; set; }
        public double maxInflow { get; set; }

        public double totalInflowVolume { get; set; }
    }

    public class ConnectionResult
    {
        public string name { get; set; } = string.Empty;
        public FloodStatus status { get; set; }

        /// <summary>
        /// Null upstream or downstream names are exported as the noConnection text, while the
        /// nullable doubles below fall back to notAvailable.
        /// </summary>
        [StringCellAtributte(StringCellType.Connection)]
        public string? upstream { get; set; }
        [StringCellAtributte(StringCellType.Connection)]
        public string? downstream { get; set; }
        public double? upstreamCoverElevation { get; set; }
        public double? diameterHeight { get; set; }
        public double upstreamInvert { get; set; }
        public double maxFlowDepth { get; set; }
        public double? maxUpstreamWaterElevation { get; set; }
        public double upstreamHydraulicGradeLine { get; set; }
        public double upstreamEnergyGradeLine { get; set; }
        public double downstreamHydraulicGradeLine { get; set; }
        public double downstreamEnergyGradeLine { get; set; }
        public double totalDischargeVolume { get; set; }
        public double maxVelocity { get; set; }
        public double flowCapacity { get; set; }
        public double maxFlow { get; set; }
    }

    /// <summary>
    /// Status values are written through statusTranslations, and the nullable elevations and
    /// volumes show the notAvailable text when null.
    /// </summary>
    public class StructureResult()
    {
        public string name { get; set; } = string.Empty;
        public FloodStatus status { get; set; }
        public double? rimElevation { get; set; }
        public double? sumpElevation { get; set; }
        public double? maxDepth { get; set; }
        public double maxWaterElevation { get; set; }
        public double hydraulicGradeLine { get; set; }

        public double energyGradeLine { get; set; }

        public double maxInflow { get; set; }

        public double maxOutflow { get; set; }

        public double maxVolume { get; set; }
        public double? maxFloodedVolume { get; set; }

        public double totalDischargeVolume { get; set; }

        public double maxApproachFlow { get; set; }
        public double capturedFlow { get; set; }
        public double bypassFlow { get; set; }
    }

    /// <summary>
    /// Only halfDrainDownTime can show the notAvailable text; the other numeric fields are
    /// non-nullable and are always written as numbers.
    /// </summary>
    public class SwcResult()
    {
        public string name { get; set; } = string.Empty;
        public FloodStatus status { get; set; }
        public double topElevation { get; set; }
        public double bottomElevation { get; set; }
        public double maxUpstreamDepth { get; set; }
        public double maxDownstreamDepth { get; set; }
        public double maxAverageDepth { get; set; }
        public double maxUpstreamElevation { get; set; }
        public double upstreamHydraulicGradeLine { get; set; }
        public double maxDownstreamElevation { get; set; }
        public double downstreamHydraulicGradeLine { get; set; }
        public double maxAverageElevation { get; set; }
        public double upstreamEnergyGradeLine { get; set; }
        public double downstreamEnergyGradeLine { get; set; }
        public double maxInflow { get; set; }
        public double maxOutflow { get; set; }
        public double maxVolume { get; set; }
        public double maxFloodedVolume { get; set; }
        public double totalDischargeVolume { get; set; }
        public double? halfDrainDownTime { get; set; }
        public double percentageAvailable { get; set; }
    }
}
