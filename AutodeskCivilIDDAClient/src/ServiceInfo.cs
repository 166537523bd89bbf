/*
 * Builds the base address of the water analysis web service from a host, a service name and an API
 * version. The static constructor picks the host and service by environment type, and the registry
 * can replace only the host.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.Mgd;
using Microsoft.Win32;

namespace Autodesk.Civil.IDDA.Client
{
    public static class ServiceInfo
    {
        public enum IDDARegion
        {
            USA,
            GBR,
            AUS,
        }

        public enum EngineType
        {
            swmmifd
        }

        static readonly string host;
        static readonly string service;
        static readonly string apiVersion;

        /// <summary>
        /// Starts from the production values, so an unknown environment type, which is only logged,
        /// keeps the production host and service, and every environment gets v2.
        /// </summary>
        static ServiceInfo()
        {
            host = "https://developer.api.autodesk.com";
            service = "water-analysis";
            apiVersion = "v2";

            EnvironmentType env = ServiceUtils.GetEnvironmentType();
            switch (env)
            {
                case EnvironmentType.SANDBOX:
                    host = "https://developer-stg.api.autodesk.com";
                    service = "water-analysis-dev";
                    break;

                case EnvironmentType.QA:
                    host = "https://developer-stg.api.autodesk.com";
                    service = "water-analysis";
                    break;

                case EnvironmentType.PROD:
                    host = "https://developer.api.autodesk.com";
                    service = "water-analysis";
                    break;

                default:
                    Logger.LogError($"Invalid Environment Type: {env}");
                    break;
            }
        }

        public static string GetBaseEndpoint()
        {
            // The registry is read again on every call. For example, with a registry host H in QA
            // the result is H/water-analysis/v2.
            return $"{ReadServiceHostFromRegistry() ?? host}/{service}/{apiVersion}";
        }

        // IDDAServiceHost, beside IDDAServiceRegion in the registry, replaces the host when present (a service on this machine).
        internal static string? ReadServiceHostFromRegistry()
        {
            string registryPath = HostApplicationServices.Current.UserRegistryProductRootKey + @"\FixedProfile\General";
            using (RegistryKey? regKey = Registry.CurrentUser.OpenSubKey(registryPath))
            {
                // An absent key, a missing value, a non-string value or an empty string all give
                // null, so the environment's host is used.
                return regKey?.GetValue("IDDAServiceHost") is string { Length: > 0 } value ? value : null;
            }
        }
    }
}
