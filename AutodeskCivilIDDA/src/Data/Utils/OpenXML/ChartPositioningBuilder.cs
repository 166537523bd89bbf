using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML
{
    public class ChartPositioningBuilder
    {
        public required string _graphicFrameName;
        // From position properties
        private string _fromColumnId = "0";
        private string _fromColumnOffset = "5";
        private string _fromRowId = "0";
        private string _fromRowOffset = "5";
        // To position properties  
        private string _toColumnId = "10";
        private string _toColumnOffset = "152405";
        private string _toRowId = "22";
        private string _toRowOffset = "5";
        private uint _graphicFrameId = 2;
        // Additional properties
        private string _macro = "";

        /// <summary>
        /// Sets the starting position for the anchor (top-left corner)
        /// </summary>
        /// <param name="columnCell">Column cell reference number</param>
        /// <param name="rowCell">Row cell reference number</param>
        /// <param name="columnOffset">Column offset(blank = 0, m/4=5, 1=152405)</param>
        /// <param name="rowOffset">Row offset(blank = 0, m/4=5, 25=130893)</param>
        public ChartPositioningBuilder WithFromPosition(int columnCell, int rowCell, string columnOffset, string rowOffset)
        {
            _fromColumnId = columnCell.ToString();
            _fromColumnOffset = columnOffset;
            _fromRowId = rowCell.ToString();
            _fromRowOffset = rowOffset;
            return this;
        }

        /// <summary>
        /// Sets the ending position for the anchor (bottom-right corner)
        /// </summary>
        /// <param name="columnCell">Column cell reference number</param>
        /// <param name="rowCell">Row cell reference number</param>
        /// <param name="columnOffset">Column offset (blank = 0, m/4 = 152405)</param>
        /// <param name="rowOffset">Row offset (blank = 0, m/4 = 152405)</param>
        public ChartPositioningBuilder WithToPosition(int columnCell, int rowCell, string columnOffset, string rowOffset)
        {
            _toColumnId = columnCell.ToString();
            _toColumnOffset = columnOffset;
            _toRowId = rowCell.ToString();
            _toRowOffset = rowOffset;
            return this;
        }

        /// <summary>
        /// Sets both from and to positions simultaneously for convenience
        /// </summary>
        /// <param name="fromColumn">Starting column cell</param>
        /// <param name="fromRow">Starting row cell</param>
        /// <param name="toColumn">Ending column cell</param>
        /// <param name="toRow">Ending row cell</param>
        public ChartPositioningBuilder WithCellRange(int fromColumn, int fromRow, int toColumn, int toRow)
        {
            return WithFromPosition(fromColumn, fromRow, _fromColumnOffset, _fromRowOffset)
                   .WithToPosition(toColumn, toRow, _toColumnOffset, _toRowOffset);
        }

        /// <summary>
        /// Sets both from and to positions with custom offsets
        /// </summary>
        /// <param name="fromColumn">Starting column cell</param>
        /// <param name="fromRow">Starting row cell</param>
        /// <param name="toColumn">Ending column cell</param>
        /// <param name="toRow">Ending row cell</param>
        /// <param name="columnOffset">Column offset(blank = 0, m/4 = 152405)</param>
        /// <param name="rowOffset">Row offset(blank = 0, m/4 = 152405)</param>
        public ChartPositioningBuilder WithCellRange(int fromColumn, int fromRow, int toColumn, int toRow,
                                                   string columnOffset, string rowOffset)
        {
            return WithFromPosition(fromColumn, fromRow, columnOffset, rowOffset)
                   .WithToPosition(toColumn, toRow, columnOffset, rowOffset);
        }

        /// <summary>
        /// Sets graphic frame properties
        /// </summary>
        /// <param name="id">Unique ID for the graphic frame (default 2)</param>
        /// <param name="macro">Macro to be executed per event (default empty)</param>
        public ChartPositioningBuilder WithGraphicFrameProperties(uint id = 2, string macro = "")
        {
            _graphicFrameId = id;
            _macro = macro;
            return this;
        }

        public void Build(DrawingsPart drawingsPart, ChartPart chartPart)
        {
            var worksheetDrawing = drawingsPart.WorksheetDrawing ?? (drawingsPart.WorksheetDrawing = new DocumentFormat.OpenXml.Drawing.Spreadsheet.WorksheetDrawing());

            var twoCellAnchor = drawingsPart.WorksheetDrawing.AppendChild(new TwoCellAnchor());
            twoCellAnchor.Append(
                new FromMarker(
                    new ColumnId(_fromColumnId),
                    new ColumnOffset(_fromColumnOffset),
                    new RowId(_fromRowId),
                    new RowOffset(_fromRowOffset)));

            twoCellAnchor.Append(new ToMarker(
                new ColumnId(_toColumnId),
                new ColumnOffset(_toColumnOffset),
                new RowId(_toRowId),
                new RowOffset(_toRowOffset)));

            var frame = twoCellAnchor.AppendChild(new GraphicFrame());
            frame.Macro = _macro;
            frame.Append(
                new NonVisualGraphicFrameProperties(
                    new NonVisualDrawingProperties() { Id = _graphicFrameId, Name = _graphicFrameName },
                    new NonVisualGraphicFrameDrawingProperties()));
            frame.Append(
                new Transform(
                    new DocumentFormat.OpenXml.Drawing.Offset() { X = 0, Y = 0 },
                    new DocumentFormat.OpenXml.Drawing.Extents() { Cx = 0, Cy = 0 }));

            frame.Append(
                new DocumentFormat.OpenXml.Drawing.Graphic(
                    new DocumentFormat.OpenXml.Drawing.GraphicData(
                        new DocumentFormat.OpenXml.Drawing.Charts.ChartReference()
                        { Id = drawingsPart.GetIdOfPart(chartPart) })
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/chart" }));

            twoCellAnchor.Append(new ClientData());
        }
    }
}
