/*
 * Classifies a set of inflows by the runoff method of their catchments and reports whether the
 * catchments are static, dynamic, mixed or absent. GetMethodologies collects one entry per usable
 * catchment and calls IsStaticCatchment on each type id to set two flags, which then decide the
 * state.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using System.Linq;
namespace Autodesk.Civil.IDDA.Data.Utils
{
  public static class RunoffMethodologyUtils
  {
    public static RunoffMethodology GetMethodologies(ICollection<Autodesk_aec_water_payload_elementSpec_inflow_1_0_0> inflows)
    {
      var result = new RunoffMethodology();

      // Null and empty input both yield NoCatchments, with inflows left unset.
      if (inflows == null || inflows.Count == 0)
      {
        result.state = RunoffStateEnum.NoCatchments;
        return result;
      }

      List<InflowRunoffData> datas = new(inflows.Count);
      bool hasStatic = false;
      bool hasStandard = false;

      foreach (var inflow in inflows)
      {
        // An inflow is kept only when it wraps a catchment with a non-null name, runoff details
        // and type id. Every other inflow is skipped silently.
        if (inflow.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchmentHolder &&
            catchmentHolder.Value is Autodesk_aec_water_component_catchment_1_0_1 catchment &&
            catchment.Name is { } name &&
            catchment.RunOffDetails is { } details &&
            details.Typeid is { } typeId)
        {
          datas.Add(new InflowRunoffData
          {
            id = inflow.Id,
            name = name,
            runoffMethod = typeId
          });

          if (IsStaticCatchment(typeId))
            hasStatic = true;
          else
            hasStandard = true;
        }
      }

      // Reached when every inflow was skipped.
      if (datas.Count == 0)
      {
        result.state = RunoffStateEnum.NoCatchments;
        return result;
      }

      result.inflows = datas;
      // Example: one rational and one non-rational catchment set both flags, giving
      // MixedCatchments. Only rational ones give StaticCatchments, and no rational ones give
      // DynamicCatchments.
      result.state = hasStatic switch
      {
        true when hasStandard => RunoffStateEnum.MixedCatchments,
        true => RunoffStateEnum.StaticCatchments,
        false => RunoffStateEnum.DynamicCatchments
      };

      return result;
    }

    private static bool IsStaticCatchment(string typeId)
    {
      // An exact, case-sensitive match against two type ids. Any other id counts as standard.
      return typeId == "autodesk.aec.water:runoffDetails.rationalMethod-1.0.0"
          || typeId == "autodesk.aec.water:runoffDetails.modifiedRationalMethod-1.0.0";
    }
  }


}
