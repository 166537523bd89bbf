#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
	/// <summary>
	/// Defines an inlet - the point where surface water enters the stormwater system, which may include a catchbasin structure and other components such as weirs and orifices.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_inlet_inletDetails_1_0_0
	{
		private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
	
		/// <summary>
		/// Defines the inlet name.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
		public string Name { get; set; }
	
		/// <summary>
		/// Defines inlet destination - within link or node.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("inletDestination", Required = Newtonsoft.Json.Required.Always)]
		public Autodesk_aec_water_inlet_inletDetails_1_0_0InletDestination InletDestination { get; set; }
	
		/// <summary>
		/// Defines optional inlet attachment geometry.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("attachmentPoint", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Autodesk_math_point3d_2_0_0 AttachmentPoint { get; set; }
	
		/// <summary>
		/// Defines optional bypass link, describing the bypass connection.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("bypassConnectedItemReference", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Autodesk_data_reference_2_0_0 BypassConnectedItemReference { get; set; }
	
		/// <summary>
		/// Defines inlet capacity details.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("capacityDetails", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public CapacityDetails_infoObj_base CapacityDetails { get; set; }
	
		/// <summary>
		/// Additional values (currently unmapped by generator)
		/// </summary>
		[Newtonsoft.Json.JsonExtensionData]
		public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
		{
			get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
			set { _additionalProperties = value; }
		}
	
		public Autodesk_aec_water_inlet_inletDetails_1_0_0()
		{
			ConnectedItemsReference = new System.Collections.ObjectModel.Collection<Autodesk_data_reference_2_0_0>();
			InletReference = new Autodesk_data_reference_2_0_0();
		}
	
		/// <summary>
		/// Defines the object ids for all the connected links.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("connectedItemsReference", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public System.Collections.Generic.ICollection<Autodesk_data_reference_2_0_0> ConnectedItemsReference { get; set; }
	
		/// <summary>
		/// Defines the object ids for inlet.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("inletReference", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public Autodesk_data_reference_2_0_0 InletReference { get; set; }
	}

	/// <summary>
	/// This schema defines the SWMM Horton model parameters.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0
	{
		private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
	
		/// <summary>
		/// Defines maximum infiltration rate.
		/// </summary>
		[StorageUnit("metersPerHour")]
		[Newtonsoft.Json.JsonProperty("maxInfiltrationRate", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 1000d)]
		public double MaxInfiltrationRate { get; set; }
	
		/// <summary>
		/// Defines minimum infiltration rate.
		/// </summary>
		[StorageUnit("metersPerHour")]
		[Newtonsoft.Json.JsonProperty("minInfiltrationRate", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 1000d)]
		public double MinInfiltrationRate { get; set; }
	
		/// <summary>
		/// Defines maximum infiltration volume.
		/// </summary>
		[StorageUnit("millimeters")]
		[Newtonsoft.Json.JsonProperty("maxInfiltrationVolume", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 1000d)]
		public double MaxInfiltrationVolume { get; set; }
	
		/// <summary>
		/// Defines decay coefficient.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("decayConstant", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 100d)]
		public double DecayConstant { get; set; }
	
		/// <summary>
		/// Defines drying time.
		/// </summary>
		[StorageUnit("minutes")]
		[Newtonsoft.Json.JsonProperty("dryingTime", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 40320d)]
		public double DryingTime { get; set; }
	
		/// <summary>
		/// Defines whether values are modified from defaults.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isModified", Required = Newtonsoft.Json.Required.Always)]
		public bool IsModified { get; set; }
	
		/// <summary>
		/// Additional values (currently unmapped by generator)
		/// </summary>
		[Newtonsoft.Json.JsonExtensionData]
		public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
		{
			get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
			set { _additionalProperties = value; }
		}
	}

	/// <summary>
	/// This schema defines the SWMM Green-Ampt model parameters.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0
	{
		private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
	
		/// <summary>
		/// Defines suction head.
		/// </summary>
		[StorageUnit("millimeters")]
		[Newtonsoft.Json.JsonProperty("suctionHead", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 500d)]
		public double SuctionHead { get; set; }
	
		/// <summary>
		/// Defines initial deficit.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("initDeficit", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 1d)]
		public double InitDeficit { get; set; }
	
		/// <summary>
		/// Defines conductivity.
		/// </summary>
		[StorageUnit("metersPerHour")]
		[Newtonsoft.Json.JsonProperty("conductivity", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 1000d)]
		public double Conductivity { get; set; }
	
		/// <summary>
		/// Defines whether values are modified from defaults.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isModified", Required = Newtonsoft.Json.Required.Always)]
		public bool IsModified { get; set; }
	
		/// <summary>
		/// Additional values (currently unmapped by generator)
		/// </summary>
		[Newtonsoft.Json.JsonExtensionData]
		public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
		{
			get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
			set { _additionalProperties = value; }
		}
	}

	/// <summary>
	/// Defines a data reference that is used for linking two objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_data_reference_2_0_0
	{
		private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
	
		/// <summary>
		/// The object type id of the referenced object. This can be left empty or not provided in which case the orchestration source will decide on how to retrieve the reference object.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("objectTypeId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ObjectTypeId { get; set; }
	
		/// <summary>
		/// The specific version (revision) of the referenced object. This can be left empty in which case the orchestration source will decide how to retrieve the reference object. If left empty, the samples will pick the head version of referenced object.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("revisionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RevisionId { get; set; }
	
		/// <summary>
		/// The specific component (e.g. material) of the referenced object. This can be left empty in which case the orchestration source will decide how to retrieve the reference object.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("targetComponent", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Autodesk_data_reference_componentTypeTuple_1_0_0 TargetComponent { get; set; }
	
		/// <summary>
		/// Additional values (currently unmapped by generator)
		/// </summary>
		[Newtonsoft.Json.JsonExtensionData]
		public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
		{
			get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
			set { _additionalProperties = value; }
		}
	
		public Autodesk_data_reference_2_0_0()
		{
			ObjectId = new Autodesk_data_identifier_1_0_0();
		}
	
		/// <summary>
		/// The object id of the referenced object. The orchestration source will decide where to retrieve the reference object based on object id.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("objectId", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public Autodesk_data_identifier_1_0_0 ObjectId { get; set; }
	}

	/// <summary>
	/// This schema defines the Depth Flow-based outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_depthFlow_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		public Autodesk_aec_water_outlet_depthFlow_1_0_0()
		{
			DepthFlows = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0>();
		}
	
		/// <summary>
		/// Defines the depth flow parameters
		/// </summary>
		[Newtonsoft.Json.JsonProperty("depthFlows", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public System.Collections.Generic.ICollection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0> DepthFlows { get; set; }
	}

	/// <summary>
	/// This schema defines the Filtration outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_filtration_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		/// <summary>
		/// Defines the permeability coefficient.
		/// </summary>
		[StorageUnit("metersPerHour")]
		[Newtonsoft.Json.JsonProperty("permeabilityCoefficient", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 1000d)]
		public double PermeabilityCoefficient { get; set; }
	
		/// <summary>
		/// Defines Safety Factor - depends on filter medium.
		/// </summary>
		[StorageUnit("fixed")]
		[Newtonsoft.Json.JsonProperty("safetyFactor", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(1d, 50d)]
		public double SafetyFactor { get; set; }
	
		/// <summary>
		/// Defines the depth of the bed and underdrain.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("bedDepth", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.45, 2)]
		public double BedDepth { get; set; }
	
		/// <summary>
		/// Defines the total surface area of pipes with holes in the underdrain.
		/// </summary>
		[StorageUnit("squareMeters")]
		[Newtonsoft.Json.JsonProperty("area", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.001, 10000000)]
		public double Area { get; set; }
	}

	/// <summary>
	/// This schema defines the Flap Valve outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_flapValve_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		/// <summary>
		/// Defines the flap valve diameter.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("diameter", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.01, 30)]
		public double Diameter { get; set; }
	
		/// <summary>
		/// Defines the flap valve discharge coefficient.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("coefficientOfDischarge", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.1, 1.5)]
		public double CoefficientOfDischarge { get; set; }
	}

	/// <summary>
	/// This schema defines the Gate outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_gate_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		/// <summary>
		/// Defines Gate Height.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.01, 30)]
		public double Height { get; set; }
	
		/// <summary>
		/// Defines Gate Width.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("width", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.01, 10000)]
		public double Width { get; set; }
	
		/// <summary>
		/// Defines Gate Discharge Coefficient.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("coefficientOfContraction", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.1, 3)]
		public double CoefficientOfContraction { get; set; }
	}

	/// <summary>
	/// This schema defines the Hydrobrake outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_hydrobrake_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		public Autodesk_aec_water_outlet_hydrobrake_1_0_0()
		{
			DepthFlows = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0>();
		}
	
		/// <summary>
		/// Defines the Design Depth.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("designDepth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		[System.ComponentModel.DataAnnotations.Range(0.1, 4)]
		public double? DesignDepth { get; set; }
	
		/// <summary>
		/// Defines the Design Flow.
		/// </summary>
		[StorageUnit("litersPerSecond")]
		[Newtonsoft.Json.JsonProperty("designFlow", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		[System.ComponentModel.DataAnnotations.Range(0.1, 550)]
		public double? DesignFlow { get; set; }
	
		/// <summary>
		/// Defines the objective.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("objective", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Autodesk_aec_water_outlet_hydrobrake_1_0_0Objective? Objective { get; set; }
	
		/// <summary>
		/// Defines the application.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("application", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Autodesk_aec_water_outlet_hydrobrake_1_0_0Application? Application { get; set; }
	
		/// <summary>
		/// Defines whether sump is available at the outlet location.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sumpAvailable", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool? SumpAvailable { get; set; }
	
		/// <summary>
		/// Defines the flush flow.
		/// </summary>
		[StorageUnit("litersPerSecond")]
		[Newtonsoft.Json.JsonProperty("flushFlow", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		[System.ComponentModel.DataAnnotations.Range(0.1, 550)]
		public double? FlushFlow { get; set; }
	
		/// <summary>
		/// Defines the depth flow parameters
		/// </summary>
		[Newtonsoft.Json.JsonProperty("depthFlows", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public System.Collections.Generic.ICollection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0> DepthFlows { get; set; }
	}

	/// <summary>
	/// This schema defines the Pump outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_levelControlledPump_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		public Autodesk_aec_water_outlet_levelControlledPump_1_0_0()
		{
			DepthFlows = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0>();
		}
	
		/// <summary>
		/// Defines the height above invert to turn the pump back on.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("cutInHeight", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.001, 10)]
		public double CutInHeight { get; set; }
	
		/// <summary>
		/// Defines the height above invert to turn the pump off.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("cutOutHeight", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0d, 10d)]
		public double CutOutHeight { get; set; }
	
		/// <summary>
		/// Defines the depth flow parameters
		/// </summary>
		[Newtonsoft.Json.JsonProperty("depthFlows", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public System.Collections.Generic.ICollection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0> DepthFlows { get; set; }
	}

	/// <summary>
	/// This schema defines the Orifice outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_orifice_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		/// <summary>
		/// Defines orifice diameter.
		/// </summary>
		[StorageUnit("meters")]
		[Newtonsoft.Json.JsonProperty("diameter", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.01, 30)]
		public double Diameter { get; set; }
	
		/// <summary>
		/// Defines the orifice discharge coefficient.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("coefficientOfDischarge", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Range(0.1, 1.5)]
		public double CoefficientOfDischarge { get; set; }
	}

	/// <summary>
	/// This schema defines the Pump outlet properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
	public class Autodesk_aec_water_outlet_pump_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
	{
		public Autodesk_aec_water_outlet_pump_1_0_0()
		{
			DepthFlows = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0>();
		}
	
		/// <summary>
		/// Defines the depth flow parameters
		/// </summary>
		[Newtonsoft.Json.JsonProperty("depthFlows", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required]
		public System.Collections.Generic.ICollection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0> DepthFlows { get; set; }
	}
}

#pragma warning restore // Restore warnings
