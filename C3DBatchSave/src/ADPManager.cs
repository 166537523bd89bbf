/*
 * Wraps the ADP telemetry SDK in a lazily created shared instance. Initilize must run first: it
 * registers the product and keeps the session id and a success flag. Every TrackEvent overload
 * ends in the dictionary overload, which reads that flag and session id. UnInitialize closes the
 * session.
 */
using System.Diagnostics;
using System.Reflection;

namespace C3D_BatchSave
{
    using Autodesk.ADPDesktopSDK;
    using Autodesk.ADPDesktopSDK.Facets;
    using System.Collections.Generic;

    class ADPManager
    {
        public string ProductLineCode { get; set; }

        public void Initilize()
        {
            ProductLineCode = "CIV3D";

            Assembly asm = Assembly.GetExecutingAssembly();
            // The build id reported to the SDK is the file version of the assembly running this
            // code.
            FileVersionInfo fversion = FileVersionInfo.GetVersionInfo(asm.Location);
            string fversionString = fversion.FileVersion;

            Autodesk.ADPDesktopSDK.Facets.Product p = new Autodesk.ADPDesktopSDK.Facets.Product();
            p.ProductLineName = ProductLineCode;
            p.ProductReleaseId = "2027";
            p.ProductMasterId = "{00000000-0000-0000-0000-000000000000}";
            p.ProductBuildId = fversionString;
            p.ProductIdProvider = "upi1";
            // A return of 0 counts as success; any other code leaves the flag false, so later
            // events are skipped.
            _initilized = (ADPDesktopSDKAPI.Initialize(p, out _sessionId)) == 0;
        }

        public void UnInitialize()
        {
            if (_initilized)
            {
                Autodesk.ADPDesktopSDK.ADPDesktopSDKAPI.UnInitialize(_sessionId);
            }
        }

        public int TrackEvent(ADPComponent component)
        {
            // Funnels the component's name and attributes into the dictionary overload, where the
            // session check happens.
            return TrackEvent(component.ComponentName, component.Attributes);
        }

        public int TrackEvent(string attrName, object attrValue)
        {
            ADPComponent component = new ADPComponent();
            component.AddAttribute(attrName, attrValue);
            return TrackEvent(component);
        }

        public int TrackEvent(string componentName, Dictionary<string, object> attrbutes)
        {
            // Returns -1 without calling the SDK when no session was started.
            if (!_initilized) { return -1; }

            Autodesk.ADPDesktopSDK.Facets.Core core = new Autodesk.ADPDesktopSDK.Facets.Core(null);
            core.Type = Autodesk.ADPDesktopSDK.Facets.Core.TypeEnum.Event;
            core.Scope = Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.UI | Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Operational | Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Debug | Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Preonline | Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Online;
            Autodesk.ADPDesktopSDK.Facets.Component component = core.Facet<Autodesk.ADPDesktopSDK.Facets.Component>();
            // Names are prefixed with the product line, so componentName "Save" becomes
            // "CIV3D.Save", and attribute key "Count" becomes "CIV3D.Save.Count".
            component.ComponentName = ProductLineCode + "." + componentName;
            component.ComponentType = "waypoint";

            foreach (var attr in attrbutes)
            {
                component.SetComponentAttribute(component.ComponentName + "." + attr.Key, attr.Value.ToString());
            }

            return ADPDesktopSDKAPI.TrackEvent(_sessionId, core, null);
        }

        private string _sessionId;
        private bool _initilized;

        private static ADPManager _instance;
        public static ADPManager Instance
        {
            get
            {
                // Creates the instance on first access and reuses it afterwards.
                return _instance ?? (_instance = new ADPManager());
            }
        }
    }
}
