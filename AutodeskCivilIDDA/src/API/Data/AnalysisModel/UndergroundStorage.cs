/*
 * Builds the analysis-model view of a Civil 3D underground storage object by the same steps as
 * Pond. StormWaterControl.readFromDatabase fills the shared fields first. The id is then reopened
 * as UndergroundStorage to read stage-storage rows, dimensions, infiltration, velocity settings,
 * porosity, initial depth and perimeter type. Field names are looked up in ugsPropertyNames
 * instead of pondPropertyNames, and the same UnitConversion calls turn drawing values into metric
 * units.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.Runtime;
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
  public class UndergroundStorage : StormWaterControl
  {
    public override string? type { get; set; } = "UndergroundStorage";
    public VelocityCalculation velocityCalculation { get; set; } = new VelocityCalculation();
    public string perimeterType { get; set; } = "Circular";

    public List<DepthAreaVolumeRecord> depthAreaVolumes { get; set; } = new List<DepthAreaVolumeRecord>();
    public UndergroundStorage(ObjectId oidObject) : base(oidObject) { }
    public double length { get; set; }
    public double freeboard { get; set; }
    public double baseInfiltrationRate { get; set; }
    public double porosity { get; set; }
    public double initialDepth { get; set; }
    public override void readFromDatabase()
    {
      // Must precede the cast below: the base call throws if the id is not a storm water control,
      // and the cast then rejects other kinds of control.
      base.readFromDatabase();

      Autodesk.Civil.DatabaseServices.UndergroundStorage uss = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.UndergroundStorage;
      if (uss == null)
      {
        throw new System.IO.InvalidDataException();
      }

      // Rows are appended in GetStageStorage order, with depth, area and volume converted to
      // metres, square metres and cubic metres.
      var items = uss.GetStageStorage();
      foreach (var item in items)
      {
        var record = new DepthAreaVolumeRecord();
        PropertyNames.SetPropertyFromValue(record, PropertyNames.ugsPropertyNames["depth"],UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(item, PropertyNames.ugsPropertyNames["depth"].c3dPropertyName)));
        PropertyNames.SetPropertyFromValue(record, PropertyNames.ugsPropertyNames["area"], UnitConversion.ConvertValueToSqm((double)PropertyNames.GetPropValue(item, PropertyNames.ugsPropertyNames["area"].c3dPropertyName)));
        PropertyNames.SetPropertyFromValue(record, PropertyNames.ugsPropertyNames["volume"], UnitConversion.ConvertValueToM3((double)PropertyNames.GetPropValue(item, PropertyNames.ugsPropertyNames["volume"].c3dPropertyName)));
        depthAreaVolumes.Add(record);
      }

      // Length, freeboard and initial depth are converted to metres; the base infiltration rate
      // uses the per-hour conversion.
      PropertyNames.SetPropertyFromValue(this, PropertyNames.ugsPropertyNames["length"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(uss, PropertyNames.ugsPropertyNames["length"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.ugsPropertyNames["freeboard"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(uss, PropertyNames.ugsPropertyNames["freeboard"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.ugsPropertyNames["baseInfiltrationRate"],
        UnitConversion.ConvertValueToMetersPerHour((double)PropertyNames.GetPropValue(uss, PropertyNames.ugsPropertyNames["baseInfiltrationRate"].c3dPropertyName)));

      // Replaced before roughness is copied so nothing from the default instance is kept; type is
      // the enum name of VelocityType.
      velocityCalculation = new VelocityCalculation();
      PropertyNames.SetPropertyFromProperty(velocityCalculation, PropertyNames.ugsPropertyNames["roughness"], uss);
      velocityCalculation.type = uss.VelocityType.ToString();

      // Uses the same ConvertPercentages step as Pond's porosity, so the stored value follows the
      // fractional convention noted there.
      PropertyNames.SetPropertyFromValue(this, PropertyNames.ugsPropertyNames["porosity"],
        UnitConversion.ConvertPercentages((double)PropertyNames.GetPropValue(uss, PropertyNames.ugsPropertyNames["porosity"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.ugsPropertyNames["initialDepth"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(uss, PropertyNames.ugsPropertyNames["initialDepth"].c3dPropertyName)));
      // Overwrites the Circular default with the drawing's own perimeter type name.
      perimeterType = uss.PerimeterType.ToString();
    }
  }
}
