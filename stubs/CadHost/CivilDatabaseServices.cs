// Stand-in for the CAD host's API: pipe-network and storm-water objects as drawing objects, their properties stored by the names the plug-in reads.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Runtime;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    // The plug-in names the flow directions three ways (network walk, structure inlets/outlets, pipe ends): the names that
    // its parts treat alike stand for one value.
    public enum FlowDirectionType { Unknown, In, Both, Backward, LeftToRight = Unknown, None = In, Mixed = Both }
    public enum SweptShapeType { Circular, Box, Arch, Elliptical, HorizontalEllipse, Egg }
    public enum PipeSubEntityType { Straight, Curved }

    // As with the flow directions, the plug-in names each inlet type in three ways (HEC-22 inlet, its data, the export).
    public enum PipeNetworkStructureType
    {
        StormManhole, Outfall, Culvert, GratedInlet, CurbInlet, CurbInletOnGrade,
        GradeInlet = GratedInlet, SlotInlet = CurbInlet, CombinationInlet = CurbInletOnGrade,
        JunctionInletGrate = GratedInlet, JunctionInletCurb = CurbInlet, JunctionInletCombination = CurbInletOnGrade
    }

    public enum PartType { Null, Junction, InletOutlet, Barrel }
    public enum BoundingShapeType { Cylindrical, Rectangular }
    public enum InletLocationType { OnGrade, InSag, Online }
    public enum InletGrateType { P50, P50x100, P30, CurvedVane, TiltBar4560, TiltBar3085, Reticuline }
    public enum InletThroatAngle { Horizontal, Vertical, Inclined }
    public enum RunoffMethod { Rational, ModifiedRational, ScsSbuhTransformed, Toc, Sbuh, Swmm }
    public enum CatchmentShapeType { Curvilinear, Triangular }
    public enum InitialAbstractionType { Depth, Fraction }
    public enum InternalRouting { Direct, Outlet, Swale }
    public enum InfiltrationMethod { Horton, ModifiedHorton, GreenAmpt, ModifiedGreenAmpt, SCSCurveNumber }
    public enum TimeOfConcentrationCalculationMethod { UserDefined, TR55 }
    public enum TR55FlowSegmentType { Sheet, Shallow, Channel }
    public enum ShallowFlowSurfaceType { Unpaved, Paved, ShortGrass, CultivatedStraight, Woodland, NearlyBare, GrassedWaterway, ForestHeavyLitter }
    public enum InletDetailCapacityType { NoRestriction }
    public enum InletDestination { Default, PondingArea }
    public enum OutletDetailFlowControlType { FreeDischarge, Weir, Orifice }
    public enum OutfallDetailOutfallType { FreeDischarge }
    public enum VelocityType { ColebrookWhite, Manning }
    public enum PerimeterType { Circular, Rectangular, Irregular }
    public enum CrossSectionType { Trapezoidal, Rectangular, Triangular, Custom }

    public abstract class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public string Name { get; set; } = "";

        // Attribute values the host keeps beside the named properties; false for an attribute the object has not.
        public bool GetAttribute(CivilAttribute attr)
        {
            attr.Value = AttributeValue(attr.Id);
            return attr.Value != null;
        }

        protected virtual object AttributeValue(uint id) => null;

        internal IEnumerable<T> DrawingObjects<T>() where T : DBObject =>
            ObjectId.IsNull ? [] : Database.Objects.OfType<T>();
    }

    public abstract class Part : Entity { }

    public class Pipe : Part
    {
        private double hydraulicGradeLineUp, hydraulicGradeLineDown, energyGradeLineUp, energyGradeLineDown;

        public ObjectId StartStructureId { get; set; }
        public ObjectId EndStructureId { get; set; }
        public FlowDirectionType FlowDirection { get; set; } = FlowDirectionType.LeftToRight;
        public SweptShapeType CrossSectionalShape { get; set; }
        public PipeSubEntityType SubEntityType { get; set; }
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public double StartInvertElevation { get; set; }
        public double EndInvertElevation { get; set; }
        public double InnerDiameterOrWidth { get; set; }
        public double InnerHeight { get; set; }
        public double Length2DCenterToCenter { get; set; }
        public bool HasManningCoefficient { get; set; } = true;
        public double ManningCoefficient { get; set; }
        public double EntryLoss { get; set; }
        public double ExitLoss { get; set; }
        public double AverageLoss { get; set; }
        /// <summary>
        /// Only these four grade-line setters and the two on Structure check that the object is
        /// open for write. Every other setter in these classes accepts a change on an object opened
        /// for read, unlike Civil 3D, which refuses it.
        /// </summary>
        public double HydraulicGradeLineUp { get => hydraulicGradeLineUp; set { AssertWriteEnabled(); hydraulicGradeLineUp = value; } }
        public double HydraulicGradeLineDown { get => hydraulicGradeLineDown; set { AssertWriteEnabled(); hydraulicGradeLineDown = value; } }
        public double EnergyGradeLineUp { get => energyGradeLineUp; set { AssertWriteEnabled(); energyGradeLineUp = value; } }
        public double EnergyGradeLineDown { get => energyGradeLineDown; set { AssertWriteEnabled(); energyGradeLineDown = value; } }

        public Point3d GetPointAtParam(double param) => new Point3d(
            StartPoint.X + (EndPoint.X - StartPoint.X) * param,
            StartPoint.Y + (EndPoint.Y - StartPoint.Y) * param,
            StartPoint.Z + (EndPoint.Z - StartPoint.Z) * param);

        protected override IEnumerable<Point3d> GeometryPoints => [StartPoint, EndPoint];

        protected override object AttributeValue(uint id) =>
            id == 33923394 ? StartInvertElevation : id == 33923396 ? EndInvertElevation : (object)null;
    }

    public class Structure : Part
    {
        private double hydraulicGradeLine, energyGradeLine;

        public PipeNetworkStructureType StructureType { get; set; }
        public PartType PartType { get; set; }
        public BoundingShapeType BoundingShape { get; set; }
        public InletLocationType InletLocation { get; set; }
        public InletGrateType InletGrateType { get; set; }
        public InletThroatAngle InletThroatAngle { get; set; }
        public ObjectId BypassTarget { get; set; }
        public Point3d Position { get; set; }
        public double RimElevation { get; set; }
        public double SumpElevation { get; set; }
        public double SumpDepth { get; set; }
        public double InnerDiameterOrWidth { get; set; }
        public double InnerLength { get; set; }
        [JsonIgnore] public double RimToSumpHeight => RimElevation - SumpElevation;
        public double InletLocalDepression { get; set; }
        public double InletClogging { get; set; }
        public double InletRoadCrossSlope { get; set; }
        public double InletGutterCrossSlope { get; set; }
        public double InletGutterWidth { get; set; }
        public double InletGutterManningsCoefficient { get; set; }
        public double InletLongitudinalSlope { get; set; }
        public double InletGrateLength { get; set; }
        public double InletGrateWidth { get; set; }
        public double InletCurbOpeningLength { get; set; }
        public double InletCurbOpeningHeight { get; set; }
        public double HydraulicGradeLine { get => hydraulicGradeLine; set { AssertWriteEnabled(); hydraulicGradeLine = value; } }
        public double EnergyGradeLine { get => energyGradeLine; set { AssertWriteEnabled(); energyGradeLine = value; } }

        // The pipes of the drawing that start or end at this structure, in drawing order.
        private List<Pipe> ConnectedPipes =>
            DrawingObjects<Pipe>().Where(p => p.StartStructureId == ObjectId || p.EndStructureId == ObjectId).ToList();

        [JsonIgnore] public int ConnectedPipesCount => ConnectedPipes.Count;

        public ObjectId get_ConnectedPipe(int index) => ConnectedPipes[index].ObjectId;

        // A pipe runs from its start to its end structure unless it flows backward; one flowing both ways does both.
        public bool IsConnectedPipeFlowingIn(int index) => IsFlowing(ConnectedPipes[index], into: true);

        public bool IsConnectedPipeFlowingOut(int index) => IsFlowing(ConnectedPipes[index], into: false);

        private bool IsFlowing(Pipe pipe, bool into) =>
            pipe.FlowDirection == FlowDirectionType.Both
            || ((pipe.FlowDirection == FlowDirectionType.Backward) == into ? pipe.StartStructureId : pipe.EndStructureId) == ObjectId;

        public ObjectIdCollection GetConnectedCatchmentIds() =>
            new ObjectIdCollection(DrawingObjects<Catchment>().Where(c => c.ReferenceDischargeObjectId == ObjectId).Select(c => c.ObjectId));

        protected override IEnumerable<Point3d> GeometryPoints => [Position];
    }

    public class FlowSegment
    {
        public int Index { get; set; }
        public TR55FlowSegmentType FlowType { get; set; }
        public double Length { get; set; }
        public double Slope { get; set; }
        public double Rainfall2yr24hr { get; set; }
        public ShallowFlowSurfaceType SurfaceType { get; set; }
        public double ManningRoughness { get; set; }
        public double CrossSectionArea { get; set; }
        public double WettedPerimeter { get; set; }
        public double Velocity { get; set; }
        public double TravelTime { get; set; }
        public bool IsTravelTimeCalculated { get; set; }
    }

    public class FlowPath
    {
        public List<FlowSegment> Segments { get; set; } = new List<FlowSegment>();
        [JsonIgnore] public int FlowSegmentCount => Segments.Count;

        public FlowSegment GetFlowSegmentAt(int index) => Segments[index];
    }

    public class Catchment : Entity
    {
        public ObjectId ReferenceDischargeObjectId { get; set; }
        public Point3dCollection BoundaryPolyline3d { get; set; } = new Point3dCollection();

        // Plan area inside the boundary.
        [JsonIgnore]
        public double Area2d => Math.Abs(BoundaryPolyline3d.Select((p, i) =>
            p.X * BoundaryPolyline3d[(i + 1) % BoundaryPolyline3d.Count].Y - BoundaryPolyline3d[(i + 1) % BoundaryPolyline3d.Count].X * p.Y).Sum()) / 2;

        public RunoffMethod RunoffMethod { get; set; }
        public CatchmentShapeType ShapeType { get; set; }
        public InitialAbstractionType InitialAbstractionType { get; set; }
        public InternalRouting InternalRouting { get; set; }
        public InfiltrationMethod InfiltrationMethod { get; set; }
        public TimeOfConcentrationCalculationMethod TimeOfConcentrationCalculationMethod { get; set; }
        public FlowPath FlowPath { get; set; } = new FlowPath();
        public double TimeOfConcentration { get; set; }
        public double RunoffCoefficient { get; set; }
        public double RecessionMultiplier { get; set; }
        public double DurationOfPeak { get; set; }
        public int ShapeFactor { get; set; }
        public double InitialAbstractionDepth { get; set; }
        public double InitialAbstractionFraction { get; set; }
        public double CompositeCurveNumber { get; set; }
        public double ImperviousArea { get; set; }
        public double AverageSlope { get; set; }
        public double EquivalentWidth { get; set; }
        public double RoutingPercentage { get; set; }
        public double ImperviousManningsN { get; set; }
        public double ImperviousDeppressionStorageDepth { get; set; }
        public double ImperviousNoDepression { get; set; }
        public double PerviousManningsN { get; set; }
        public double PerviousDeppressionStorageDepth { get; set; }
        public double MinInfiltrationRate { get; set; }
        public double MaxInfiltrationRate { get; set; }
        public double MaxInfiltrationVolume { get; set; }
        public double HortonDryingTime { get; set; }
        public double DecayConstant { get; set; }
        public double Conductivity { get; set; }
        public double SuctionHead { get; set; }
        public double InitialDeficit { get; set; }
        public double CurveNumberDryingTime { get; set; }

        protected override IEnumerable<Point3d> GeometryPoints => BoundaryPolyline3d;
    }

    public class ChannelLongitudinalSlope
    {
        public string Name { get; set; } = "";
        public double Slope { get; set; }
        public double Length { get; set; }
        public double StartStation { get; set; }
        public double EndStation { get; set; }
        public double StartElevation { get; set; }
        public double EndElevation { get; set; }
    }

    public abstract class ChannelDesignCrossSection
    {
        [JsonIgnore] public abstract CrossSectionType CrossSectionType { get; }
    }

    public class ChannelDesignCrossSectionTrapezoidal : ChannelDesignCrossSection
    {
        public override CrossSectionType CrossSectionType => CrossSectionType.Trapezoidal;
        public double BottomWidth { get; set; }
        public double Depth { get; set; }
        public double SideSlope { get; set; }
    }

    public class ChannelDesignCrossSectionRectangular : ChannelDesignCrossSection
    {
        public override CrossSectionType CrossSectionType => CrossSectionType.Rectangular;
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class ChannelDesignCrossSectionTriangular : ChannelDesignCrossSection
    {
        public override CrossSectionType CrossSectionType => CrossSectionType.Triangular;
        public double Height { get; set; }
        public double SideSlope { get; set; }
    }

    public class ChannelDesignCrossSectionCustom : ChannelDesignCrossSection
    {
        public override CrossSectionType CrossSectionType => CrossSectionType.Custom;
        public Point2dCollection SectionPointsForDrainageAnalysis { get; set; } = new Point2dCollection();
    }

    public class Channel : Entity
    {
        public ObjectId StartConnectionId { get; set; }
        public ObjectId EndConnectionId { get; set; }
        public List<ChannelLongitudinalSlope> LongitudinalSlopes { get; set; } = new List<ChannelLongitudinalSlope>();
        public bool IsLongitudinalSlopesValid { get; set; } = true;
        public double EntryLossCoefficient { get; set; }
        public double ExitLossCoefficient { get; set; }
        public double AverageLossCoefficient { get; set; }
        public double StartElevation { get; set; }
        public double EndElevation { get; set; }
        public double Length2D { get; set; }
        public double ManningCoefficient { get; set; }
        public ChannelDesignCrossSection CrossSectionData { get; set; }
    }

    public class StageStorageItem
    {
        public double Depth { get; set; }
        public double Area { get; set; }
        public double Volume { get; set; }
    }

    public class StormWaterControlInlet
    {
        public string Name { get; set; } = "";
        public InletDetailCapacityType InletCapacityType { get; set; }
        public Point3d AttachmentPoint { get; set; }
        public ObjectIdCollection ConnectedObjectIds { get; set; } = new ObjectIdCollection();
        public InletDestination InletDestination { get; set; }
    }

    public abstract class OutletDetailFlowControl
    {
        public double CoefficientOfDischarge { get; set; }
    }

    public class OutletDetailFlowControlWeir : OutletDetailFlowControl
    {
        public double Width { get; set; }
        public double CrestElevation { get; set; }
    }

    public class OutletDetailFlowControlOrifice : OutletDetailFlowControl
    {
        public double Diameter { get; set; }
        public double InvertElevation { get; set; }
    }

    public class StormWaterControlOutlet
    {
        public string Name { get; set; } = "";
        public Point3d AttachmentPoint { get; set; }
        public ObjectId ConnectedObjectId { get; set; }
        public OutletDetailFlowControlType FlowControlType { get; set; }
        public OutletDetailFlowControl FlowControl { get; set; }
    }

    public class StormWaterControlOutfall
    {
        public OutfallDetailOutfallType OutfallType { get; set; }
    }

    public abstract class StormWaterControl : Entity
    {
        public Point3d Location { get; set; }
        public List<StormWaterControlInlet> Inlets { get; set; } = new List<StormWaterControlInlet>();
        public List<StormWaterControlOutlet> Outlets { get; set; } = new List<StormWaterControlOutlet>();
        public StormWaterControlOutfall Outfall { get; set; }
        public List<StageStorageItem> StageStorage { get; set; } = new List<StageStorageItem>();
        public VelocityType VelocityType { get; set; }
        public PerimeterType PerimeterType { get; set; }
        public double TopElevation { get; set; }
        public double BottomElevation { get; set; }
        public double Depth { get; set; }
        public double SideInfiltrationRate { get; set; }
        public double SafetyFactor { get; set; }
        public double TravelTimeLength { get; set; }
        public double Freeboard { get; set; }
        public double BottomInfiltrationRate { get; set; }
        public double VelocityRoughness { get; set; }
        public double Porosity { get; set; }
        public double InitialDepth { get; set; }

        public IEnumerable<StormWaterControlInlet> GetInletDetails() => Inlets;

        public IEnumerable<StormWaterControlOutlet> GetOutletDetails() => Outlets;

        public StormWaterControlOutfall GetOutfallDetail() => Outfall;

        public IEnumerable<StageStorageItem> GetStageStorage() => StageStorage;

        // Pipes that an inlet takes water from, and pipes that an outlet hands it to.
        public ObjectIdCollection GetInflowPipes() =>
            new ObjectIdCollection(Inlets.SelectMany(i => i.ConnectedObjectIds).Where(IsPipe));

        public ObjectIdCollection GetOutflowPipes() =>
            new ObjectIdCollection(Outlets.Select(o => o.ConnectedObjectId).Where(IsPipe));

        private static bool IsPipe(ObjectId id) => id.Database?.Find(id) is Pipe;

        protected override IEnumerable<Point3d> GeometryPoints => [Location];

        // 420122888: the objects connected to the inlets and outlets, each as an attribute holding its id.
        protected override object AttributeValue(uint id) => id == 420122888
            ? Inlets.SelectMany(i => i.ConnectedObjectIds).Concat(Outlets.Select(o => o.ConnectedObjectId)).Where(o => !o.IsNull)
                .Select(o => new CivilAttribute(id) { Value = o }).ToArray()
            : null;
    }

    public class Pond : StormWaterControl { }

    public class UndergroundStorage : StormWaterControl { }
}

namespace Autodesk.Civil.Runtime
{
    public class CivilAttribute
    {
        public CivilAttribute(uint attrId) { Id = attrId; }

        public uint Id { get; }
        public object Value { get; internal set; }
    }
}
