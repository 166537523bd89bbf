using System;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.IDDA.Data.Utils;

/// <summary>
/// Provides methods for converting drawing values between internal database
/// units and user-defined display units.
/// </summary>
public static class UnitConversion
{
    /// <summary>
    /// Retrieves the current drawing unit type from the active Civil 3D document settings.
    /// </summary>
    /// <returns>The <see cref="DrawingUnitType"/> representing the unit system used in the current drawing.</returns>
    public static DrawingUnitType GetDrawingUnit()
    {
        return CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
    }


    /// <summary>
    /// Converts the specified value from the current drawing unit (feet) to meters.
    /// </summary>
    /// <param name="value">The value to convert, expressed in feet.</param>
    /// <returns>The equivalent value in meters. Returns the input value unchanged when no unit conversion is required.</returns>
    public static double ConvertValueToMetres(this double value)
    {
        double conversionFactor = 1;
        if (GetDrawingUnit() == DrawingUnitType.Feet)
        {
            conversionFactor = IsInternationalFoot() ? 3.280839895 : 3.2808333333;
        }

        return value / conversionFactor;
    }


    /// <summary>
    /// Converts the specified value from the current drawing unit to millimeters.
    /// </summary>
    /// <param name="value">The value to convert, expressed in the current drawing unit.</param>
    /// <returns>The equivalent value in millimeters.</returns>
    public static double ConvertValueToMm(double value)
    {
        return ConvertValueToMetres(value) * 1000;
    }
    

    /// <summary>
    /// Converts the specified value from either square metres or square feet to square kilometres.
    /// </summary>
    /// <param name="value">The area value to be converted, expressed in square metres or square feet.</param>
    /// <returns>The equivalent area value in square kilometres.</returns>
    public static double ConvertValueToKm2(double value)
    {
        double conversionFactor = 1000000;
        if (GetDrawingUnit() == DrawingUnitType.Feet)
        {
            conversionFactor = 10763910.41671;
        }
        return value / conversionFactor;
    }
    /// <summary>
    /// Converts the specified value to square meters, taking into account the current drawing unit.
    /// </summary>
    /// <param name="value">The value to convert, the value is either in in US Survey Feet or International feet.</param>
    /// <returns>The equivalent value in square meters.</returns>
    public static double ConvertValueToSqm(double value)
    {
        double conversionFactor = 1;
        if (GetDrawingUnit() == DrawingUnitType.Feet)
        {
            conversionFactor = IsInternationalFoot() ? 10.7639 : 10.7638;
        }
        return value / conversionFactor;
    }
    /// <summary>
    /// Converts the specified value from cubic feet to cubic meters when imperial units are in use.
    /// </summary>
    /// <param name="value">The value to convert, expressed in cubic feet.</param>
    /// <returns>The equivalent value in cubic meters if imperial units are used; otherwise, the original value.</returns>
    public static double ConvertValueToM3(double value)
    {
        double conversionFactor = 1;
        if (GetDrawingUnit() == DrawingUnitType.Feet)
        {
            conversionFactor = 35.3147;
        }
        return value / conversionFactor;
    }

    public static double ConvertValueToMetersPerHour(double value)
    {
        double conversionFactor = 1;
        if (GetDrawingUnit() == DrawingUnitType.Feet)
        {
            conversionFactor = 0.0254;
        }
        return value * conversionFactor;
    }

    public static double ConvertPercentages(double value)
    {
        return value * 100;
    }
    public static double ConvertValueToMinutes(double value)
    {
        // Convert hours to minutes
        return value * 60;
    }

    public static double ConvertValueToSeconds(double value)
    {
        // Convert hours to seconds
        return value * 3600;
    }

    public static double ConvertValueToInches(double value)
    {
        double conversionFactor = 1;
        if (GetDrawingUnit() == DrawingUnitType.Feet)
        {
            conversionFactor = 25.4;
        }
        return value / conversionFactor;
    }
    
    public static double ConvertValueToInchesPerHour(double value)
    {
        double conversionFactor = 1;
        if (GetDrawingUnit() == DrawingUnitType.Feet)
        {
            conversionFactor = 0.0254;
        }
        return value / conversionFactor;
    }
    
    /// <summary>
    /// Determines whether the AutoCAD drawing is using the international foot unit.
    /// </summary>
    /// <returns><see langword="true"/> if the drawing uses the international foot unit; otherwise, <see langword="false"/>.</returns>
    public static bool IsInternationalFoot()
    {
        return CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.ImperialToMetricConversion == ImperialToMetricConversion.InternationalFoot;
    }

    /// <summary>
    /// Retrieves the current Civil3D units for various settings and returns them
    /// in a CivilUnits object.
    /// </summary>
    /// <returns>A CivilUnits object containing the current Civil3D units for
    /// various settings.</returns>
    public static CivilUnits GetCivilUnits()
    {
        CivilUnits civilUnits = new();

        CivilDocument cdoc = CivilApplication.ActiveDocument;
        SettingsPipe pipeSettings = cdoc.Settings.GetSettings<SettingsPipe>();
        SettingsStructure strSettings = cdoc.Settings.GetSettings<SettingsStructure>();
        SettingsCatchment catchSettings = cdoc.Settings.GetSettings<SettingsCatchment>();
        var swcSettings = cdoc.Settings.DrawingSettings.AmbientSettings;

        civilUnits.ConnectionUnits = new()
        {
            Distance = new CivilUnits.Unit()
            {
                CurrentUnit = pipeSettings.Distance.Unit.Value.ToString(),
                Precision = pipeSettings.Distance.Precision.Value,
            },
            Dimension = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Dimension.Unit.Value.ToString(),
                Precision = pipeSettings.Dimension.Precision.Value,
            },
            Coordinate = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Coordinate.Unit.Value.ToString(),
                Precision = pipeSettings.Coordinate.Precision.Value,
            },
            Elevation = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Elevation.Unit.Value.ToString(),
                Precision = pipeSettings.Elevation.Precision.Value,
            },
            Time = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Time.Unit.Value.ToString(),
                Precision = pipeSettings.Time.Precision.Value,
            },
            Area = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Area.Unit.Value.ToString(),
                Precision = pipeSettings.Area.Precision.Value,
            },
            Volume = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Volume.Unit.Value.ToString(),
                Precision = pipeSettings.Volume.Precision.Value,
            },
            Speed = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Speed.Unit.Value.ToString(),
                Precision = pipeSettings.Speed.Precision.Value,
            },
            Slope = new CivilUnits.Unit
            {
                CurrentUnit = pipeSettings.Slope.Format.Value.ToString(),
                Precision = pipeSettings.Slope.Precision.Value,
            },
        };

        civilUnits.StructureUnits = new()
        {
            Distance = new CivilUnits.Unit()
            {
                CurrentUnit = strSettings.Distance.Unit.Value.ToString(),
                Precision = strSettings.Distance.Precision.Value,
            },
            Dimension = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.Dimension.Unit.Value.ToString(),
                Precision = strSettings.Dimension.Precision.Value,
            },
            Coordinate = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.Coordinate.Unit.Value.ToString(),
                Precision = strSettings.Coordinate.Precision.Value,
            },
            Elevation = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.Elevation.Unit.Value.ToString(),
                Precision = strSettings.Elevation.Precision.Value,
            },
            Time = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.Time.Unit.Value.ToString(),
                Precision = strSettings.Time.Precision.Value,
            },
            Area = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.Area.Unit.Value.ToString(),
                Precision = strSettings.Area.Precision.Value,
            },
            Volume = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.Volume.Unit.Value.ToString(),
                Precision = strSettings.Volume.Precision.Value,
            },
            Speed = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.Speed.Unit.Value.ToString(),
                Precision = strSettings.Speed.Precision.Value,
            },
            GradeSlope = new CivilUnits.Unit
            {
                CurrentUnit = strSettings.GradeSlope.Format.Value.ToString(),
                Precision = strSettings.GradeSlope.Precision.Value,
            },
        };

        civilUnits.InflowUnits = new()
        {
            Distance = new CivilUnits.Unit()
            {
                CurrentUnit = catchSettings.Distance.Unit.Value.ToString(),
                Precision = catchSettings.Distance.Precision.Value,
            },
            Dimension = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Dimension.Unit.Value.ToString(),
                Precision = catchSettings.Dimension.Precision.Value,
            },
            Coordinate = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Coordinate.Unit.Value.ToString(),
                Precision = catchSettings.Coordinate.Precision.Value,
            },
            Elevation = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Elevation.Unit.Value.ToString(),
                Precision = catchSettings.Elevation.Precision.Value,
            },
            Time = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Time.Unit.Value.ToString(),
                Precision = catchSettings.Time.Precision.Value,
            },
            Area = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Area.Unit.Value.ToString(),
                Precision = catchSettings.Area.Precision.Value,
            },
            Volume = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Volume.Unit.Value.ToString(),
                Precision = catchSettings.Volume.Precision.Value,
            },
            Speed = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Speed.Unit.Value.ToString(),
                Precision = catchSettings.Speed.Precision.Value,
            },
            Slope = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.Slope.Format.Value.ToString(),
                Precision = catchSettings.Slope.Precision.Value,
            },
            GradeSlope = new CivilUnits.Unit
            {
                CurrentUnit = catchSettings.GradeSlope.Format.Value.ToString(),
                Precision = catchSettings.GradeSlope.Precision.Value,
            },
        };
        
        civilUnits.SWCUnits = new()
        {
            Distance = new CivilUnits.Unit()
            {
                CurrentUnit = swcSettings.Distance.Unit.Value.ToString(),
                Precision = swcSettings.Distance.Precision.Value,
            },
            Dimension = new CivilUnits.Unit
            {
                CurrentUnit = swcSettings.Dimension.Unit.Value.ToString(),
                Precision = swcSettings.Dimension.Precision.Value,
            },
            Coordinate = new CivilUnits.Unit
            {
                CurrentUnit = swcSettings.Coordinate.Unit.Value.ToString(),
                Precision = swcSettings.Coordinate.Precision.Value,
            },
            Elevation = new CivilUnits.Unit
            {
                CurrentUnit = swcSettings.Elevation.Unit.Value.ToString(),
                Precision = swcSettings.Elevation.Precision.Value,
            },
            Time = new CivilUnits.Unit
            {
                CurrentUnit = swcSettings.Time.Unit.Value.ToString(),
                Precision = swcSettings.Time.Precision.Value,
            },
            Area = new CivilUnits.Unit
            {
                CurrentUnit = swcSettings.Area.Unit.Value.ToString(),
                Precision = swcSettings.Area.Precision.Value,
            },
            Volume = new CivilUnits.Unit
            {
                CurrentUnit = swcSettings.Volume.Unit.Value.ToString(),
                Precision = swcSettings.Volume.Precision.Value,
            },
            Speed = new CivilUnits.Unit
            {
                CurrentUnit = swcSettings.Speed.Unit.Value.ToString(),
                Precision = swcSettings.Speed.Precision.Value,
            }
        };
        return civilUnits;
    }
}

public class CivilUnits
{
    /// <summary>
    /// CivilUnits class represents the various civil unit configurations.
    /// </summary>
    public CivilDimensionUnits ConnectionUnits { get; set; } = new CivilDimensionUnits();
    public CivilDimensionUnits StructureUnits { get; set; } = new CivilDimensionUnits();
    public CivilDimensionUnits InflowUnits { get; set; } = new CivilDimensionUnits();
    public CivilDimensionUnits SWCUnits { get; set; } = new CivilDimensionUnits();


    /// <summary>
    /// Deconstructs the CivilUnits class into its individual units.
    /// </summary>
    /// <param name="connections">The connection units.</param>
    /// <param name="structures">The structure units.</param>
    /// <param name="inflows">The inflow units.</param>
    public void Deconstruct(out CivilDimensionUnits connections, out CivilDimensionUnits structures,
                            out CivilDimensionUnits inflows, out CivilDimensionUnits swcs)
    {
        connections = ConnectionUnits;
        structures = StructureUnits;
        inflows = InflowUnits;
        swcs = SWCUnits;
    }

    public class Unit
    {
        /// <summary>
        /// Represents a Civil3D unit and precision.
        /// </summary>
        private static readonly int DEFAULT_PRECISION = 4;

        private string _currentUnit = string.Empty;
        private int _precision = DEFAULT_PRECISION;

        public string CurrentUnit
        {
            get => _currentUnit;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _currentUnit = value;
                }
            }
        }

        public int Precision
        {
            get => _precision;
            set
            {
                if (value >= 0)
                {
                    _precision = value;
                }
            }
        }
    }

    public class CivilDimensionUnits
    {
        public Unit Distance { get; set; } = new Unit() { CurrentUnit = "Meter" };
        public Unit Dimension { get; set; } = new Unit() { CurrentUnit = "Millimeter" };
        public Unit Coordinate { get; set; } = new Unit() { CurrentUnit = "Meter" };
        public Unit Elevation { get; set; } = new Unit() { CurrentUnit = "Meter" };
        public Unit Time { get; set; } = new Unit() { CurrentUnit = "Minute" };
        public Unit Area { get; set; } = new Unit() { CurrentUnit = "SquareMeter" };
        public Unit Volume { get; set; } = new Unit() { CurrentUnit = "CubicMeter" };
        public Unit Speed { get; set; } = new Unit() { CurrentUnit = "KilometerPerHour" };
        public Unit FlowRate { get; set; } = new Unit() { CurrentUnit = "CubicMeterPerSec" };
        public Unit Slope { get; set; } = new Unit() { CurrentUnit = "RiseRun" };
        public Unit GradeSlope { get; set; } = new Unit() { CurrentUnit = "Percent" };

        public CivilDimensionUnits()
        {
            if (UnitConversion.GetDrawingUnit() == DrawingUnitType.Feet)
            {
                Distance.CurrentUnit = "Foot";
                Dimension.CurrentUnit = "Inch";
                Coordinate.CurrentUnit = "Foot";
                Elevation.CurrentUnit = "Foot";
                Time.CurrentUnit = "Minute";
                Area.CurrentUnit = "SquareFoot";
                Volume.CurrentUnit = "CubicFoot";
                Speed.CurrentUnit = "FootPerSec";
                FlowRate.CurrentUnit = "CubicFootPerSec";
                Slope.CurrentUnit = "RiseRun";
                GradeSlope.CurrentUnit = "Percent";
            }
        }
    }
}
