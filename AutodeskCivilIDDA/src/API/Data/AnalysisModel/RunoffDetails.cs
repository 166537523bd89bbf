using Autodesk.Civil.IDDA.Data.Utils;
using System;
using System.IO;
using Autodesk.Civil.DatabaseServices;
using CivilPropertyNames = Autodesk.Civil.IDDA.Data.Utils.PropertyNames;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
	/// <summary>
	/// Base class containing the data that represents runoff details (determines how the catchment flow is calculated) for analysis.
	/// </summary>
	public class RunoffDetails
	{
		/// <summary>
		/// The PIMP value of this catchment (%).
		/// </summary>
		public double pimp { get; set; } = 100;

		/// <summary>
		/// The creep, in seconds, that's subtracted from the TOC, when determining the time of concentration.
		/// </summary>
		public double urbanCreep { get; set; }
	}

	/// <summary>
	/// Class containing the data that represents time of concentration (TOC) runoff details for analysis.
	/// </summary>
	public class TOCRunoffDetails : RunoffDetails
	{
		/// <summary>
		/// The time of concentration of this catchment (seconds).
		/// </summary>
		public double timeOfConcentration { get; set; }

		/// <summary>
		/// The C v value for this catchment.
		/// </summary>
		public double cv { get; set; }

		/// <summary>
		/// The type of "RunoffDetails" in this object, takes the form "TOC".
		/// </summary>
		public string type { get; set; } = "TOC";
	}

	/// <summary>
	/// Class containing the data that represents SCS runoff details for analysis.
	/// </summary>
	public class SCSRunoffDetails : RunoffDetails
	{
		/// <summary>
		/// The time of concentration of this catchment (seconds).
		/// </summary>
		public double toc { get; set; }

		/// <summary>
		/// The shape factor of this catchment.
		/// </summary>
		public int shapeFactor { get; set; }

		/// <summary>
		/// The initial abstraction depth value of this catchment (mm).
		/// </summary>
		public double initAbstractionDepth { get; set; }

		/// <summary>
		/// The initial abstraction fraction value of this catchment (%).
		/// </summary>
		public double initAbstractionFraction { get; set; }

		/// <summary>
		/// The shape type of this catchment (defaults to "Curvilinear").
		/// </summary>
		public string shapeType { get; set; } = "Curvilinear";

		/// <summary>
		/// The initial abstraction type, ("Depth" OR "Fraction").
		/// </summary>
		public string initAbstractionType { get; set; } = "Depth";

		/// <summary>
		/// The percentage of curve number of this catchment.
		/// </summary>
		public double pCurveNumber { get; set; }

		/// <summary>
		/// The type of "RunoffDetails" in this object, takes the form "SCS".
		/// </summary>
		public string type { get; set; } = "SCS";

		/// <summary>
		/// Populates this object with the data that can be read from the specified entity in the Drawing Database.
		/// </summary>
		/// <param name="entity">The entity to read data from.</param>
		/// <exception cref="InvalidDataException"></exception>
		public void readFromDatabase(Entity entity)
		{
			Catchment catchment = entity as Catchment;
			if (catchment == null)
				throw new InvalidDataException();

			//Hardcoding pimp to 0% according to Team review.
			this.pimp = 0;

			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.inflowPropertyNames["toc"], UnitConversion.ConvertValueToSeconds((double)CivilPropertyNames.GetPropValue
(catchment, CivilPropertyNames.inflowPropertyNames["toc"].c3dPropertyName)));
			this.shapeType = catchment.ShapeType.ToString();

			CivilPropertyNames.SetPropertyFromProperty(this, CivilPropertyNames.inflowPropertyNames["shapeFactor"], catchment);

			this.initAbstractionType = catchment.InitialAbstractionType.ToString();

			//Convert to the payloaded value that's needed.
			if (initAbstractionType == "Depth")
				CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.inflowPropertyNames["initAbstractionDepth"], UnitConversion.ConvertValueToMm((double)CivilPropertyNames.GetPropValue
(catchment, CivilPropertyNames.inflowPropertyNames["initAbstractionDepth"].c3dPropertyName)));
			else if (this.initAbstractionType == "Fraction")
				CivilPropertyNames.SetPropertyFromProperty(this, CivilPropertyNames.inflowPropertyNames["initAbstractionFraction"], catchment);

			CivilPropertyNames.SetPropertyFromProperty(this, CivilPropertyNames.inflowPropertyNames["pCurveNumber"], catchment);
		}
	}

	/// <summary>
	/// Class containing the data that represents SBUH runoff details (determines how the catchment flow is calculated) for analysis.
	/// </summary>
	public class SBUHRunoffDetails : RunoffDetails
	{
		/// <summary>
		/// The time of concentration of this catchment (seconds).
		/// </summary>
		public double toc { get; set; }

		/// <summary>
		/// The percentage of curve number of this catchment.
		/// </summary>
		public double pCurveNumber { get; set; }

		/// <summary>
		/// The type of "RunoffDetails" in this object, takes the form "SBUH".
		/// </summary>
		public string type { get; set; } = "SBUH";

		/// <summary>
		/// Populates this object with the data that can be read from the specified entity in the Drawing Database.
		/// </summary>
		/// <param name="entity">The entity to read data from.</param>
		/// <exception cref="InvalidDataException"></exception>
		public void readFromDatabase(Entity entity)
		{
			Catchment catchment = entity as Catchment;
			if (catchment == null)
				throw new InvalidDataException();

			//Hardcoding pimp to 0% according to Team review.
			this.pimp = 0;

			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.inflowPropertyNames["toc"], UnitConversion.ConvertValueToSeconds((double)CivilPropertyNames.GetPropValue
(catchment, CivilPropertyNames.inflowPropertyNames["toc"].c3dPropertyName)));

			CivilPropertyNames.SetPropertyFromProperty(this, CivilPropertyNames.inflowPropertyNames["pCurveNumber"], catchment);
		}
	}
}
