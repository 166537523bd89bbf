using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML
{
    public class TextPropertiesBuilder
    {
        private int _fontSize = 600;
        private PresetColorValues _fontColor = PresetColorValues.Black; // Black color
        private TextAnchoringTypeValues _anchor;
        private bool _rightToLeft = false;

        /// <summary>
        /// Sets the font size
        /// </summary>
        /// <param name="fontSize">Font size in points (e.g., 800 = 8pt, 1000 = 10pt)</param>
        public TextPropertiesBuilder WithFontSize(int fontSize)
        {
            _fontSize = fontSize;
            return this;
        }

        /// <summary>
        /// Sets the font color
        /// </summary>
        /// <param name="color">PresetColorValues (e.g., Black, Blue, Red)</param>
        public TextPropertiesBuilder WithFontColor(PresetColorValues color)
        {
            _fontColor = color;
            return this;
        }

        /// <summary>
        /// Sets the text anchor position
        /// </summary>
        /// <param name="anchor">Text anchoring type (Top, Center, Bottom, etc.)</param>
        public TextPropertiesBuilder WithAnchor(TextAnchoringTypeValues anchor)
        {
            _anchor = anchor;
            return this;
        }

        /// <summary>
        /// Sets the reading order of the text
        /// </summary>
        /// <param name="rightToLeft">True for right-to-left reading, false for left-to-right (default)</param>
        public TextPropertiesBuilder WithRightToLeft(bool rightToLeft)
        {
            _rightToLeft = rightToLeft;
            return this;
        }

        /// <summary>
        /// Builds the TextProperties with the configured settings
        /// </summary>
        public TextProperties Build()
        {
            var textProperties = new TextProperties();

            textProperties.BodyProperties = new BodyProperties()
            {
                RightToLeftColumns = new BooleanValue(_rightToLeft),
                Anchor = new EnumValue<TextAnchoringTypeValues>(_anchor),
            };

            textProperties.ListStyle = new ListStyle();

            var paragraph1 = new Paragraph();

            paragraph1.ParagraphProperties = new ParagraphProperties();

            var defaultRunProperties = new DefaultRunProperties()
            {
                FontSize = _fontSize
            };

            var solidFill = defaultRunProperties.AppendChild(new SolidFill());

            solidFill.PresetColor = new PresetColor() { Val = _fontColor };

            paragraph1.ParagraphProperties.AppendChild(defaultRunProperties);

            textProperties.Append(paragraph1);

            return textProperties;
        }
    }
}
