/*
 * Checks three things: how stored metric values are turned into the drawing's display units and
 * symbols, how the unit table converts between named units, and how a feet drawing turns values
 * into metres by the foot it is set to use. Each test builds its own unit maps or reads them from
 * drawing settings it changes first.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.Settings;
using Xunit;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;

namespace Tests.Model;

public class UnitTests : Network
{
    /// <summary>
    /// Builds a unit map by hand; the default precision of 4 keeps the conversions below from being
    /// rounded.
    /// </summary>
    private static UnitMapWithPrecision Map(string from, string to, string dimension, int precision = 4) =>
        new UnitMapWithPrecision { OriginalUnit = from, TargetUnit = to, UnitDimension = dimension, Precision = precision };

    [Fact]
    public void Payload_values_are_shown_in_the_drawing_display_units()
    {
        Read();
        var settings = CivilApplication.ActiveDocument.Settings;
        settings.PipeSettings.Distance.Unit.Value = LinearUnitType.Foot;
        settings.PipeSettings.Distance.Precision.Value = 2;
        settings.PipeSettings.Slope.Format.Value = GradeSlopeFormatType.Percent;

        var table = InputTargetDimensionMap.GetAvailableDimensionMap(InputTargetDimensionMap.ObjectCategory.Connection);

        // 50 m divided by 0.3048 m per foot is 164.0419…, cut to 164.04 by the distance precision
        // of 2 set above.
        Assert.Equal((164.04, "ft"), (50.0.ConvertToTargetUnit(table["length"]), table["length"].GetUnitSymbol()));
        Assert.Equal((50.0, "%"), (2.0.ConvertToTargetUnit(table["sideSlope"]), table["sideSlope"].GetUnitSymbol()));
        // Properties without a unit, such as the Manning coefficient, get no entry in the table.
        Assert.False(table.ContainsKey("manningCoefficient"));
    }

    [Fact]
    public void Unit_table_converts_each_way()
    {
        Assert.Equal(1000.0, 1.0.ConvertToTargetUnit(Map("Kilometer", "Meter", "Distance")));
        Assert.Equal(1609.344, 1.0.ConvertToTargetUnit(Map("Mile", "Meter", "Distance")));
        Assert.Equal(0.9144, 1.0.ConvertToTargetUnit(Map("Yard", "Meter", "Distance")));
        Assert.Equal(0.0254, 1.0.ConvertToTargetUnit(Map("InchPerHour", "MeterPerHour", "Speed")));
        Assert.Equal(["mm/h", "in/h", "ac", "ft³", "min"], new[] { Map("", "MillimeterPerHour", "Speed"), Map("", "InchPerHour", "Speed"),
            Map("", "Acre", "Area"), Map("", "CubicFoot", "Volume"), Map("", "Minute", "Time") }.Select(m => m.GetUnitSymbol()));
        // A unit name the table doesn't know throws instead of passing the value through.
        Assert.Throws<KeyNotFoundException>(() => 1.0.ConvertToTargetUnit(Map("Furlong", "Meter", "Distance")));
    }

    [Fact]
    public void Feet_are_international_or_us_survey_feet()
    {
        Read(feet: true);
        Assert.Equal(304.8, Math.Round(1000.0.ConvertValueToMetres(), 4));

        // Switching to the US survey foot (1200/3937 m) turns the same 1000 ft into 304.8006 m
        // instead of 304.8.
        CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.ImperialToMetricConversion = ImperialToMetricConversion.UsSurveyFoot;

        Assert.Equal(304.8006, Math.Round(1000.0.ConvertValueToMetres(), 4));
    }
}
