/*
 * Reads a Civil 3D channel from the drawing database into an analysis connection model. Lengths
 * and elevations are converted to metres, and cross-section dimensions go through metres and then
 * kM_TO_MM. For channels with several longitudinal slopes, readFromDatabase rebuilds the shared
 * static MultiSlopeDictionary entries keyed by this connection's guid and carries earlier segment
 * guids over by position. GetConnectedElements returns the start and end structure ids. getHeight
 * gives the height of custom sections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Utils;
using CivilPropertyNames = Autodesk.Civil.IDDA.Data.Utils.PropertyNames;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
	/// <summary>
	/// Class containing the data that represents a Channel in a drainage network for analysis
	/// </summary>
	public class Channel : Connection
	{
		/// <summary>
		/// Set to true by readFromDatabase when the channel has more than one longitudinal slope.
		/// </summary>
		public bool hasMultiSlope { get; set; } = false;

		public Channel(ObjectId oidObject) : base (oidObject)
		{
		}

		public override void readFromDatabase()
		{
			Autodesk.Civil.DatabaseServices.Channel channel = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Channel;
			// The id must open as a Civil 3D channel; any other object type raises
			// InvalidDataException before any property is set.
			if (channel == null)
				throw new InvalidDataException();

			if (channel.LongitudinalSlopes.Count() > 1)
			{
				hasMultiSlope = true;
				List<string> slopeGuids = new List<string>();
				// The old segment guids are captured before the list is replaced on the next
				// lines. Without this, a reread would lose the guids already handed out for each
				// segment.
				if (channel.IsLongitudinalSlopesValid && MultiSlopeDictionary.channelGuidToMultiSlope.TryGetValue(guid, out List<MultiSlopeChannel> mslopes))
					slopeGuids = mslopes.Select(c => c.guid).ToList();

				MultiSlopeDictionary.channelGuidToMultiSlope[guid] = new List<MultiSlopeChannel>();
				// TryAdd leaves an existing guid set in place, so guids from this read are added
				// to it rather than replacing it.
				MultiSlopeDictionary.channelGuidToMultiSlopeGuid.TryAdd(guid, new HashSet<string>());

				if (channel.IsLongitudinalSlopesValid)
				{
					foreach (ChannelLongitudinalSlope slope in channel.LongitudinalSlopes)
					{
						var newSlope = new MultiSlopeChannel
						{
							name = slope.Name,
							slope = slope.Slope,
							length = UnitConversion.ConvertValueToMetres(slope.Length),
							startStation = slope.StartStation,
							endStation = slope.EndStation,
							startElevation = UnitConversion.ConvertValueToMetres(slope.StartElevation),
							endElevation = UnitConversion.ConvertValueToMetres(slope.EndElevation),
						};

						// Old guids are reused in order. For example, if the guids were A, B, C
						// and there are now four slopes, the first three segments take A, B and C.
						// The fourth keeps the guid the MultiSlopeChannel was created with.
						if (slopeGuids.Count > 0)
						{
							newSlope.guid = slopeGuids[0];
							slopeGuids.RemoveAt(0);
						}

						MultiSlopeDictionary.channelGuidToMultiSlope[guid].Add(newSlope);
						MultiSlopeDictionary.channelGuidToMultiSlopeGuid[guid].Add(newSlope.guid);
					}
				}
			}
			else if (MultiSlopeDictionary.channelGuidToMultiSlope.ContainsKey(guid))
			{
				MultiSlopeDictionary.channelGuidToMultiSlope.TryRemove(guid, out List<MultiSlopeChannel> _);
			}

			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["name"], channel.Name);
			ObjectId startStructure = channel.StartConnectionId;
			ObjectId endStructure = channel.EndConnectionId;

			// A channel end with no structure gets an empty guid instead of a lookup.
			string startStructureGuid = startStructure.IsNull ? string.Empty : DrainageSystemReader.getGuidFromObject(startStructure);
			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["startStructure"], startStructureGuid);
			string endStructureGuid = endStructure.IsNull ? string.Empty : DrainageSystemReader.getGuidFromObject(endStructure);
			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["endStructure"], endStructureGuid);

			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["entryLoss"], channel.EntryLossCoefficient);
			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["exitLoss"], channel.ExitLossCoefficient);
			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["averageLoss"], channel.AverageLossCoefficient);

			double startElevation = UnitConversion.ConvertValueToMetres(channel.StartElevation), endElevation = UnitConversion.ConvertValueToMetres(channel.EndElevation);
			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["startInvertElevation"], startElevation);
			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["endInvertElevation"], endElevation);

			// Each supported shape builds a new crossSection, replacing any earlier one.
			// Trapezoidal channels reuse RectangularCrossSection, with the bottom width as width
			// and an added side slope. A shape with no case here throws NotSupportedException
			// naming the channel.
			switch (channel.CrossSectionData.CrossSectionType)
			{
				case CrossSectionType.Trapezoidal:
					ChannelDesignCrossSectionTrapezoidal channelTrapezoidal = channel.CrossSectionData as ChannelDesignCrossSectionTrapezoidal;
					crossSection = new RectangularCrossSection();

					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["innerWidth"], UnitConversion.ConvertValueToMetres(channelTrapezoidal.BottomWidth) * kM_TO_MM);
					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["innerHeight"], UnitConversion.ConvertValueToMetres(channelTrapezoidal.Depth) * kM_TO_MM);
					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["sideSlope"], channelTrapezoidal.SideSlope);
					break;
				case CrossSectionType.Rectangular:
					ChannelDesignCrossSectionRectangular channelRect = channel.CrossSectionData as ChannelDesignCrossSectionRectangular;
					crossSection = new RectangularCrossSection();

					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["innerWidth"], UnitConversion.ConvertValueToMetres(channelRect.Width) * kM_TO_MM);
					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["innerHeight"], UnitConversion.ConvertValueToMetres(channelRect.Height) * kM_TO_MM);
					break;
				case CrossSectionType.Triangular:
					ChannelDesignCrossSectionTriangular channelTri = channel.CrossSectionData as ChannelDesignCrossSectionTriangular;
					crossSection = new TriangularCrossSection();

					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["innerHeight"], UnitConversion.ConvertValueToMetres(channelTri.Height) * kM_TO_MM);
					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["sideSlope"], channelTri.SideSlope);
					break;
				case CrossSectionType.Custom:
					ChannelDesignCrossSectionCustom channelCustom = channel.CrossSectionData as ChannelDesignCrossSectionCustom;
					crossSection = new CustomCrossSection();

					// Custom sections are always marked open. Their profile comes from the section
					// points Civil 3D provides for drainage analysis.
					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["closed"], false);

					Point2dCollection points = channelCustom.SectionPointsForDrainageAnalysis;
					List<Point2D> section = new List<Point2D>();
					foreach (Point2d point in points)
					{
						Point2D point2D = new Point2D();
						point2D.x = UnitConversion.ConvertValueToMetres(point.X) * kM_TO_MM;
						point2D.y = UnitConversion.ConvertValueToMetres(point.Y) * kM_TO_MM;
						section.Add(point2D);
					}

					// The height is the vertical span of the converted points, so it is in the
					// same millimetre-scaled units as the points.
					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["height"], getHeight(section));
					CivilPropertyNames.SetPropertyFromValue(crossSection, CivilPropertyNames.connectionPropertyNames["points"], section);
					break;
				default:
					throw new NotSupportedException("Cross sectional shape of channel: " + channel.Name + " is not supported, could not continue.");
			}

			// The length is the plan (2D) length, not the sloped length along the invert.
			CivilPropertyNames.SetPropertyFromValue(this, CivilPropertyNames.connectionPropertyNames["length"], UnitConversion.ConvertValueToMetres(channel.Length2D));
			// The Manning coefficient is stored on velocityCalculation rather than on the
			// connection itself.
			CivilPropertyNames.SetPropertyFromValue(velocityCalculation, CivilPropertyNames.connectionPropertyNames["manningCoefficient"], channel.ManningCoefficient);
		}

		/// <summary>
		/// Returns an empty collection if the id is not a channel. Otherwise it returns up to two
		/// ids, start structure first, and skips any null end.
		/// </summary>
		public override ObjectIdCollection GetConnectedElements()
		{
			ObjectIdCollection connectedElements = new ObjectIdCollection();
			Autodesk.Civil.DatabaseServices.Channel channel = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Channel;

			if (channel != null)
			{
				ObjectId startStructureId = channel.StartConnectionId;
				if (startStructureId != ObjectId.Null)
				{
					connectedElements.Add(startStructureId);
				}

				ObjectId endStructureId = channel.EndConnectionId;
				if (endStructureId != ObjectId.Null)
				{
					connectedElements.Add(endStructureId);
				}
			}
			return connectedElements;
		}

		/// <summary>
		/// Fewer than three points give 0. Otherwise the result is the maximum y minus the minimum
		/// y. For example, y values 0, -450 and 0 give 450.
		/// </summary>
		private double getHeight(List<Point2D> points)
		{
			if (points.Count < 3)
				return 0;

			double maxY = points[0].y, minY = points[0].y;
			foreach (Point2D point in points)
			{
				if (point.y > maxY)
					maxY = point.y;
				if (point.y < minY)
					minY = point.y;
			}
			return maxY - minY;
		}
	}
}
