using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
	/// <summary>
	/// Class containing the data that represents a drainage network for analysis.
	/// </summary>
	public class DrainageNetwork
	{
		/// <summary>
		/// The GUID of this drainage network.
		/// </summary>
		public string guid { get; set; } = "network1guid";

		/// <summary>
		/// The label of this drainage network.
		/// </summary>
		public string label { get; set; } = "Drainage System";

		/// <summary>
		/// A list of the connections in this drainage network.
		/// </summary>
		public List<Connection> connections { get; set; } = new List<Connection>();

		/// <summary>
		/// A list of the structures in this drainage network.
		/// </summary>
		public List<BaseNode> structures { get; set; } = new List<BaseNode>();

		/// <summary>
		/// A list of the catchments in this drainage network.
		/// </summary>
		public List<Inflow> inflows { get; set; } = new List<Inflow>();

		/// <summary>
		/// A list of the SWCs in this drainage network.
		/// </summary>
		public List<BaseNode> stormWaterControls { get; set; } = new List<BaseNode>();

		/// <summary>
		/// Gets a list of all models in this network.
		/// </summary>
		/// <returns>A list of all models in this network.</returns>
		public List<BaseModel> getAllModels() {
			List<BaseModel> allModels = new List<BaseModel>();
			allModels.AddRange(connections.Cast<BaseModel>().ToList());
			allModels.AddRange(structures.Cast<BaseModel>().ToList());
			allModels.AddRange(inflows.Cast<BaseModel>().ToList());
			allModels.AddRange(stormWaterControls.Cast<BaseModel>().ToList());
			return allModels;
		}

		/// <summary>
		/// Gets a model with the specified GUID.
		/// </summary>
		/// <param name="guid">The GUID of the model to find.</param>
		/// <returns>The model with the specified GUID.</returns>
		public BaseModel getModelByGuid(string guid)
		{
			return getAllModels().FirstOrDefault(m => m.guid == guid);
		}
	}
}
