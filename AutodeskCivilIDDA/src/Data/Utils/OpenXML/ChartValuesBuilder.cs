using System.Globalization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML
{
    public class ChartValuesBuilder
    {
        private string _formatCode = "General";
        private List<double> _data = new();

        /// <summary>
        /// Sets the number format code for the chart values
        /// </summary>
        /// <param name="formatCode">Number format code (default: "General")</param>
        public ChartValuesBuilder WithFormatCode(string formatCode)
        {
            _formatCode = formatCode;
            return this;
        }

        /// <summary>
        /// Sets the numeric data for the chart
        /// </summary>
        /// <param name="data">Collection of double values for chart visualization</param>
        public ChartValuesBuilder WithData(IEnumerable<double> data)
        {
            _data = data.ToList();
            return this;
        }

        /// <summary>
        /// Sets the numeric data for the chart using params array
        /// </summary>
        /// <param name="data">Variable number of double values for chart visualization</param>
        public ChartValuesBuilder WithData(params double[] data)
        {
            return WithData(data.AsEnumerable());
        }

        public Values Build()
        {
            var values = new Values();
            var numberLiteral = values.AppendChild(new NumberLiteral());

            // Add format code
            numberLiteral.Append(new FormatCode(_formatCode));

            // Add point count
            numberLiteral.Append(new PointCount() { Val = (uint)_data.Count });

            // Add numeric points
            for (uint i = 0; i < _data.Count; i++)
            {
                var numericPoint = numberLiteral.AppendChild(new NumericPoint() { Index = i });
                numericPoint.Append(new NumericValue(_data[(int)i].ToString(CultureInfo.InvariantCulture)));
            }

            return values;
        }

        /// <summary>
        /// Creates a new ChartValues instance with the specified data and format code
        /// Convenience method for quick creation from data collections
        /// </summary>
        /// <param name="data">Numeric data for the chart</param>
        /// <param name="formatCode">Number format code</param>
        public static Values CreateFromData(IEnumerable<double> data, string formatCode)
        {
            return new ChartValuesBuilder()
                .WithData(data)
                .WithFormatCode(formatCode)
                .Build();
        }

        /// <summary>
        /// Creates a new ChartValues instance from a dictionary of data
        /// </summary>
        /// <param name="data">Dictionary containing the data</param>
        /// <param name="key">Key to retrieve data from dictionary</param>
        /// <param name="formatCode">Number format code</param>
        public static Values CreateFromDictionary(Dictionary<string, List<double>> data, string key, string formatCode)
        {
            if (!data.ContainsKey(key))
            {
                throw new ArgumentException($"Key '{key}' not found in data dictionary");
            }

            return CreateFromData(data[key], formatCode);
        }
    }
}
