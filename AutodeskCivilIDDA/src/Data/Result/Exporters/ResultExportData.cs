/*
 * Writes result tables to an Excel workbook with ClosedXML. Export adds one sheet per non-empty
 * table in a fixed order (network, inflows, connections, structures, SWCs) and then saves the
 * workbook. AddWorksheet writes one column per visible field with a header, reading each row's
 * matching property through reflection. Null values are replaced by cell translations and flood
 * statuses by their translated names, and each sheet then gets shared styling.
 */
using System;
using System.Collections.Generic;
using ClosedXML.Excel;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using System.Reflection;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
    public class ResultExportData
    {
        public ResultTable<NetworkResult> network { get; set; } = new ResultTable<NetworkResult>();
        public ResultTable<InflowResult> inflows { get; set; } = new ResultTable<InflowResult>();
        public ResultTable<ConnectionResult> connections { get; set; } = new ResultTable<ConnectionResult>();
        public ResultTable<StructureResult> structures { get; set; } = new ResultTable<StructureResult>();
        public ResultTable<SwcResult> swcs { get; set; } = new ResultTable<SwcResult>();

        public Dictionary<string, string> statusTranslations { get; set; } = new Dictionary<string, string>();
        public CellTranslations cellTranslations { get; set; } = new CellTranslations();

        public RainfallEventInfo rainfallEventInfo = new RainfallEventInfo(String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);

        public void Export(string fileName)
        {
            // The using declaration disposes the workbook when Export returns, which is after
            // SaveAs has written the file.
            using var workbook = new XLWorkbook();

            AddWorksheet(workbook, network);
            AddWorksheet(workbook, inflows);
            AddWorksheet(workbook, connections);
            AddWorksheet(workbook, structures);
            AddWorksheet(workbook, swcs);

            workbook.SaveAs(fileName);
        }

        private void AddWorksheet<T>(XLWorkbook workbook, ResultTable<T> table) where T : new()
        {
            // An empty table produces no sheet; this check also ensures result[0] exists for the
            // property lookup below.
            if (table.result.Count == 0)
                return; // Nothing to save

            // The sheet name comes from table.name, so tables that share a name would collide in
            // one workbook.
            var ws = workbook.AddWorksheet(table.name);

            // The column only advances after a field's data has been written, so fields skipped by
            // the two checks below leave no blank columns.
            int currentColumn = 1;

            foreach (var field in table.settings.orderedFields)
            {
                if (!table.columnHeaders.ContainsKey(field))
                    continue;

                // A field missing from the visibility model counts as visible; only an explicit
                // false hides it.
                if (table.settings.columnVisibilityModel.TryGetValue(field, out bool visible) && !visible)
                    continue;

                int currentRow = 1;
                ws.Cell(currentRow, currentColumn).Value = table.columnHeaders[field];
                currentRow++;

                // The property is resolved once from the runtime type of the first row and reused
                // for every row.
                PropertyInfo? prop = table.result[0]?.GetType().GetProperty(field);
                if (prop is null)
                    continue; // Field not found in result type

                foreach (var item in table.result)
                {
                    if (prop.PropertyType == typeof(string))
                    {
                        string? value = (string?)prop.GetValue(item);
                        if (value is null)
                        {
                            // A null string's fallback text depends on the property's
                            // StringCellAtributte: NetworkName gives the total-network text,
                            // Connection gives the no-connection text, and any other cell type or
                            // no attribute gives the not-available text.
                            StringCellAtributte? cellTypeAttribute = (StringCellAtributte?)prop.GetCustomAttribute(typeof(StringCellAtributte));
                            if (cellTypeAttribute is not null)
                            {
                                switch (cellTypeAttribute.CellType)
                                {
                                    case StringCellType.NetworkName:
                                        value = cellTranslations.totalNetwork;
                                        break;

                                    case StringCellType.Connection:
                                        value = cellTranslations.noConnection;
                                        break;

                                    default:
                                        value = cellTranslations.notAvailable;
                                        break;
                                }
                            }
                            else
                                value = cellTranslations.notAvailable;
                        }

                        ws.Cell(currentRow, currentColumn).Value = value;
                    }
                    else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(double?))
                    {
                        // Both double and double? are read through a nullable cast; a null becomes
                        // the not-available text, otherwise a numeric cell.
                        var value = (double?)prop.GetValue(item);
                        ws.Cell(currentRow, currentColumn).Value = value is not null ? (XLCellValue)value.Value : (XLCellValue)cellTranslations.notAvailable;
                    }
                    else if (prop.PropertyType == typeof(FloodStatus))
                    {
                        var statusValue = (FloodStatus?)prop.GetValue(item);
                        if (statusValue is not null)
                        {
                            // The enum member's name is the lookup key; an untranslated status
                            // leaves the cell blank while the row still advances.
                            if (statusTranslations.TryGetValue(statusValue.ToString() ?? string.Empty, out var translatedStatus))
                            {
                                ws.Cell(currentRow, currentColumn).Value = translatedStatus;
                            }
                        }
                    }

                    currentRow++;
                }
                currentColumn++;

            }
            // Apply the common visual styles
            ApplyCommonVisualStyles(ws);
        }
        private void ApplyCommonVisualStyles(IXLWorksheet worksheet)
        {
            worksheet.Row(1).Style.Font.SetBold();

            // RangeUsed is null when nothing was written, so no filter is set then.
            worksheet.RangeUsed()?.SetAutoFilter();

            WorksheetFormatter.AdjustColumContents(worksheet, 1, 10, 30);
        }
    }
}
