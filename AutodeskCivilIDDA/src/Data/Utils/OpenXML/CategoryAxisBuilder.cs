using DocumentFormat.OpenXml.Drawing.Charts;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML;

/// <summary>
/// Builder class for creating OpenXML CategoryAxis with a fluent interface.
/// Focuses on CategoryAxis-specific properties only.
/// </summary>
public class CategoryAxisBuilder
{
    // Category Axis-specific properties
    private OrientationValues _orientation = OrientationValues.MinMax;
    private string _formatCode = "General";
    private TickMarkValues _majorTickMark = TickMarkValues.Outside;
    private TickLabelPositionValues _tickLabelPosition = TickLabelPositionValues.NextTo;
    private ushort _labelOffset = 100;
    private bool _noMultiLevelLabels = true;

    // Required properties
    public required UInt32 _crossingAxisId;
    public required UInt32 _axisId;

    // Optional properties with defaults
    private Title? _title = null;
    private bool _sourceLinked = false;
    private TickMarkValues _minorTickMark = TickMarkValues.Cross;
    private TextProperties? _textProperties = null;
    private AxisPositionValues _axisPosition = AxisPositionValues.Bottom;
    private CrossesValues _crosses = CrossesValues.AutoZero;
    private bool _autoLabeled = false;
    private LabelAlignmentValues _labelAlignment = LabelAlignmentValues.Center;
    private bool _delete = false;

    /// <summary>
    /// Sets the orientation for the category axis scaling.
    /// </summary>
    /// <param name="orientation">The orientation value</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithOrientation(OrientationValues orientation)
    {
        _orientation = orientation;
        return this;
    }

    /// <summary>
    /// Sets the title for the category axis.
    /// </summary>
    /// <param name="title">The title object</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithTitle(Title title)
    {
        _title = title;
        return this;
    }

    /// <summary>
    /// Sets the title using text and optional formatting.
    /// </summary>
    /// <param name="titleText">Title text</param>
    /// <param name="fontSize">Font size in points (default: 800)</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithTitle(string titleText, int fontSize = 800)
    {
        _title = new TitleBuilder()
            .WithText(titleText)
            .WithFontSize(fontSize)
            .Build();
        return this;
    }

    /// <summary>
    /// Sets the number format for the tick labels.
    /// </summary>
    /// <param name="formatCode">The format code (e.g., "General", "0.00%")</param>
    /// <param name="sourceLinked">Whether the format is linked to the source data</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithNumberingFormat(string formatCode, bool sourceLinked = false)
    {
        _formatCode = formatCode;
        _sourceLinked = sourceLinked;
        return this;
    }

    /// <summary>
    /// Sets the tick mark styles for major and minor ticks.
    /// </summary>
    /// <param name="major">Major tick mark style</param>
    /// <param name="minor">Minor tick mark style</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithTickMarks(TickMarkValues? major = null, TickMarkValues? minor = null)
    {
        _majorTickMark = major ?? TickMarkValues.Outside;
        _minorTickMark = minor ?? TickMarkValues.Cross;
        return this;
    }

    /// <summary>
    /// Sets the text properties for the axis labels.
    /// </summary>
    /// <param name="textProperties">The text properties object</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithTextProperties(TextProperties textProperties)
    {
        _textProperties = textProperties;
        return this;
    }

    /// <summary>
    /// Sets the text properties using specific formatting options.
    /// </summary>
    /// <param name="fontSize">Font size in points (default: 600)</param>
    /// <param name="fontColor">Font color using PresetColorValues (default: Black)</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithTextProperties(int fontSize = 600, DocumentFormat.OpenXml.Drawing.PresetColorValues? fontColor = null)
    {
        _textProperties = new TextPropertiesBuilder()
            .WithFontSize(fontSize)
            .WithFontColor(fontColor ?? DocumentFormat.OpenXml.Drawing.PresetColorValues.Black)
            .WithAnchor(DocumentFormat.OpenXml.Drawing.TextAnchoringTypeValues.Top)
            .Build();
        return this;
    }

    /// <summary>
    /// Sets the position of the axis on the chart.
    /// </summary>
    /// <param name="position">Axis position</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithPosition(AxisPositionValues position)
    {
        _axisPosition = position;
        return this;
    }

    /// <summary>
    /// Sets the position of tick labels relative to the axis.
    /// </summary>
    /// <param name="position">Tick label position</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithTickLabelPosition(TickLabelPositionValues position)
    {
        _tickLabelPosition = position;
        return this;
    }

    /// <summary>
    /// Sets how this axis crosses the perpendicular axis.
    /// </summary>
    /// <param name="crosses">Crossing type</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithCrossingValue(CrossesValues crosses)
    {
        _crosses = crosses;
        return this;
    }

    /// <summary>
    /// Sets the label alignment and offset.
    /// </summary>
    /// <param name="autoLabeled">Whether to automatically determine labels</param>
    /// <param name="alignment">Label alignment</param>
    /// <param name="offset">Distance from axis (0-1000)</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithLabeling(bool autoLabeled = false, LabelAlignmentValues? alignment = null, ushort offset = 100)
    {
        _autoLabeled = autoLabeled;
        _labelAlignment = alignment ?? LabelAlignmentValues.Center;
        _labelOffset = offset;
        return this;
    }

    /// <summary>
    /// Configures multi-level labels and shared labels.
    /// </summary>
    /// <param name="allow">Whether to allow multi-level labels</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithMultiLevelLabels(bool allow = false)
    {
        _noMultiLevelLabels = !allow;
        return this;
    }

    /// <summary>
    /// Configures whether the axis should be deleted (hidden).
    /// </summary>
    /// <param name="delete">Whether to delete the axis</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisBuilder WithDelete(bool delete = false)
    {
        _delete = delete;
        return this;
    }

    /// <summary>
    /// Builds the CategoryAxis object with all configured properties.
    /// </summary>
    /// <returns>A configured CategoryAxis</returns>
    public CategoryAxis Build()
    {
        var categoryAxis = new CategoryAxis(
            // xAxis id
            new AxisId() { Val = _axisId },

            // xAxis scaling
            new Scaling(new Orientation() { Val = _orientation }),

            // xAxis delete
            new Delete() { Val = _delete },

            // xAxis axPos
            new AxisPosition() { Val = _axisPosition },

            // xAxis title
            _title,

            // xAxis numFmt
            new NumberingFormat()
            {
                FormatCode = _formatCode,
                SourceLinked = _sourceLinked
            },

            // xAxis majorTickMark
            new MajorTickMark() { Val = _majorTickMark },

            // xAxis minorTickMark
            new MinorTickMark() { Val = _minorTickMark },

            // xAxis tickLblPos
            new TickLabelPosition() { Val = _tickLabelPosition },

            // xAxis txPr
            _textProperties,

            // xAxis crossAx
            new CrossingAxis() { Val = _crossingAxisId },

            // xAxis crosses
            new Crosses() { Val = _crosses },

            // xAxis auto
            new AutoLabeled() { Val = _autoLabeled },

            // xAxis labelAlign
            new LabelAlignment() { Val = _labelAlignment },

            // xAxis labelOffset
            new LabelOffset() { Val = _labelOffset },

            // xAxis noMultiLvlLbl
            new NoMultiLevelLabels() { Val = _noMultiLevelLabels }
        );

        return categoryAxis;
    }

    /// <summary>
    /// Creates a standard bottom category axis with sensible defaults.
    /// </summary>
    /// <param name="titleText">Axis title text</param>
    /// <param name="axisId">Axis ID</param>
    /// <param name="crossingAxisId">ID of the perpendicular axis</param>
    /// <returns>A configured CategoryAxis</returns>
    public static CategoryAxis CreateBottomAxis(string titleText, uint axisId, uint crossingAxisId)
    {
        return new CategoryAxisBuilder()
            {
                _axisId = axisId,
                _crossingAxisId = crossingAxisId
            }
            .WithCrossingValue(CrossesValues.AutoZero) // Added AutoZero for standard bottom axis
            .WithTitle(titleText)
            .WithPosition(AxisPositionValues.Bottom)
            .WithTextProperties(600, DocumentFormat.OpenXml.Drawing.PresetColorValues.Black)
            .Build();
    }

    /// <summary>
    /// Creates a standard top category axis with sensible defaults.
    /// </summary>
    /// <param name="titleText">Axis title text</param>
    /// <param name="axisId">Axis ID</param>
    /// <param name="crossingAxisId">ID of the perpendicular axis</param>
    /// <returns>A configured CategoryAxis</returns>
    public static CategoryAxis CreateTopAxis(string titleText, uint axisId, uint crossingAxisId)
    {
        return new CategoryAxisBuilder()
            {
                _axisId = axisId,
                _crossingAxisId = crossingAxisId
            }
            .WithCrossingValue(CrossesValues.AutoZero) // Added AutoZero for standard top axis
            .WithTitle(titleText)
            .WithPosition(AxisPositionValues.Top)
            .WithTextProperties(600, DocumentFormat.OpenXml.Drawing.PresetColorValues.Black)
            .Build();
    }

    /// <summary>
    /// Creates a category axis with custom settings.
    /// </summary>
    /// <param name="titleText">Axis title text</param>
    /// <param name="axisId">Axis ID</param>
    /// <param name="crossingAxisId">ID of the perpendicular axis</param>
    /// <param name="position">Axis position</param>
    /// <param name="fontSize">Font size for labels</param>
    /// <returns>A configured CategoryAxis</returns>
    public static CategoryAxis CreateCustom(string titleText, uint axisId, uint crossingAxisId, AxisPositionValues position, int fontSize)
    {
        return new CategoryAxisBuilder()
            {
                _axisId = axisId,
                _crossingAxisId = crossingAxisId
            }
            .WithCrossingValue(CrossesValues.AutoZero) // Added AutoZero for standard custom axis
            .WithTitle(titleText)
            .WithPosition(position)
            .WithTextProperties(fontSize, DocumentFormat.OpenXml.Drawing.PresetColorValues.Black)
            .Build();
    }
}
