/*
 * Reads the data every storm water control shares from a Civil 3D drawing object into the analysis
 * model, and lists the objects attached to it. readFromDatabase copies the name and location. It
 * turns each inlet and outlet detail into InletDetail and OutletDetail objects with GUID links to
 * connected items, and maps each outlet's flow control to Weir, Orifice or FreeDischarge. It also
 * records levels and infiltration values, with lengths converted to metres. Pond and
 * UndergroundStorage call it before reading their own data from the same id. An inlet, outfall or
 * flow control outside the supported kinds aborts the read with InvalidDataException.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.Runtime;
using System.Collections.Generic;
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
  public abstract class StormWaterControl : BaseNode
  {
    /// <summary>
    /// Attribute id passed to DatabaseUtils.GetAttribute in GetConnectedElements to fetch the
    /// connected parts stored on the drawing entity.
    /// </summary>
    private const uint kAttrIdSWCConnectedParts = 420122888u;
    public StormWaterControl(ObjectId oidObject) : base(oidObject){}
    public double exceedanceLevel { get; set; }
    public double depthAboveBase { get; set; }
    public double baseLevel { get; set; }
    public double sideInfiltrationRate { get; set; }
    public double safetyFactorInfil { get; set; }

    public override void readFromDatabase()
    {
      // Opened read-only; the cast gives null for an object that is not a storm water control, and
      // that is reported as InvalidDataException.
      Autodesk.Civil.DatabaseServices.StormWaterControl c = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.StormWaterControl;

      if (c == null)
      {
        throw new System.IO.InvalidDataException();
      }

      PropertyNames.SetPropertyFromValue(this, PropertyNames.swcPropertyNames["name"], c.Name);

      Point3d p3d = c.Location;
      // X, Y and Z are each converted to metres separately into the model's Point3D.
      coordinate = new Point3D { x = UnitConversion.ConvertValueToMetres(p3d.X), y = UnitConversion.ConvertValueToMetres(p3d.Y), z = UnitConversion.ConvertValueToMetres(p3d.Z) };

      // The lists are created only when absent, so entries already held are kept and the inlets
      // and outlets read below are appended to them.
      if (inletDetails == null)
      {
        inletDetails = new List<InletDetail>();
      }

      if (outletDetails == null)
      {
        outletDetails = new List<OutletDetail>();
      }


      var cIn = c.GetInletDetails();
      foreach (var item2 in cIn)
      {
        
        // Only unrestricted inlets are modelled: any other capacity type throws, which is why
        // every inlet gets NoRestriction capacity details below.
        if (item2.InletCapacityType != InletDetailCapacityType.NoRestriction)
        {
          throw new System.IO.InvalidDataException();
        }
        // Built with ObjectId.Null because the inlet is not read as its own drawing object; all
        // its fields come from the inlet detail record.
        var inletDetail = new InletDetail(ObjectId.Null);

        PropertyNames.SetPropertyFromProperty(inletDetail, PropertyNames.inletPropertyNames["name"], item2);
        inletDetail.attachmentPoint = new Point3D { x = UnitConversion.ConvertValueToMetres(item2.AttachmentPoint.X), y = UnitConversion.ConvertValueToMetres(item2.AttachmentPoint.Y), z = UnitConversion.ConvertValueToMetres(item2.AttachmentPoint.Z) };
        foreach (var connectedId in item2.ConnectedObjectIds)
        {
          // One GUID per connected object, in the order the inlet lists them.
          inletDetail.connectedItemsGUID.Add(DrainageSystemReader.getGuidFromObject(connectedId));
        }

        inletDetail.inletDestination = item2.InletDestination.ToString();

        inletDetail.capacityDetails = new NoRestriction();
        inletDetails.Add(inletDetail);
      }


      var cOut = c.GetOutletDetails();

      foreach (var item2 in cOut)
      {
        
        var outletDetail = new OutletDetail(ObjectId.Null);
        PropertyNames.SetPropertyFromProperty(outletDetail, PropertyNames.outletPropertyNames["name"], item2);
        outletDetail.attachmentPoint = new Point3D { x = UnitConversion.ConvertValueToMetres(item2.AttachmentPoint.X), y = UnitConversion.ConvertValueToMetres(item2.AttachmentPoint.Y), z = UnitConversion.ConvertValueToMetres(item2.AttachmentPoint.Z) };
        // An outlet links to a single item: the ObjectId read from the property named by the
        // connectedItemGUID entry is translated to its GUID.
        PropertyNames.SetPropertyFromValue(outletDetail, PropertyNames.outletPropertyNames["connectedItemGUID"],
          DrainageSystemReader.getGuidFromObject((ObjectId)PropertyNames.GetPropValue(item2, PropertyNames.outletPropertyNames["connectedItemGUID"].c3dPropertyName)));

        // Weir and Orifice controls are read through their concrete classes, and a mismatch
        // between the reported type and the object throws; every other flow-control type becomes
        // FreeDischarge without reading any values.
        if (item2.FlowControlType == OutletDetailFlowControlType.Weir)
        {
          OutletDetailFlowControlWeir weirControl = item2.FlowControl as OutletDetailFlowControlWeir;
          if (weirControl == null) 
          {
            throw new System.IO.InvalidDataException();
          }
          Weir weir = new Weir();
          // Width and coefficient come from the outlet mapping table and invert level from the
          // weir table; width and invert are converted to metres, while the coefficient is copied
          // as is.
          PropertyNames.SetPropertyFromValue(weir, PropertyNames.outletPropertyNames["width"], UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(weirControl, PropertyNames.outletPropertyNames["width"].c3dPropertyName)));
          PropertyNames.SetPropertyFromProperty(weir, PropertyNames.outletPropertyNames["coefficientOfDischarge"], weirControl);
          PropertyNames.SetPropertyFromValue(weir, PropertyNames.weirPropertyNames["invertLevel"], UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(weirControl, PropertyNames.weirPropertyNames["invertLevel"].c3dPropertyName)));
          outletDetail.flowControl = weir;
        }
        else if (item2.FlowControlType == OutletDetailFlowControlType.Orifice)
        {
          OutletDetailFlowControlOrifice orificeControl = item2.FlowControl as OutletDetailFlowControlOrifice;
          if (orificeControl == null)
          {
            throw new System.IO.InvalidDataException();
          }
          Orifice orifice = new Orifice();
          // Same pattern as the weir, with diameter in place of width and the orifice table used
          // for the invert level.
          PropertyNames.SetPropertyFromValue(orifice, PropertyNames.outletPropertyNames["diameter"], UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(orificeControl, PropertyNames.outletPropertyNames["diameter"].c3dPropertyName)));
          PropertyNames.SetPropertyFromProperty(orifice, PropertyNames.outletPropertyNames["coefficientOfDischarge"], orificeControl);
          PropertyNames.SetPropertyFromValue(orifice, PropertyNames.orificePropertyNames["invertLevel"], UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(orificeControl, PropertyNames.orificePropertyNames["invertLevel"].c3dPropertyName)));
          outletDetail.flowControl = orifice;
        }
        else
        {
          outletDetail.flowControl = new FreeDischarge();
        }
        outletDetails.Add(outletDetail);
      }


      var cOf = c.GetOutfallDetail();
      // With no outfall detail, outfallDetail keeps whatever value it had; only a free-discharge
      // outfall is accepted, and it carries no further data.
      if (cOf != null)
      {
        if (cOf.OutfallType != OutfallDetailOutfallType.FreeDischarge)
        {
          throw new System.IO.InvalidDataException();
        }
        outfallDetail = new OutfallDetail();
      }

      PropertyNames.SetPropertyFromValue(this, PropertyNames.swcPropertyNames["exceedanceLevel"],
          UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(c, PropertyNames.swcPropertyNames["exceedanceLevel"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.swcPropertyNames["baseLevel"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(c, PropertyNames.swcPropertyNames["baseLevel"].c3dPropertyName)));

      PropertyNames.SetPropertyFromValue(this, PropertyNames.swcPropertyNames["depthAboveBase"],
        UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(c, PropertyNames.swcPropertyNames["depthAboveBase"].c3dPropertyName)));

      // The infiltration rate uses the per-hour conversion rather than the length one.
      PropertyNames.SetPropertyFromValue(this, PropertyNames.swcPropertyNames["sideInfiltrationRate"],
        UnitConversion.ConvertValueToMetersPerHour((double)PropertyNames.GetPropValue(c, PropertyNames.swcPropertyNames["sideInfiltrationRate"].c3dPropertyName)));
      // The safety factor is copied straight from the drawing object with no unit conversion.
      PropertyNames.SetPropertyFromProperty(this, PropertyNames.swcPropertyNames["safetyFactorInfil"], c);
    }
    public override ObjectIdCollection GetConnectedElements()
    {
      ObjectIdCollection connectedElements = new ObjectIdCollection();
      // If the cast fails, an empty collection is returned instead of an exception, unlike
      // readFromDatabase.
      var element = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
      if (element == null)
      {
        return connectedElements;
      }

      // Each attribute returned for the connected-parts id holds one ObjectId as its value, and
      // these are added in enumeration order.
      foreach (CivilAttribute attr in (System.Collections.IEnumerable)DatabaseUtils.GetAttribute(element, StormWaterControl.kAttrIdSWCConnectedParts)!)
      {
        connectedElements.Add((ObjectId)attr.Value!);
      }
      return connectedElements;
    }
  }
}
