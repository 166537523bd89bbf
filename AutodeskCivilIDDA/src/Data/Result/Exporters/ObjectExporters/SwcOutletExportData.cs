/*
 * Holds one outlet's flow control type, sizes, invert level and discharge coefficient as an export row;
 * a value the flow control does not have stays NaN and leaves its cell empty.
 */
namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters {
    internal class SwcOutletExportData
    {
        public string Type { get; set; }
        public double InvertLevel { get; set; } = double.NaN;
        public double Diameter { get; set; } = double.NaN;
        public double Width { get; set; } = double.NaN;
        public double CoefficientOfDischarge { get; set; } = double.NaN;
    }
}
