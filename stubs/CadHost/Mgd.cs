// Stand-in for the CAD host's API: its native services for the plug-in (sign-in, HTML windows) and its usage analytics; plain stored values.
using Newtonsoft.Json.Linq;
using System.Text;

namespace Autodesk.Civil.IDDA.Mgd
{
    public enum EnvironmentType { SANDBOX, QA, PROD }

    // Sign-in is not rebuilt: a signed-in user (UserId not null) gets an unsigned token shaped like the host's.
    public static class ServiceUtils
    {
        public static EnvironmentType Environment { get; set; } = EnvironmentType.PROD;
        public static string UserId { get; set; } = "standin-user";

        public static EnvironmentType GetEnvironmentType() => Environment;

        public static bool IsAuthenticated() => UserId != null;

        public static string GetO2Tk(string scopes)
        {
            if (UserId == null)
                return "";
            var header = new JObject { ["alg"] = "none", ["typ"] = "JWT" };
            var payload = new JObject
            {
                ["userid"] = UserId,
                ["scope"] = scopes,
                ["exp"] = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds(),
            };
            return Base64Url(header) + "." + Base64Url(payload) + ".";
        }

        private static string Base64Url(JObject part) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes(part.ToString(Newtonsoft.Json.Formatting.None))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }

    // A dockable window showing a page; Instances holds those not disposed.
    public class HtmlPaletteSet : IDisposable
    {
        public HtmlPaletteSet(string title, Uri uri, int minimumWidth, int minimumHeight, int x, int y, int width, int height)
        {
            Title = title;
            Uri = uri;
            Instances.Add(this);
        }

        public static List<HtmlPaletteSet> Instances { get; } = new List<HtmlPaletteSet>();
        public string Title { get; }
        public Uri Uri { get; }
        public bool Visible { get; set; }
        public bool Floating { get; set; } = true;

        public void Dispose()
        {
            Visible = false;
            Instances.Remove(this);
        }
    }

    // A modal window showing a page; Current is the one shown until EndDialog.
    public class HtmlDialog
    {
        public static HtmlDialog Current { get; private set; }
        public string DialogId { get; set; }
        public string Uri { get; private set; }
        public bool Visible { get; private set; }

        public void ShowDialog(string uri, int width, int height)
        {
            Uri = uri;
            Visible = true;
            Current = this;
        }

        public void RestoreSizeAndPosition() { }

        public void EndDialog(bool result)
        {
            Visible = false;
            if (Current == this)
                Current = null;
        }
    }
}

namespace Autodesk.Civil.Internal
{
    // A usage-analytics waypoint; Reached lists those reached, with their attributes.
    public class AdpWaypoint : IDisposable
    {
        public AdpWaypoint(string name) { Name = name; }

        public static List<AdpWaypoint> Reached { get; } = new List<AdpWaypoint>();
        public string Name { get; }
        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>();

        public void addAttribute(string key, string value) => Attributes[key] = value;

        public void addAttribute(string key, double value) => Attributes[key] = value;

        public void addAttribute(string key, int value) => Attributes[key] = value;

        public void addAttribute(string key, bool value) => Attributes[key] = value;

        public void reached()
        {
            lock (Reached)
                Reached.Add(this);
        }

        public void Dispose() { }
    }
}
