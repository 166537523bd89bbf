/*
 * Carries a runoff methodology and a list of invalid channels. Both start non-null, so an unset
 * payload holds a default methodology and an empty list.
 */
using System.Collections.Generic;

using Autodesk.Civil.IDDA.Data.Utils;

using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data
{
    internal class UpdateModelPayload
    {
        public RunoffMethodology runoffMethodology { get; set; } = new RunoffMethodology();
        public List<InvalidChannel> invalidChannels { get; set; } = new List<InvalidChannel>();
    }

    public class InvalidChannel
    {
        public string id { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
    }
}
