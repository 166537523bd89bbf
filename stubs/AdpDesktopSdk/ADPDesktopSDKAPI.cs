// Stand-in for the desktop telemetry SDK: sessions and events are written to the trace output, nothing is sent.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.ADPDesktopSDK.Facets;

namespace Autodesk.ADPDesktopSDK
{
    public static class ADPDesktopSDKAPI
    {
        private static readonly HashSet<string> sessions = new HashSet<string>();

        /// <summary>
        /// Opens a session for the product and returns 0; 1 when the product has no line name.
        /// </summary>
        public static int Initialize(Product product, out string sessionId)
        {
            sessionId = null;
            if (product == null || string.IsNullOrEmpty(product.ProductLineName))
                return 1;
            sessionId = Guid.NewGuid().ToString();
            lock (sessions)
                sessions.Add(sessionId);
            Trace.WriteLine($"telemetry session {sessionId}: {product.ProductLineName} {product.ProductReleaseId} build {product.ProductBuildId}");
            return 0;
        }

        public static int UnInitialize(string sessionId)
        {
            lock (sessions)
                return sessions.Remove(sessionId ?? "") ? 0 : 1;
        }

        /// <summary>
        /// Records the event's components under an open session and returns 0; 1 for an unknown session.
        /// </summary>
        public static int TrackEvent(string sessionId, Core core, object extra)
        {
            lock (sessions)
                if (!sessions.Contains(sessionId ?? ""))
                    return 1;
            foreach (var component in core.Components)
                Trace.WriteLine($"telemetry event {core.Type} ({core.Scope}) {component.ComponentName}: " +
                    string.Join(", ", component.Attributes.Select(a => a.Key + "=" + a.Value)));
            return 0;
        }
    }
}

namespace Autodesk.ADPDesktopSDK.Facets
{
    public class Product
    {
        public string ProductLineName { get; set; }
        public string ProductReleaseId { get; set; }
        public string ProductMasterId { get; set; }
        public string ProductBuildId { get; set; }
        public string ProductIdProvider { get; set; }
    }

    public class Core
    {
        public enum TypeEnum { Event }

        [Flags]
        public enum ScopeEnum { UI = 1, Operational = 2, Debug = 4, Preonline = 8, Online = 16 }

        public Core(object parent) { }

        public TypeEnum Type { get; set; }
        public ScopeEnum Scope { get; set; }
        internal List<Component> Components { get; } = new List<Component>();

        /// <summary>
        /// Adds a facet of the given kind to the event and returns it for filling in.
        /// </summary>
        public T Facet<T>() where T : Component, new()
        {
            var facet = new T();
            Components.Add(facet);
            return facet;
        }
    }

    public class Component
    {
        public string ComponentName { get; set; }
        public string ComponentType { get; set; }
        internal Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public void SetComponentAttribute(string key, string value)
        {
            Attributes[key] = value;
        }
    }
}
