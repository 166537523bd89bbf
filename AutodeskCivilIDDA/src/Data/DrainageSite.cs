/*
 * Holds a drainage site model and turns it into the request body for the drainage analysis
 * service. A new site starts with version "v1", name "testFile", an empty analysis-criteria object
 * and no networks, and GetServiceInput serializes whatever the caller has filled in.
 */
using System.Collections.Generic;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.Resources;
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data
{
    public class DrainageSite
    {
        public string version { get; set; } = "v1";
        public string name { get; set; } = "testFile";
        public Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1 analysisCriteria { get; set; } = new Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1();
        public List<DrainageNetwork> drainageNetworks { get; set; } = new List<DrainageNetwork> { };

        public string GetServiceInput()
        {
            // Produces {"input": {...}} with property names written as declared, such as version
            // and drainageNetworks, and leaves out every null member instead of writing null.
            return JsonConvert.SerializeObject( new Dictionary<string, DrainageSite>
            {
                { "input", this }
            }, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore});
        }
    }
}
