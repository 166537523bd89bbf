/*
 * Carries the input for an export as plain data: a target file path that starts empty, three flags
 * for the input, analysis-criteria and analysis-results sections, and a ResultData. ResultData
 * groups lists of result tables by kind, together with the status and cell translations and the
 * rainfall and event label lists.
 */
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
    public class ExportData
    {
        public string filePath { get; set; } = string.Empty;

        public bool isInputExported = false;
        public bool isAnalysisCriteriaExported = false;
        public bool isAnalysisResultsExported = false;

        public ResultData resultData { get; set; } = new ResultData();
    }


    public class ResultData
    {
        /// <summary>
        /// Each list can hold several tables of one kind, while ResultExportData holds exactly one
        /// table per kind.
        /// </summary>
        public List<ResultTable<NetworkResult>> networks { get; set; } = new List<ResultTable<NetworkResult>>();
        public List<ResultTable<InflowResult>> inflows { get; set; } = new List<ResultTable<InflowResult>>();
        public List<ResultTable<ConnectionResult>> connections { get; set; } = new List<ResultTable<ConnectionResult>>();
        public List<ResultTable<StructureResult>> structures { get; set; } = new List<ResultTable<StructureResult>>();
        public List<ResultTable<SwcResult>> swcs { get; set; } = new List<ResultTable<SwcResult>>();

        public Dictionary<string, string> statusTranslations { get; set; } = new Dictionary<string, string>();
        public CellTranslations cellTranslations { get; set; } = new CellTranslations();

        public List<string> rainfallLabel { get; set; } = new List<string>();
        public List<string> eventLabel { get; set; } = new List<string>();
    }
}
