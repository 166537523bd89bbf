using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml;
using System;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML;

/// <summary>
/// Builder class for creating OpenXML CategoryAxisData with a fluent interface
/// </summary>
public class CategoryAxisDataBuilder
{
    // Required properties
    private string _formatCode = "General";
    private List<double> _numericData = [];
    private List<string> _stringData = [];
    private bool _useStringData = false;

    /// <summary>
    /// Sets the format code for the category data
    /// </summary>
    /// <param name="formatCode">The format code (e.g., "General")</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisDataBuilder WithFormatCode(string formatCode)
    {
        _formatCode = formatCode;
        return this;
    }

    /// <summary>
    /// Sets the numeric data for the category axis
    /// </summary>
    /// <param name="data">Collection of numeric values</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisDataBuilder WithNumericData(IEnumerable<double> data)
    {
        _numericData = data.ToList();
        _useStringData = false;
        return this;
    }

    /// <summary>
    /// Sets the numeric data for the category axis using params array
    /// </summary>
    /// <param name="data">Numeric values as params array</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisDataBuilder WithNumericData(params double[] data)
    {
        return WithNumericData(data.AsEnumerable());
    }

    /// <summary>
    /// Sets the string data for the category axis
    /// </summary>
    /// <param name="data">Collection of string values</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisDataBuilder WithStringData(IEnumerable<string> data)
    {
        _stringData = data.ToList();
        _useStringData = true;
        return this;
    }

    /// <summary>
    /// Sets the string data for the category axis using params array
    /// </summary>
    /// <param name="data">String values as params array</param>
    /// <returns>The builder instance for method chaining</returns>
    public CategoryAxisDataBuilder WithStringData(params string[] data)
    {
        return WithStringData(data.AsEnumerable());
    }

    /// <summary>
    /// Builds the CategoryAxisData object with all configured properties
    /// </summary>
    /// <returns>A configured CategoryAxisData</returns>
    public CategoryAxisData Build()
    {
        var categoryAxisData = new CategoryAxisData();

        if (_useStringData)
        {
            return BuildWithStringData(categoryAxisData);
        }
        else
        {
            return BuildWithNumericData(categoryAxisData);
        }
    }

    /// <summary>
    /// Builds the CategoryAxisData with numeric data
    /// </summary>
    /// <param name="categoryAxisData">The base CategoryAxisData object</param>
    /// <returns>A configured CategoryAxisData with numeric data</returns>
    private CategoryAxisData BuildWithNumericData(CategoryAxisData categoryAxisData)
    {
        var numberLiteral = new NumberLiteral();
        numberLiteral.Append(
            new FormatCode(_formatCode),
            new PointCount { Val = (UInt32)_numericData.Count }
        );

        for (uint i = 0; i < _numericData.Count; i++)
        {
            var numericPoint = new NumericPoint
            {
                Index = new UInt32Value(i)
            };
            numericPoint.Append(new NumericValue(_numericData[(int)i].ToString(System.Globalization.CultureInfo.InvariantCulture)));
            numberLiteral.Append(numericPoint);
        }

        categoryAxisData.AppendChild(numberLiteral);
        return categoryAxisData;
    }

    /// <summary>
    /// Builds the CategoryAxisData with string data
    /// </summary>
    /// <param name="categoryAxisData">The base CategoryAxisData object</param>
    /// <returns>A configured CategoryAxisData with string data</returns>
    private CategoryAxisData BuildWithStringData(CategoryAxisData categoryAxisData)
    {
        var stringLiteral = new StringLiteral();
        stringLiteral.Append(
            new PointCount { Val = (UInt32)_stringData.Count }
        );

        for (uint i = 0; i < _stringData.Count; i++)
        {
            var stringPoint = new StringPoint
            {
                Index = new UInt32Value(i)
            };
            stringPoint.Append(new NumericValue(_stringData[(int)i]));
            stringLiteral.Append(stringPoint);
        }

        categoryAxisData.AppendChild(stringLiteral);
        return categoryAxisData;
    }

    /// <summary>
    /// Creates a CategoryAxisData from numeric data with specified format code
    /// </summary>
    /// <param name="data">Collection of numeric values</param>
    /// <returns>A configured CategoryAxisData</returns>
    public static CategoryAxisData CreateFromNumericData(IEnumerable<double> data)
    {
        return CreateFromNumericData(data, "General");
    }

    /// <summary>
    /// Creates a CategoryAxisData from numeric data with specified format code
    /// </summary>
    /// <param name="data">Collection of numeric values</param>
    /// <param name="formatCode">Format code for the data</param>
    /// <returns>A configured CategoryAxisData</returns>
    public static CategoryAxisData CreateFromNumericData(IEnumerable<double> data, string formatCode)
    {
        return new CategoryAxisDataBuilder()
            .WithNumericData(data)
            .WithFormatCode(formatCode)
            .Build();
    }

    /// <summary>
    /// Creates a CategoryAxisData from string data
    /// </summary>
    /// <param name="data">Collection of string values</param>
    /// <returns>A configured CategoryAxisData</returns>
    public static CategoryAxisData CreateFromStringData(IEnumerable<string> data)
    {
        return new CategoryAxisDataBuilder()
            .WithStringData(data)
            .Build();
    }

    /// <summary>
    /// Creates a CategoryAxisData from a dictionary by selecting a specific key's data
    /// </summary>
    /// <typeparam name="T">Type of values in the List</typeparam>
    /// <param name="data">Dictionary containing the chart data</param>
    /// <param name="key">Key to select the data from</param>
    /// <returns>A configured CategoryAxisData</returns>
    public static CategoryAxisData CreateFromDictionary<T>(Dictionary<string, List<T>> data, string key)
        where T : IConvertible
    {
        if (!data.ContainsKey(key))
        {
            throw new ArgumentException($"Key '{key}' not found in data dictionary");
        }

        var values = data[key];

        if (typeof(T) == typeof(string))
        {
            return CreateFromStringData(values.Select(v => v.ToString() ?? ""));
        }
        else
        {
            return CreateFromNumericData(values.Select(v => Convert.ToDouble(v)));
        }
    }
}
