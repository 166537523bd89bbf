/*
 * Migrates serialized rainfall data to the next data version. The JSON text is parsed, IDF
 * rainfall intensities are converted from inches to millimeters when the active drawing uses feet,
 * the version is bumped through MigrationHelper, and the result is serialized without indentation.
 * RequireUpdate is true, so every result of this step reports that the data needs updating. The
 * source version is the previous migrator's target version, which keeps the steps chained in
 * order.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Linq;


namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class Migrator_2025_09_03_000_To_2026_01_26_000 : MigratorBase
{
    private const double InchesToMillimeters = 25.4;

    public static Version TargetVersion => DataVersion.V_2026_01_26_000;
    public override bool RequireUpdate => true;

    public Migrator_2025_09_03_000_To_2026_01_26_000()
        : base(Migrator_2025_06_13_000_To_2025_09_03_000.TargetVersion, TargetVersion)
    {
    }

    public override RainfallMigrationResult Migrate(string rainfallData)
    {
        JObject rainfallDataJson = JObject.Parse(rainfallData);
        ConvertIdfStormDetailsToMillimeters(rainfallDataJson);

        var rainfallDataResult = MigrationHelper.BumpVersion(rainfallDataJson, To);
        return new RainfallMigrationResult()
        {
            rainfallData = rainfallDataResult.ToString(Newtonsoft.Json.Formatting.None),
            requiresUpdate = this.RequireUpdate,
        };
    }

    private static void ConvertIdfStormDetailsToMillimeters(JObject rainfallData)
    {
        // The drawing units are read from the active document at migration time, so the result
        // depends on which document is active; for any units other than feet, intensities are left
        // as they are.
        if (CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits != DrawingUnitType.Feet)
        {
            return;
        }

        if (rainfallData["rainfalls"] is not JArray rainfalls)
        {
            return;
        }

        foreach (var rainfall in rainfalls.OfType<JObject>())
        {
            // Only IDF rainfall entries are changed, matched by exact, case-sensitive type id;
            // other rainfall types, and entries missing any expected object or array, are skipped
            // without error.
            if (!string.Equals(rainfall["$typeid"]?.ToString(), "autodesk.aec.water:rainfall.idf-1.0.0", StringComparison.Ordinal))
            {
                continue;
            }

            if (rainfall["$value"] is not JObject idfData)
            {
                continue;
            }

            if (idfData["stormDetails"] is not JArray stormDetails)
            {
                continue;
            }

            foreach (var stormDetail in stormDetails.OfType<JObject>())
            {
                if (stormDetail["durationIntensitys"] is not JArray durationIntensities)
                {
                    continue;
                }

                foreach (var durationIntensity in durationIntensities.OfType<JObject>())
                {
                    var intensityToken = durationIntensity["intensity"];
                    if (intensityToken is null)
                    {
                        continue;
                    }

                    // Numeric intensities are multiplied by 25.4, so 2.5 becomes 63.5; the value
                    // is replaced in place in the parsed tree, which is the tree that gets
                    // version-bumped next.
                    if (intensityToken.Type is JTokenType.Integer or JTokenType.Float)
                    {
                        var intensityInInches = intensityToken.Value<double>();
                        durationIntensity["intensity"] = intensityInInches * InchesToMillimeters;
                        continue;
                    }

                    // String intensities that parse with the invariant culture are written back as
                    // numbers, so "1.2" becomes 30.48; strings that fail to parse, and other token
                    // types, stay unchanged.
                    if (intensityToken.Type == JTokenType.String && 
                        double.TryParse(intensityToken.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var intensityInInchesFromString))
                    {
                        durationIntensity["intensity"] = intensityInInchesFromString * InchesToMillimeters;
                    }
                }
            }
        }
    }
}
