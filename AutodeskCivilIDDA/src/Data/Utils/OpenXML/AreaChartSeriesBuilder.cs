using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml;
using System;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML;

/// <summary>
/// Builder class for creating OpenXML AreaChartSeries with a fluent interface
/// </summary>
public class AreaChartSeriesBuilder
{
    // Required properties
    private uint _index = 0;
    private uint _order = 0;

    // Category properties
    private CategoryAxisData? _categoryAxisData;
    private string _formatCode = "General";

    // Values properties
    private Values? _values;

    /// <summary>
    /// Sets the index for the area chart series
    /// </summary>
    /// <param name="index">The index value</param>
    /// <returns>The builder instance for method chaining</returns>
    public AreaChartSeriesBuilder WithIndex(uint index)
    {
        _index = index;
        return this;
    }

    /// <summary>
    /// Sets the order for the area chart series
    /// </summary>
    /// <param name="order">The order value</param>
    /// <returns>The builder instance for method chaining</returns>
    public AreaChartSeriesBuilder WithOrder(uint order)
    {
        _order = order;
        return this;
    }

    /// <summary>
    /// Sets the format code for the category axis data
    /// </summary>
    /// <param name="formatCode">The format code (e.g., "General")</param>
    /// <returns>The builder instance for method chaining</returns>
    public AreaChartSeriesBuilder WithFormatCode(string formatCode)
    {
        _formatCode = formatCode;
        return this;
    }

    /// <summary>
    /// Sets the category axis data
    /// </summary>
    /// <param name="categoryAxisData">The category axis data</param>
    /// <returns>The builder instance for method chaining</returns>
    public AreaChartSeriesBuilder WithCategoryData(CategoryAxisData categoryAxisData)
    {
        _categoryAxisData = categoryAxisData;
        return this;
    }

    /// <summary>
    /// Sets the category axis data using numeric values
    /// </summary>
    /// <param name="data">The numeric data for categories</param>
    /// <returns>The builder instance for method chaining</returns>
    public AreaChartSeriesBuilder WithCategoryData(IEnumerable<double> data)
    {
        _categoryAxisData = CategoryAxisDataBuilder.CreateFromNumericData(data, _formatCode);
        return this;
    }

    /// <summary>
    /// Sets the values data for the area chart series
    /// </summary>
    /// <param name="values">The values element</param>
    /// <returns>The builder instance for method chaining</returns>
    public AreaChartSeriesBuilder WithValues(Values values)
    {
        _values = values;
        return this;
    }

    /// <summary>
    /// Sets the values data using numeric values
    /// </summary>
    /// <param name="data">The numeric data for values</param>
    /// <returns>The builder instance for method chaining</returns>
    public AreaChartSeriesBuilder WithValues(IEnumerable<double> data)
    {
        _values = ChartValuesBuilder.CreateFromData(data, _formatCode);
        return this;
    }

    /// <summary>
    /// Builds the AreaChartSeries object with all configured properties
    /// </summary>
    /// <returns>A configured AreaChartSeries</returns>
    public AreaChartSeries Build()
    {
        var areaChartSeries = new AreaChartSeries(
            new DocumentFormat.OpenXml.Drawing.Charts.Index { Val = _index },
            new Order { Val = _order }
        );

        // Add category axis data if available
        if (_categoryAxisData != null)
        {
            areaChartSeries.AppendChild(_categoryAxisData);
        }

        // Add values if available
        if (_values != null)
        {
            areaChartSeries.AppendChild(_values);
        }

        return areaChartSeries;
    }

    /// <summary>
    /// Creates a default area chart series with specified index and order
    /// </summary>
    /// <param name="data">The data to use for the chart</param>
    /// <param name="categoryKey">Key for the category data in the data dictionary</param>
    /// <param name="valuesKey">Key for the values data in the data dictionary</param>
    /// <param name="index">Optional index value (default: 0)</param>
    /// <param name="order">Optional order value (default: 0)</param>
    /// <returns>A configured AreaChartSeries</returns>
    public static AreaChartSeries CreateFromDictionary(
        Dictionary<string, List<double>> data,
        string categoryKey,
        string valuesKey,
        uint index = 0,
        uint order = 0)
    {
        return new AreaChartSeriesBuilder()
            .WithIndex(index)
            .WithOrder(order)
            .WithCategoryData(data[categoryKey])
            .WithValues(data[valuesKey])
            .Build();
    }
}
