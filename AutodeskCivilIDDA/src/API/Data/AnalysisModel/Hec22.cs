using Autodesk.AutoCAD.DatabaseServices;
using System;
using CivilPropertyNames = Autodesk.Civil.IDDA.Data.Utils.PropertyNames;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
	/// <summary>
	/// Class containing the HEC-22 data for a Structure in a drainage network.
	/// </summary>
	public class Hec22 : InletDetail
	{
		public string inletType { get; set; } = "Grate";
		[JsonIgnore]
		private readonly string[] inletTypeEnum = new string[4]
		{
			"Grate",
			"Curb",
			"Combination",
			"Slotted"
		};
		public string location { get; set; } = "OnGrade";
		[JsonIgnore]
		private readonly string[] locationEnum = new string[3]
{
			"OnGrade",
			"InSag",
			""
};
		[JsonIgnore]
		private readonly string[] grateTypeEnum = new string[7]
		{
			"P50",
			"P50x100",
			"P30",
			"CurvedVane",
			"TiltBar4560",
			"TiltBar3085",
			"Reticuline"
		};
		[JsonIgnore]
		private readonly string[] throatAngleEnum = new string[3]
		{
			"Horizontal",
			"Vertical",
			"Inclined"
		};

		/// <summary>
		/// Longitudinal slope of the pavement grade (xx.xx%).
		/// </summary>
		public double longSlope { get; set; }

		/// <summary>
		/// The cross slope of the road (xx.xx%).
		/// </summary>
		public double roadCrossSlope { get; set; }

		/// <summary>
		/// Cross slope of the gutter, does not include the road cross slope (xx.xx%).
		/// </summary>
		public double gutterCrossSlope { get; set; }

		/// <summary>
		/// Width of the gutter (m).
		/// </summary>
		public double gutterWidth { get; set; }

		/// <summary>
		/// Manning's "n" for the gutter flow.
		/// </summary>
		public double manningsn { get; set; }

		/// <summary>
		/// Grate length (m), only for grated and combination inlets.
		/// </summary>
		public double? grateLength { get; set; }

		/// <summary>
		/// Grate width (m), only for grated and combination inlets.
		/// </summary>
		public double? grateWidth { get; set; }

		/// <summary>
		/// The length of the curb (m), only for curb and combination inlets.
		/// </summary>
		public double? curbLength { get; set; }

		/// <summary>
		/// The height of the curb opening (m), only for curb and combination inlets.
		/// </summary>
		public double? curbHeight { get; set; }

		/// <summary>
		/// Structure depression depth (mm).
		/// </summary>
		public double depression { get; set; }

		/// <summary>
		/// Clogging factor (%).
		/// </summary>
		public double clogging { get; set; }

		/// <summary>
		/// The grate type, only for grated and combination inlets.
		/// </summary>
		public string grateType { get; set; }

		/// <summary>
		/// The throat angle of the curb opening, only for curb and combination inlets.
		/// </summary>
		public string throatAngle { get; set; }

		/// <summary>
		/// The GUID of the network object that takes bypass flow from this structure.
		/// </summary>
		public string bypassConnectedItemGUID { get; set; }

		/// <summary>
		/// Returns a value large enough to represent a road that can be assumed as flat (0%).
		/// </summary>
		public static double getMaxPayloadSlope()
		{
			return 10000;
		}

		public Hec22(ObjectId oidObject) : base(oidObject)
		{
			this.guid = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Converts a slope percentage, sloped down from left to right or from inside to outside, to a value the DLL will accept
		/// and use for its calculations.
		/// </summary>
		/// <param name="slope">The % slope.</param>
		/// <returns>The value that the DLL expects for this parameter.</returns>
		private double toPayloadSlope(double slope)
		{
			//Prevent divide by zero.
			if (Math.Abs(slope) < 1 / getMaxPayloadSlope())
				return getMaxPayloadSlope();

			return 1 / slope;
		}

		public override void readFromDatabase()
		{
			Autodesk.Civil.DatabaseServices.Structure curStructure = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Structure;
			if (curStructure == null)
				return;

			bool isCurb = curStructure.StructureType == PipeNetworkStructureType.CurbInlet || curStructure.StructureType == PipeNetworkStructureType.CurbInletOnGrade;
			bool isGrate = curStructure.StructureType == PipeNetworkStructureType.GratedInlet || curStructure.StructureType == PipeNetworkStructureType.CurbInletOnGrade;
			if (isCurb || isGrate)
			{
				//Common values for all structures.
				CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["depression"], UnitConversion.ConvertValueToMm((double)
CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["depression"].c3dPropertyName)));
				CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["clogging"], (double)CivilPropertyNames.GetPropValue(curStructure,
					CivilPropertyNames.hec22PropertyNames["clogging"].c3dPropertyName) * 100);
				CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["roadCrossSlope"], toPayloadSlope((double)
CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["roadCrossSlope"].c3dPropertyName)));
				CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["gutterCrossSlope"], toPayloadSlope(
					(double)CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["gutterCrossSlope"].c3dPropertyName)));
				CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["gutterWidth"], UnitConversion.ConvertValueToMetres((double)
					CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["gutterWidth"].c3dPropertyName)));
				CivilPropertyNames.SetPropertyFromProperty(this, CivilPropertyNames.hec22PropertyNames["manningsn"], curStructure);

				switch (curStructure.StructureType)
				{
					case PipeNetworkStructureType.CurbInlet:
						this.inletType = inletTypeEnum[1];
						break;
					case PipeNetworkStructureType.GratedInlet:
						this.inletType = inletTypeEnum[0];
						break;
					case PipeNetworkStructureType.CurbInletOnGrade:
						this.inletType = inletTypeEnum[2];
						break;
					default:
						throw new NotSupportedException();
				}

				this.location = locationEnum[(int)curStructure.InletLocation];
				//C3D limitation, can't be in a sag without giving Q_Total, which we can't when dealing with Hec22 structures.
				//Force this to a flat road if they chose in sag.
				if (curStructure.InletLocation == InletLocationType.OnGrade)
					CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["longSlope"], toPayloadSlope(
						(double)CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["longSlope"].c3dPropertyName)));
				else
					CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["longSlope"], getMaxPayloadSlope());

				if (isGrate)
				{
					this.grateType = grateTypeEnum[(int)curStructure.InletGrateType];
					CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["grateLength"], UnitConversion.ConvertValueToMetres((double)
						CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["grateLength"].c3dPropertyName)));
					CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["grateWidth"], UnitConversion.ConvertValueToMetres((double)
						CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["grateWidth"].c3dPropertyName)));
				}

				if (isCurb)
				{
					this.throatAngle = throatAngleEnum[(int)curStructure.InletThroatAngle];
					CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["curbLength"], UnitConversion.ConvertValueToMetres((double)
						CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["curbLength"].c3dPropertyName)));
					CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.hec22PropertyNames["curbHeight"], UnitConversion.ConvertValueToMetres((double)
						CivilPropertyNames.GetPropValue(curStructure, CivilPropertyNames.hec22PropertyNames["curbHeight"].c3dPropertyName)));
				}
			}
		}
	}
}
