using Autodesk.Civil.IDDA.Mgd;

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
            return $"{host}/{service}/{apiVersion}";
        }
    }
}
