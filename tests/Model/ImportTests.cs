/*
 * Imports rainfall files from temporary text files: time-depth series and custom, Noaa and
 * Hydroflow IDF tables. Curve flattens IDF events into "period:duration=intensity,…" strings for
 * comparison. The error cases check the row number and text that ParsingException reports.
 */
using System.IO;
using Autodesk.Civil.IDDA.Service;
using Xunit;

namespace Tests.Model;

// The rainfall files the rainfall manager imports: a time-depth series and the IDF tables (the SSA database needs OLE DB).
public class ImportTests
{
    /// <summary>
    /// Writes the lines to a new temporary file and returns its path.
    /// </summary>
    private static string File(params string[] lines)
    {
        var path = Path.GetTempFileName();
        System.IO.File.WriteAllLines(path, lines);
        return path;
    }

    /// <summary>
    /// For example, return period 2 with durations 5 and 60 gives "2:5=3.1,60=1"; a value of 1.0
    /// prints as "1".
    /// </summary>
    private static string Curve(IEnumerable<Autodesk.Civil.IDDA.API.Data.AnalysisCriteria.IDFRainfallEvent> events) =>
        string.Join(" ", events.Select(e => e.returnPeriod + ":" + string.Join(",", e.durationIntensities.Select(d => d.Duration + "=" + d.Intensity))));

    [Fact]
    public void Time_depth_series_is_imported_and_a_bad_row_reported()
    {
        var file = File("time,depth", "0,0", "5,1.2", "10,2.5");
        // The header line is skipped, and each row becomes a (time, depth) pair.
        Assert.Equal([(0, 0.0), (5, 1.2), (10, 2.5)], RainfallEventDataImporter.ImportTimeDepths(System.IO.File.ReadLines, file).Select(t => ((int)t.time, t.depth)));

        var bad = File("time,depth", "0,0", "5,x", "10,2.5");
        // The import is read lazily, so ToList is needed to reach the bad row; rows are counted
        // after the header, so "5,x" is row 2.
        var error = Assert.Throws<ParsingException>(() => RainfallEventDataImporter.ImportTimeDepths(System.IO.File.ReadLines, bad).ToList());
        Assert.Equal("Invalid entry in row 2: 5,x", error.Message);
        error = Assert.Throws<ParsingException>(() => RainfallEventDataImporter.ImportTimeDepths(System.IO.File.ReadLines, File("time,depth", "0,0", "5")).ToList());
        Assert.Equal("Invalid entry in row 2: 5", error.Message);
        // A series with a single data row is also rejected.
        Assert.Throws<ParsingException>(() => RainfallEventDataImporter.ImportTimeDepths(System.IO.File.ReadLines, File("time,depth", "0,0")).ToList());
    }

    [Fact]
    public void Custom_idf_table_is_imported_by_return_period_and_a_bad_cell_reported()
    {
        var importer = new IDFEventDataImporter();
        // The header columns after Duration are return periods, and each row gives one duration's
        // intensity for each period.
        Assert.Equal("2:5=3.1,60=1 10:5=4.2,60=1.4", Curve(importer.ImportCustomCsvFile(File("Duration,2,10", "5,3.1,4.2", "60,1.0,1.4"))));

        var error = Assert.Throws<ParsingException>(() => importer.ImportCustomCsvFile(File("Duration,2,10", "5,3.1,abc", "60,1.0,1.4")));
        Assert.Equal("Invalid entry in row 1: 5,3.1,abc", error.Message);
        // A row with more cells than the header has columns is reported as invalid too.
        error = Assert.Throws<ParsingException>(() => importer.ImportCustomCsvFile(File("Duration,2,10", "5,3.1,4.2,5.0", "60,1.0,1.4")));
        Assert.Equal("Invalid entry in row 1: 5,3.1,4.2,5.0", error.Message);
    }

    [Fact]
    public void Noaa_table_durations_are_read_in_minutes_and_a_bad_label_reported()
    {
        // Thirteen lines come before the duration table.
        var header = Enumerable.Range(1, 13).Select(i => "Precipitation frequency estimates, line " + i).ToArray();
        var importer = new IDFEventDataImporter();
        // Durations are turned into minutes: 2-hr is 120 and 1-day is 1440.
        Assert.Equal("1:5=4.1,120=1.1,1440=0.1 2:5=4.9,120=1.3,1440=0.12",
            Curve(importer.ImportNoaaCsvFile(File([.. header, "by duration for ARI (years):, 1,2", "5-min:, 4.1,4.9", "2-hr:, 1.1,1.3", "1-day:, 0.1,0.12"]))));

        var error = Assert.Throws<ParsingException>(() => importer.ImportNoaaCsvFile(File([.. header, "by duration for ARI (years):, 1,2", "x-min:, 4.1,4.9"])));
        // Rows are counted from zero over the whole file: 13 header lines, then the duration line
        // at 13, so the bad label is row 14.
        Assert.StartsWith("Invalid entry in row 14: x-min:", error.Message);
        error = Assert.Throws<ParsingException>(() => importer.ImportNoaaCsvFile(File([.. header, "by duration for ARI (years):, 1,2", "5-min:, 4.1,4.9", "Date/time (GMT):, Mon"])));
        // A row whose label is not a duration, after the table, is reported the same way, here at
        // row 15.
        Assert.StartsWith("Invalid entry in row 15: Date/time", error.Message);
    }

    [Fact]
    public void Decimals_are_read_with_a_point_where_the_culture_writes_a_comma()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma; the finally block restores the previous culture even
        // if an import throws.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        List<Autodesk.Civil.IDDA.API.Data.AnalysisCriteria.TimeDepth> depths;
        IEnumerable<Autodesk.Civil.IDDA.API.Data.AnalysisCriteria.IDFRainfallEvent> events;
        try
        {
            depths = RainfallEventDataImporter.ImportTimeDepths(System.IO.File.ReadLines, File("time,depth", "0,0", "5,1.2")).ToList();
            events = new IDFEventDataImporter().ImportCustomCsvFile(File("Duration,2,10", "5,3.1,4.2"));
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }

        Assert.Equal([0.0, 1.2], depths.Select(t => t.depth));
        Assert.Equal("2:5=3.1 10:5=4.2", Curve(events));
    }

    [Fact]
    public void Hydroflow_rows_are_return_periods_and_a_short_row_is_reported()
    {
        var header = Enumerable.Range(1, 7).Select(i => "header " + i).ToArray();
        // Seven header lines come first; columns are durations 5, 15, 30 and 60, and the all-zero
        // second row gives no event, so eight rows yield seven return periods.
        string[] rows = ["5.1,3.9,2.8,1.9", "0,0,0,0", "6.1,4.6,3.4,2.3", "6.5,5,3.7,2.5", "7.2,5.5,4.1,2.8", "8.1,6.2,4.6,3.2", "8.8,6.7,5,3.5", "9.5,7.2,5.4,3.8"];
        var importer = new IDFEventDataImporter();
        var events = importer.ImportHydroflowIDFFile(File([.. header, .. rows])).ToList();
        Assert.Equal([1.0, 3, 5, 10, 25, 50, 100], events.Select(e => e.returnPeriod));
        Assert.Equal("1:5=5.1,15=3.9,30=2.8,60=1.9", Curve(events.Take(1)));

        rows[2] = "6.1,4.6,3.4";
        // The short row is the third data row and is reported as row 2, counting from zero.
        var error = Assert.Throws<ParsingException>(() => importer.ImportHydroflowIDFFile(File([.. header, .. rows])).ToList());
        Assert.Equal("Invalid entry in row 2: 6.1,4.6,3.4", error.Message);
    }
}
