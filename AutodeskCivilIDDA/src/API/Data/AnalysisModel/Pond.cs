/*
 * Builds the analysis-model view of a Civil 3D pond. readFromDatabase first lets StormWaterControl
 * fill the shared fields: name, location, inlets, outlets, outfall and levels. It then reopens the
 * same object id as a civil Pond and adds the pond-only data. Stage-storage rows become
 * DepthAreaVolumeRecord entries, and scalar values are copied through the PropertyNames mapping
 * table, each passed through a UnitConversion call into metric units.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.Runtime;
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
  public class Pond : StormWaterControl
  {
    /// <summary>
    /// Fixed tag naming this node kind; readFromDatabase does not change it.
    /// </summary>
    public override string? type {  get; set; } = "Pond";
    public VelocityCalculation velocityCalculation { get; set; } = new VelocityCalculation();
    /// <summary>
    /// Default only until readFromDatabase replaces it with the name of the drawing pond's
    /// PerimeterType value.
    /// </summary>
    public string perimeterType { get; set; } = "Circular";
    public List<DepthAreaVolumeRecord> depthAreaVolumes { get; set; } = new List<DepthAreaVolumeRecord>();

    public Pond(ObjectId oidObject) : base(oidObject) { }
    public double length { get; set; }
    public double freeboard { get; set; }
    public double baseInfiltrationRate { get; set; }
    // we use a fractional out of 100 rather than 100%, therefore a value of 50% is actually a value of 0.5
    public double porosity { get; set; }
    public double initialDepth { get; set; }
    public override void readFromDatabase()
    {
      // Must run first: it fills the shared storm-water fields and throws InvalidDataException
      // itself if the id is not a storm water control at all.
      base.readFromDatabase();
      Autodesk.Civil.DatabaseServices.Pond pond = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Pond;
      // The base call accepts any storm water control, so this cast is what rejects one that is
      // not specifically a Pond.
      if (pond == null)
      {
        throw new System.IO.InvalidDataException();
      }

      // Each stage-storage row's depth, area and volume are read by the names in
      // pondPropertyNames, converted to metres, square metres and cubic metres, and appended in
      // the order GetStageStorage returns the rows.
      var items = pond.GetStageStorage();
      foreach (var item in items)
      {
        var record = new DepthAreaVolumeRecord();
        PropertyNames.SetPropertyFromValue(record, PropertyNames.pondPropertyNames["depth"],UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(item, PropertyNames.pondPropertyNames["depth"].c3dPropertyName)));
        PropertyNames.SetPropertyFromValue(record, PropertyNames.pondPropertyNames["area"], UnitConversion.ConvertValueToSqm((double)PropertyNames.GetPropValue(item, PropertyNames.pondPropertyNames["area"].c3dPropertyName)));
        PropertyNames.SetPropertyFromValue(record, PropertyNames.pondPropertyNames["volume"], UnitConversion.ConvertValueToM3((double)PropertyNames.GetPropValue(item, PropertyNames.pondPropertyNames["volume"].c3dPropertyName)));
        depthAreaVolumes.Add(record);
      }
      // Length, freeboard and initial depth go through the metre conversion, while the base
      // infiltration rate uses the per-hour conversion.
      PropertyNames.SetPropertyFromValue(this, PropertyNames.pondPropertyNames["length"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(pond, PropertyNames.pondPropertyNames["length"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.pondPropertyNames["freeboard"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(pond, PropertyNames.pondPropertyNames["freeboard"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.pondPropertyNames["baseInfiltrationRate"],
        UnitConversion.ConvertValueToMetersPerHour((double)PropertyNames.GetPropValue(pond, PropertyNames.pondPropertyNames["baseInfiltrationRate"].c3dPropertyName)));

      // A fresh VelocityCalculation is created before roughness is copied, so nothing from the
      // default instance carries over; type holds the name of the pond's VelocityType enum value.
      velocityCalculation = new VelocityCalculation();
      PropertyNames.SetPropertyFromProperty(velocityCalculation, PropertyNames.pondPropertyNames["roughness"], pond);
      velocityCalculation.type = pond.VelocityType.ToString();

      PropertyNames.SetPropertyFromValue(this, PropertyNames.pondPropertyNames["porosity"],UnitConversion.ConvertPercentages((double)PropertyNames.GetPropValue(pond, PropertyNames.pondPropertyNames["porosity"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.pondPropertyNames["initialDepth"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(pond, PropertyNames.pondPropertyNames["initialDepth"].c3dPropertyName)));
      // Overwrites the Circular default with the drawing's own perimeter type name.
      perimeterType = pond.PerimeterType.ToString();


    }
    

  }
}
