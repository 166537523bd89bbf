/*
 * Holds fixed lookup tables, one for each element kind, that pair a key with a servicePropertyName
 * and a c3dPropertyName. Callers take an entry from a table and pass it to
 * SetPropertyFromProperty, which uses reflection to read the c3dPropertyName property from a
 * source object and write it to the servicePropertyName property on a target. SetPropertyFromValue
 * does the same when the caller already has the value. The tables are built once, when the type is
 * first initialized, and are immutable from then on.
 */
using Newtonsoft.Json;
using System.Collections.Immutable;
using System.Reflection;

namespace Autodesk.Civil.IDDA.Data.Utils
{

  [JsonObject(MemberSerialization.OptIn)]
  public class PropertyNames
  {
    /// <summary>
    /// Several keys share one source name: innerDiameter, innerWidth and topWidth all read
    /// InnerDiameterOrWidth, so they differ only in the service property they write. Keys and
    /// service names can also differ: startInvertElevation writes usil and endInvertElevation
    /// writes dsil.
    /// </summary>
    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> connectionPropertyNames =
      CreateDictionary(
        ("name", "name", "Name"),
        ("startStructure", "startStructure", "StartStructureId"),
        ("endStructure", "endStructure", "EndStructureId"),
        ("entryLoss", "entryLoss", "EntryLoss"),
        ("exitLoss", "exitLoss", "ExitLoss"),
        ("averageLoss", "averageLoss", "AverageLoss"),
        ("startInvertElevation", "usil", "startInvertElevation"),
        ("endInvertElevation", "dsil", "endInvertElevation"),
        ("innerDiameter", "diameter", "InnerDiameterOrWidth"),
        ("innerWidth", "width", "InnerDiameterOrWidth"),
        ("innerHeight", "height", "InnerHeight"),
        ("sideSlope", "sideSlope", "SideSlope"),
        ("length", "length", "Length2DCenterToCenter"),
        ("manningCoefficient", "coefficient", "ManningCoefficient"),
        ("height", "height", "Height"),
        ("closed", "closed", "Closed"),
        ("points", "points", "Points"),
        ("topWidth", "topWidth", "InnerDiameterOrWidth")
      );

    /// <summary>
    /// coverLevel reads RimElevation and invertLevel reads SumpElevation. The key innerWidth reads
    /// InnerLength, not a width property.
    /// </summary>
    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> structurePropertyNames =
      CreateDictionary(
        ("name", "name", "Name"),
        ("sumpDepth", "sumpDepth", "SumpDepth"),
        ("coverLevel", "coverLevel", "RimElevation"),
        ("invertLevel", "invertLevel", "SumpElevation"),
        ("innerDiameterLength", "innerDiameterLength", "InnerDiameterOrWidth"),
        ("innerWidth", "innerWidth", "InnerLength"),
        ("chamberDepth", "chamberDepth", "RimToSumpHeight")
      );

    /// <summary>
    /// Every service name here equals its key, and every source name carries the Inlet prefix.
    /// </summary>
    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> hec22PropertyNames =
      CreateDictionary(
        ("depression", "depression", "InletLocalDepression"),
        ("clogging", "clogging", "InletClogging"),
        ("roadCrossSlope", "roadCrossSlope", "InletRoadCrossSlope"),
        ("gutterCrossSlope", "gutterCrossSlope", "InletGutterCrossSlope"),
        ("gutterWidth", "gutterWidth", "InletGutterWidth"),
        ("manningsn", "manningsn", "InletGutterManningsCoefficient"),

        ("longSlope", "longSlope", "InletLongitudinalSlope"),
        ("grateLength", "grateLength", "InletGrateLength"),
        ("grateWidth", "grateWidth", "InletGrateWidth"),
        ("curbLength", "curbLength", "InletCurbOpeningLength"),
        ("curbHeight", "curbHeight", "InletCurbOpeningHeight")
      );

    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> inletPropertyNames =
      CreateDictionary(
        ("name", "name", "Name")
      );

    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> outletPropertyNames =
      CreateDictionary(
        ("name", "name", "Name"),
        ("connectedItemGUID", "connectedItemGUID", "ConnectedObjectId"),
        ("width", "width", "Width"),
        ("coefficientOfDischarge", "coefficientOfDischarge", "CoefficientOfDischarge"),
        ("diameter", "diameter", "Diameter")
      );

    /// <summary>
    /// The weir and orifice tables use the same key, invertLevel, but read different source
    /// properties: CrestElevation here and InvertElevation in the orifice table.
    /// </summary>
    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> weirPropertyNames =
      CreateDictionary(
        ("invertLevel", "invertLevel", "CrestElevation")
      );

    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> orificePropertyNames =
      CreateDictionary(
        ("invertLevel", "invertLevel", "InvertElevation")
      );

    /// <summary>
    /// Two pairs of keys each read one source property: toc and timeOfConcentration both read
    /// TimeOfConcentration, and cv and runoffCoefficient both read RunoffCoefficient.
    /// </summary>
    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> inflowPropertyNames =
      CreateDictionary(
        ("name", "name", "Name"),
        ("area", "area", "Area2d"),
        ("destinationGUID", "destinationGUID", "ReferenceDischargeObjectId"),
        ("toc", "toc", "TimeOfConcentration"),
        ("shapeFactor", "shapeFactor", "ShapeFactor"),
        ("initAbstractionDepth", "initAbstractionDepth", "InitialAbstractionDepth"),
        ("initAbstractionFraction", "initAbstractionFraction", "InitialAbstractionFraction"),
        ("pCurveNumber", "pCurveNumber", "CompositeCurveNumber"),
        ("cv", "cv", "RunoffCoefficient"),
        ("timeOfConcentration", "timeOfConcentration", "TimeOfConcentration"),
        ("pimp", "pimp", "ImperviousArea"),
        ("averageSlope", "averageSlope", "AverageSlope"),
        ("equivalentWidth", "equivalentWidth", "EquivalentWidth"),
        ("internalRouting", "internalRouting", "InternalRouting"),
        ("routingPercentage", "routingPercentage", "RoutingPercentage"),
        ("imperviousManningsRoughness", "imperviousManningsRoughness", "ImperviousManningsN"),
        ("imperviousDepressionDepth", "imperviousDepressionDepth", "ImperviousDeppressionStorageDepth"),
        ("imperviousNoDepression", "imperviousNoDepression", "ImperviousNoDepression"),
        ("perviousManningsRoughness", "perviousManningsRoughness", "PerviousManningsN"),
        ("perviousDepressionDepth", "perviousDepressionDepth", "PerviousDeppressionStorageDepth"),
        ("maxInfiltrationRate", "maxInfiltrationRate", "MaxInfiltrationRate"),
        ("minInfiltrationRate", "minInfiltrationRate", "MinInfiltrationRate"),
        ("maxInfiltrationVolume", "maxInfiltrationVolume", "MaxInfiltrationVolume"),
        ("hortonDryingTime", "hortonDryingTime", "HortonDryingTime"),
        ("decayConstant", "decayConstant", "DecayConstant"),
        ("conductivity", "conductivity", "Conductivity"),
        ("suctionHead", "suctionHead", "SuctionHead"),
        ("initDeficit", "initDeficit", "InitialDeficit"),
        ("scsDryingTime", "scsDryingTime", "CurveNumberDryingTime"),
        ("runoffCoefficient", "runoffCoefficient", "RunoffCoefficient"),
        ("recessionLimbMultiplier", "recessionLimbMultiplier", "RecessionMultiplier"),
        ("coefficientFactor", "coefficientFactor", "CoefficientFactor"),
        ("durationOfPeak", "durationOfPeak", "DurationOfPeak")
      );

    /// <summary>
    /// exceedanceLevel reads TopElevation, baseLevel reads BottomElevation and depthAboveBase reads
    /// Depth.
    /// </summary>
    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> swcPropertyNames =
      CreateDictionary(
        ("name", "name", "Name"),
        ("coordinate", "coordinate", "Location"),
        ("sideInfiltrationRate", "sideInfiltrationRate", "SideInfiltrationRate"),
        ("safetyFactorInfil", "safetyFactorInfil", "SafetyFactor"),
        ("exceedanceLevel", "exceedanceLevel", "TopElevation"),
        ("baseLevel", "baseLevel", "BottomElevation"),
        ("depthAboveBase", "depthAboveBase", "Depth")
      );

    /// <summary>
    /// The pond and ugs tables hold the same nine entries, so an edit to one does not carry over to
    /// the other.
    /// </summary>
    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> pondPropertyNames =
      CreateDictionary(
        ("depth", "depth", "Depth"),
        ("area", "area", "Area"),
        ("volume", "volume", "Volume"),
        ("length", "length", "TravelTimeLength"),
        ("freeboard", "freeboard", "Freeboard"),
        ("baseInfiltrationRate", "baseInfiltrationRate", "BottomInfiltrationRate"),
        ("roughness", "roughness", "VelocityRoughness"),
        ("porosity", "porosity", "Porosity"),
        ("initialDepth", "initialDepth", "InitialDepth")
      );

    [JsonProperty]
    public static readonly ImmutableDictionary<string, PropertyNameStrings> ugsPropertyNames =
      CreateDictionary(
        ("depth", "depth", "Depth"),
        ("area", "area", "Area"),
        ("volume", "volume", "Volume"),
        ("length", "length", "TravelTimeLength"),
        ("freeboard", "freeboard", "Freeboard"),
        ("baseInfiltrationRate", "baseInfiltrationRate", "BottomInfiltrationRate"),
        ("roughness", "roughness", "VelocityRoughness"),
        ("porosity", "porosity", "Porosity"),
        ("initialDepth", "initialDepth", "InitialDepth")
      );

    /// <summary>
    /// Turns each (key, servicePropertyName, c3dPropertyName) tuple into an entry keyed by its
    /// first item. ToImmutableDictionary throws ArgumentException on a repeated key. Because the
    /// tables are static field initializers, such a repeat would fail type initialization and
    /// surface as a TypeInitializationException on first use of PropertyNames.
    /// </summary>
    private static ImmutableDictionary<string, PropertyNameStrings> CreateDictionary(params (string key, string servicePropertyName, string c3dPropertyName)[] items)
    {
      return items.ToImmutableDictionary(
        item => item.key,
        item => new PropertyNameStrings()
        {
          servicePropertyName = item.servicePropertyName,
          c3dPropertyName = item.c3dPropertyName
        });
    }

    /// <summary>
    /// Finds a public property by exact name on the runtime type of src and returns its value. A
    /// missing property and a null value both come back as an empty string, so callers cannot tell
    /// the two apart. src must be non-null, because GetType is called on it.
    /// </summary>
    public static object GetPropValue(object src, string propName)
    {
      var prop = src.GetType().GetProperty(propName)?.GetValue(src, null);

      if (prop != null)
      {
        return prop;
      }
      else
      {
        return "";
      }
    }

    /// <summary>
    /// Returns null when the runtime type has no public property with that name.
    /// </summary>
    private static PropertyInfo GetProp (object src, string propName)
    {
      return src.GetType().GetProperty(propName);
    }

    /// <summary>
    /// Copies one value across: it reads propertyMap.c3dPropertyName from objectToGet and writes it
    /// to propertyMap.servicePropertyName on objectToSet. Example: with the inflow entry area,
    /// objectToGet.Area2d is written to objectToSet.area. If objectToGet has no Area2d, the empty
    /// string is written instead, and SetValue throws ArgumentException when the target property
    /// cannot hold a string.
    /// </summary>
    public static void SetPropertyFromProperty(object objectToSet, PropertyNameStrings propertyMap, object objectToGet)
    {
      PropertyInfo property = GetProp(objectToSet, propertyMap.servicePropertyName);
      // No type conversion takes place, so the value read must be assignable to the target
      // property's type. If the service property does not exist, property is null and this call
      // throws.
      property.SetValue(objectToSet, PropertyNames.GetPropValue(objectToGet, propertyMap.c3dPropertyName));
    }

    /// <summary>
    /// Uses only servicePropertyName from the map. The caller-supplied value is written as is and
    /// must match the target property's type.
    /// </summary>
    public static void SetPropertyFromValue(object objectToSet, PropertyNameStrings propertyMap, object value)
    {
      PropertyInfo property = GetProp(objectToSet, propertyMap.servicePropertyName);
      property.SetValue(objectToSet, value);
    }

    /// <summary>
    /// Both names are required members, so every instance must set them in its initializer, as
    /// CreateDictionary does.
    /// </summary>
    public class PropertyNameStrings
    {
      public required string servicePropertyName { get; set; }
      public required string c3dPropertyName { get; set; }
    }
  }
}
