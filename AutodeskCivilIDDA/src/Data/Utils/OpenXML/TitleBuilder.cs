using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML;

public class TitleBuilder
{
    private string _titleText = "";
    private int _fontSize = 800;
    private PresetColorValues _fontColor = PresetColorValues.Black;
    private TextAnchoringTypeValues _anchor = TextAnchoringTypeValues.Center;

    /// <summary>
    /// Sets the title text
    /// </summary>
    /// <param name="text">The title text to display (empty string hides the title)</param>
    public TitleBuilder WithText(string text)
    {
        _titleText = text;
        return this;
    }

    /// <summary>
    /// Sets the font size
    /// </summary>
    /// <param name="fontSize">Font size in points (e.g., 800 = 8pt, 1200 = 12pt)</param>
    public TitleBuilder WithFontSize(int fontSize)
    {
        _fontSize = fontSize;
        return this;
    }

    /// <summary>
    /// Sets the font color
    /// </summary>
    /// <param name="color">PresetColorValues (e.g., Black, Blue, Red)</param>
    public TitleBuilder WithFontColor(PresetColorValues color)
    {
        _fontColor = color;
        return this;
    }

    /// <summary>
    /// Sets the text anchor position
    /// </summary>
    /// <param name="anchor">Text anchoring type (Top, Center, Bottom, etc.)</param>
    public TitleBuilder WithAnchor(TextAnchoringTypeValues anchor)
    {
        _anchor = anchor;
        return this;
    }

    public Title Build()
    {
        var title = new Title();
        title.ChartText = new ChartText();
        title.ChartText.RichText = new RichText();

        title.ChartText.RichText.BodyProperties = new BodyProperties()
        {
            RightToLeftColumns = new BooleanValue(false),
            Anchor = new EnumValue<TextAnchoringTypeValues>(_anchor)
        };

        title.ChartText.RichText.ListStyle = new ListStyle();

        var paragraph = new Paragraph();
        paragraph.ParagraphProperties = new ParagraphProperties();

        var defaultRunProperties = new DefaultRunProperties
        {
            FontSize = _fontSize
        };

        var solidFill = defaultRunProperties.AppendChild(new SolidFill());
        solidFill.PresetColor = new PresetColor() { Val = _fontColor };

        paragraph.ParagraphProperties.AppendChild(defaultRunProperties);

        var run = paragraph.AppendChild(new Run());
        run.RunProperties = new RunProperties();
        run.Text = new Text() { Text = _titleText };

        title.ChartText.RichText.Append(paragraph);

        return title;
    }
}
