/*
 * Builds an Excel worksheet holding a 2D area chart with Open XML: a new sheet gets a drawing
 * part, the drawing part gets a chart part, and the chart's plot area is filled with a series, two
 * titled axes and placement data. Export opens an existing spreadsheet for editing and disposes it
 * when its block ends. The chart method relies on helper builders for the sheet, series, titles,
 * axes and positioning, and ties the two axes together through a shared pair of ids.
 */
using Autodesk.Civil.IDDA.Data.Utils.OpenXML;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
    public class ChartExporter
    {
        /// <summary>
        /// Opening with isEditable set to true gives read-write access, and disposing the document
        /// at the end of the using block saves and closes it.
        /// </summary>
        public void Export(string filePath, string language)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(filePath, true))
            {
            }
        }

        private void CreateSheetAnd2dAreaChart(
            SpreadsheetDocument spreadsheetDocument,
            string sheetName,
            string language,
            string xAxisLabel,
            string yAxisLabel,
            Dictionary<string, List<double>> data,
            string graphicFrameName)
        {
            // Reuses the workbook part when the package already has one and adds a new part only
            // otherwise.
            WorkbookPart workbookPart = spreadsheetDocument.WorkbookPart
                ?? spreadsheetDocument.AddWorkbookPart();

            var worksheetPartBuildResult = new WorksheetBuilder()
                            .WithName(sheetName)
                            .Build(workbookPart);

            WorksheetPart worksheetPart = worksheetPartBuildResult.WorksheetPart;

            // The Drawing element points at the new drawing part by relationship id; without it
            // the worksheet would not reference the drawing and the chart would not be shown.
            DrawingsPart drawingsPart = worksheetPart.AddNewPart<DrawingsPart>();
            worksheetPart.Worksheet.Append(new Drawing { Id = worksheetPart.GetIdOfPart(drawingsPart) });

            ChartPart chartPart = drawingsPart.AddNewPart<ChartPart>();

            chartPart.ChartSpace = new ChartSpace();
            chartPart.ChartSpace.Append(new EditingLanguage() { Val = new DocumentFormat.OpenXml.StringValue(language) });

            Chart chart = chartPart.ChartSpace.AppendChild(new Chart());
            PlotArea plotArea = chart.AppendChild(new PlotArea());

            // Places the inner plot area by fractions of the chart space: about 4.8% from the
            // left, at the top edge, 93% wide and 90% tall.
            plotArea.AppendChild(new Layout(
                new ManualLayout(
                    new LayoutTarget { Val = LayoutTargetValues.Inner },
                    new LeftMode() { Val = LayoutModeValues.Edge },
                    new TopMode() { Val = LayoutModeValues.Edge },
                    new Left() { Val = 0.04822391732283 },
                    new Top() { Val = 1e-13 },
                    new Width() { Val = 0.93 },
                    new Height() { Val = 0.9 })));

            AreaChart areaChart = plotArea.AppendChild(new AreaChart(
                new Grouping() { Val = DocumentFormat.OpenXml.Drawing.Charts.GroupingValues.Standard }));

            // The dictionary's first and last keys are handed to the series builder; an empty
            // dictionary makes First() throw InvalidOperationException before anything is added to
            // the chart.
            var series = AreaChartSeriesBuilder.CreateFromDictionary(data, data.First().Key, data.Last().Key, 0U, 0U);

            areaChart.AppendChild(series);

            areaChart.Append(new DataLabels(
                    new ShowLegendKey() { Val = false },
                    new ShowValue() { Val = false },
                    new ShowCategoryName() { Val = false },
                    new ShowSeriesName() { Val = false },
                    new ShowPercent() { Val = false },
                    new ShowBubbleSize() { Val = false }));

            // Random.Next excludes its upper bound, so randomNumber is at most 999999997 and
            // randomNumber + 1 still fits a uint; for 12345678 the ids are 12345678 and 12345679.
            var randomNumber = new Random().Next(10000000, 999999998);
            uint axisId = Convert.ToUInt32(randomNumber);
            uint crossingAxisId = Convert.ToUInt32(randomNumber + 1);

            areaChart.Append(new AxisId() { Val = axisId });
            areaChart.Append(new AxisId() { Val = crossingAxisId });

            var categoryTitle = new TitleBuilder()
                .WithText(xAxisLabel)
                .WithFontSize(800)
                .WithFontColor(A.PresetColorValues.Black)
                .WithAnchor(A.TextAnchoringTypeValues.Bottom)
                .Build();

            var categoryTextProperties = new TextPropertiesBuilder()
                .WithFontSize(600)
                .WithFontColor(A.PresetColorValues.Black)
                .WithAnchor(A.TextAnchoringTypeValues.Center)
                .Build();

            // The category axis takes axisId and crosses crossingAxisId, while the value axis
            // below swaps them, so each axis names the other and both match the AxisId pair on the
            // area chart.
            var categoryAxis = new CategoryAxisBuilder
            {
                _axisId = axisId,
                _crossingAxisId = crossingAxisId
            }
            .WithCrossingValue(CrossesValues.AutoZero)
            .WithTitle(categoryTitle)
            .WithPosition(AxisPositionValues.Bottom)
            .WithTextProperties(categoryTextProperties)
            .WithTickMarks(TickMarkValues.Outside, TickMarkValues.Cross)
            .Build();

            plotArea.AppendChild(categoryAxis);

            var valueTitle = new TitleBuilder()
                .WithText(yAxisLabel)
                .WithFontSize(800)
                .WithFontColor(A.PresetColorValues.Black)
                .WithAnchor(A.TextAnchoringTypeValues.Center)
                .Build();

            var valueTextProperties = new TextPropertiesBuilder()
                .WithFontSize(600)
                .WithFontColor(A.PresetColorValues.Black)
                .WithAnchor(A.TextAnchoringTypeValues.Top)
                .Build();

            var valueAxis = new ValueAxisBuilder
            {
                _axisId = crossingAxisId,
                _crossingAxisId = axisId
            }
            .WithTitle(valueTitle)
            .WithPosition(AxisPositionValues.Left)
            .WithCrossing(0, CrossBetweenValues.MidpointCategory)
            .WithTextProperties(valueTextProperties)
            .Build();

            plotArea.AppendChild(valueAxis);

            // Only visible cells are plotted, and blank cells are drawn as zero rather than as
            // gaps.
            chart.Append(new PlotVisibleOnly() { Val = new BooleanValue(true) });
            chart.Append(new DisplayBlanksAs { Val = new EnumValue<DisplayBlanksAsValues>(DisplayBlanksAsValues.Zero) });
            chart.Append(new ShowDataLabelsOverMaximum() { Val = new BooleanValue(true) });

            // Positioning comes last because it is written into the drawing part and refers to the
            // chart part, so both must already exist.
            new ChartPositioningBuilder
            {
                _graphicFrameName = graphicFrameName
            }
            .WithCellRange(0, 0, 10, 22)
            .WithGraphicFrameProperties(2U)
            .Build(drawingsPart, chartPart);
        }
    }
}
