/*
 * Builds an OpenXML chart value axis through a fluent builder. Each With method stores one or two
 * settings in fields and returns the same instance, and Build turns the fields into a ValueAxis
 * whose child elements come in a fixed order. Fields start with defaults, so only changed settings
 * need a call, and a later call to the same method overwrites an earlier one. The two axis ids are
 * required members set in an object initializer, and the static factories use the builder to make
 * titled left and right axes with the same styling.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML;

public class ValueAxisBuilder
{
    private OrientationValues _orientation = OrientationValues.MinMax;
    private AxisPositionValues _axisPosition = AxisPositionValues.Left;
    private string _formatCode = "General";
    private TickLabelPositionValues _tickLabelPosition = TickLabelPositionValues.NextTo;
    private CrossBetweenValues _crossBetween = CrossBetweenValues.MidpointCategory;
    private TickMarkValues _majorTickMark = TickMarkValues.Outside;

    /// <summary>
    /// Required members: creating the builder without setting both in an object initializer fails
    /// to compile. The crossing id must be the id of the perpendicular axis in the same chart.
    /// </summary>
    public required uint _axisId;
    public required uint _crossingAxisId;

    private Title _title;
    private bool _sourceLinked = false;
    private TextProperties _textProperties;
    private double _crossesAt = 0;
    private bool _delete = false;
    private TickMarkValues _minorTickMark = TickMarkValues.Cross;

    public ValueAxisBuilder WithOrientation(OrientationValues orientation)
    {
        _orientation = orientation;
        return this;
    }

    public ValueAxisBuilder WithTitle(Title title)
    {
        _title = title;
        return this;
    }

    /// <summary>
    /// Replaces any title set by the other overload; the font size goes to TitleBuilder unchanged.
    /// </summary>
    public ValueAxisBuilder WithTitle(string titleText, int fontSize = 800)
    {
        _title = new TitleBuilder()
            .WithText(titleText)
            .WithFontSize(fontSize)
            .Build();
        return this;
    }

    public ValueAxisBuilder WithPosition(AxisPositionValues position)
    {
        _axisPosition = position;
        return this;
    }

    public ValueAxisBuilder WithNumberingFormat(string formatCode, bool sourceLinked = false)
    {
        _formatCode = formatCode;
        _sourceLinked = sourceLinked;
        return this;
    }

    public ValueAxisBuilder WithTickLabelPosition(TickLabelPositionValues position)
    {
        _tickLabelPosition = position;
        return this;
    }

    public ValueAxisBuilder WithTextProperties(TextProperties textProperties)
    {
        _textProperties = textProperties;
        return this;
    }

    /// <summary>
    /// With no color given the text is black, and the anchor is always top.
    /// </summary>
    public ValueAxisBuilder WithTextProperties(int fontSize = 600, PresetColorValues? fontColor = null)
    {
        _textProperties = new TextPropertiesBuilder()
            .WithFontSize(fontSize)
            .WithFontColor(fontColor ?? PresetColorValues.Black)
            .WithAnchor(TextAnchoringTypeValues.Top)
            .Build();
        return this;
    }

    /// <summary>
    /// Calling this without a crossBetween resets it to MidpointCategory, even if another value was
    /// set before.
    /// </summary>
    public ValueAxisBuilder WithCrossing(double crossesAt = 0, CrossBetweenValues? crossBetween = null)
    {
        _crossesAt = crossesAt;
        _crossBetween = crossBetween ?? CrossBetweenValues.MidpointCategory;
        return this;
    }

    /// <summary>
    /// Each omitted argument resets to its default rather than keeping a value from an earlier
    /// call.
    /// </summary>
    public ValueAxisBuilder WithTickMarks(TickMarkValues? major = null, TickMarkValues? minor = null)
    {
        _majorTickMark = major ?? TickMarkValues.Outside;
        _minorTickMark = minor ?? TickMarkValues.Cross;
        return this;
    }

    public ValueAxisBuilder WithDelete(bool delete = false)
    {
        _delete = delete;
        return this;
    }

    public ValueAxis Build()
    {
        var scaling = new Scaling(
            new Orientation { Val = new EnumValue<OrientationValues>(_orientation) }
        );

        var numberingFormat = new NumberingFormat
        {
            FormatCode = _formatCode,
            SourceLinked = new BooleanValue(_sourceLinked)
        };

        // Children are passed in the sequence the chart schema requires for a value axis, from
        // axis id through crossBetween; moving one can produce XML that fails schema validation.
        return new ValueAxis(
            new AxisId { Val = new UInt32Value(_axisId) },
            scaling,
            new Delete { Val = new BooleanValue(_delete) },
            new AxisPosition { Val = new EnumValue<AxisPositionValues>(_axisPosition) },
            _title,  // if title is null, no title element is appended
            numberingFormat,
            new MajorTickMark { Val = new EnumValue<TickMarkValues>(_majorTickMark) },
            new MinorTickMark { Val = new EnumValue<TickMarkValues>(_minorTickMark) },
            new TickLabelPosition { Val = new EnumValue<TickLabelPositionValues>(_tickLabelPosition) },
            _textProperties,  // if textProperties is null, no text properties element is appended
            new CrossingAxis { Val = new UInt32Value(_crossingAxisId) },
            new CrossesAt { Val = _crossesAt },
            new CrossBetween { Val = new EnumValue<CrossBetweenValues>(_crossBetween) }
        );
    }

    // Convenience factory for left or right axis chart value axes
    public static ValueAxis CreateLeftAxis(string titleText, uint axisId, uint crossingAxisId)
    {
        // The axis ids go through the object initializer because they are required members. The
        // chained calls add a title and text properties, while WithPosition and WithCrossing only
        // restate the builder defaults.
        return new ValueAxisBuilder
        {
			_axisId = axisId,
			_crossingAxisId = crossingAxisId
        }
        .WithTitle(titleText, fontSize: 800)
        .WithPosition(AxisPositionValues.Left)
        .WithCrossing(0, CrossBetweenValues.MidpointCategory)
        .WithTextProperties(fontSize: 600, fontColor: PresetColorValues.Black)
        .Build();
    }

    /// <summary>
    /// Differs from CreateLeftAxis only in the Right position.
    /// </summary>
    public static ValueAxis CreateRightAxis(string titleText, uint axisId, uint crossingAxisId)
    {
        return new ValueAxisBuilder
        {
            _axisId = axisId,
            _crossingAxisId = crossingAxisId
        }
        .WithTitle(titleText, fontSize: 800)
        .WithPosition(AxisPositionValues.Right)
        .WithCrossing(0, CrossBetweenValues.MidpointCategory)
        .WithTextProperties(fontSize: 600, fontColor: PresetColorValues.Black)
        .Build();
    }
}
