/*
 * Holds a language and a context ID, both empty by default.
 */
namespace Autodesk.Civil.IDDA.Data
{
    internal class HelpLinkDetail
    {
        public string language { get; set; } = string.Empty;
        public string contextId { get; set; } = string.Empty;
    }
}
