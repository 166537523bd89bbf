// Stand-in for the CAD host's API: the civil document of a drawing and its unit settings (kept in the drawing as one settings object).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Newtonsoft.Json;

namespace Autodesk.Civil.Settings
{
    public enum DrawingUnitType { Feet, Meters, WORLDUNIT_METER = Meters }
    public enum ImperialToMetricConversion { InternationalFoot, UsSurveyFoot }
    public enum LinearUnitType { Meter, Millimeter, Centimeter, Decimeter, Kilometer, Foot, FootUS, Inch, Yard, Mile }
    public enum AreaUnitType { SquareMeter, SquareKilometer, Hectare, SquareFoot, SquareYard, SquareMile, Acre }
    public enum VolumeUnitType { CubicMeter, CubicFoot, CubicYard }
    public enum TimeUnitType { Second, Minute, Hour, Day, Year }
    public enum SpeedUnitType { MeterPerSec, KilometerPerHour, MeterPerHour, MillimeterPerHour, FootPerSec, MilePerHour, InchPerHour }
    public enum GradeSlopeFormatType { RiseRun, RunRise, Percent, Decimal, PerMille }

    // A settings value; the drawing file holds it as the bare value.
    [JsonConverter(typeof(PropertyConverter))]
    public class Property<T>
    {
        public Property(T value) { Value = value; }

        public T Value { get; set; }
    }

    internal class PropertyConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(Property<>);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            serializer.Serialize(writer, value.GetType().GetProperty("Value").GetValue(value));

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
            Activator.CreateInstance(objectType, serializer.Deserialize(reader, objectType.GetGenericArguments()[0]));
    }

    public class SettingsUnit<T>
    {
        public SettingsUnit(T unit, int precision)
        {
            Unit = new Property<T>(unit);
            Precision = new Property<int>(precision);
        }

        public Property<T> Unit { get; set; }
        public Property<int> Precision { get; set; }
    }

    public class SettingsFormat
    {
        public Property<GradeSlopeFormatType> Format { get; set; } = new Property<GradeSlopeFormatType>(GradeSlopeFormatType.Percent);
        public Property<int> Precision { get; set; } = new Property<int>(2);
    }

    public class SettingsAmbient
    {
        public SettingsUnit<LinearUnitType> Distance { get; set; } = new SettingsUnit<LinearUnitType>(LinearUnitType.Meter, 3);
        public SettingsUnit<LinearUnitType> Dimension { get; set; } = new SettingsUnit<LinearUnitType>(LinearUnitType.Millimeter, 0);
        public SettingsUnit<LinearUnitType> Coordinate { get; set; } = new SettingsUnit<LinearUnitType>(LinearUnitType.Meter, 3);
        public SettingsUnit<LinearUnitType> Elevation { get; set; } = new SettingsUnit<LinearUnitType>(LinearUnitType.Meter, 3);
        public SettingsUnit<TimeUnitType> Time { get; set; } = new SettingsUnit<TimeUnitType>(TimeUnitType.Minute, 2);
        public SettingsUnit<AreaUnitType> Area { get; set; } = new SettingsUnit<AreaUnitType>(AreaUnitType.SquareMeter, 2);
        public SettingsUnit<VolumeUnitType> Volume { get; set; } = new SettingsUnit<VolumeUnitType>(VolumeUnitType.CubicMeter, 2);
        public SettingsUnit<SpeedUnitType> Speed { get; set; } = new SettingsUnit<SpeedUnitType>(SpeedUnitType.KilometerPerHour, 2);
    }

    public class SettingsPipe : SettingsAmbient
    {
        public SettingsFormat Slope { get; set; } = new SettingsFormat();
    }

    public class SettingsStructure : SettingsAmbient
    {
        public SettingsFormat GradeSlope { get; set; } = new SettingsFormat();
    }

    public class SettingsCatchment : SettingsAmbient
    {
        public SettingsFormat Slope { get; set; } = new SettingsFormat();
        public SettingsFormat GradeSlope { get; set; } = new SettingsFormat();
    }

    public class SettingsUnitZone
    {
        public DrawingUnitType DrawingUnits { get; set; } = DrawingUnitType.Meters;
        public ImperialToMetricConversion ImperialToMetricConversion { get; set; }
    }

    public class SettingsDrawing
    {
        public SettingsUnitZone UnitZoneSettings { get; set; } = new SettingsUnitZone();
        public SettingsAmbient AmbientSettings { get; set; } = new SettingsAmbient();
    }

    // The drawing's civil settings: one object of the drawing, made with metric defaults when the drawing has none.
    public class SettingsRoot : DBObject
    {
        public SettingsDrawing DrawingSettings { get; set; } = new SettingsDrawing();
        public SettingsPipe PipeSettings { get; set; } = new SettingsPipe();
        public SettingsStructure StructureSettings { get; set; } = new SettingsStructure();
        public SettingsCatchment CatchmentSettings { get; set; } = new SettingsCatchment();

        public T GetSettings<T>() => (T)GetType().GetProperties().First(p => p.PropertyType == typeof(T)).GetValue(this);
    }
}

namespace Autodesk.Civil.ApplicationServices
{
    public class CivilDocument
    {
        private readonly Database database;

        private CivilDocument(Database database) { this.database = database; }

        public static CivilDocument GetCivilDocument(Database db) => new CivilDocument(db);

        public SettingsRoot Settings
        {
            get
            {
                var settings = database.Objects.OfType<SettingsRoot>().FirstOrDefault();
                if (settings == null)
                    database.AddDBObject(settings = new SettingsRoot());
                return settings;
            }
        }

        public ObjectIdCollection GetStormWaterControlIds() => Ids<StormWaterControl>();

        public ObjectIdCollection GetChannelIds() => Ids<Channel>();

        private ObjectIdCollection Ids<T>() => new ObjectIdCollection(database.Objects.OfType<T>().Cast<DBObject>().Select(o => o.ObjectId));
    }

    public static class CivilApplication
    {
        /// <summary>
        /// ActiveDocument here wraps whatever the working database is and builds a new
        /// CivilDocument on every read, whereas Civil 3D gives the civil document of the active
        /// document of the session.
        /// </summary>
        public static CivilDocument ActiveDocument => CivilDocument.GetCivilDocument(HostApplicationServices.WorkingDatabase);
    }
}
