/*
 * Base exception for client errors. It pairs a message with an IPCCode and optional debug info,
 * and exposes the code and message as a retCode and retErrorString dictionary.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;

namespace Autodesk.Civil.IDDA.Client
{
    public class IPCException : Exception
    {
        public IPCCode ErrorCode { get; }
        public string DebugInfo { get; }

        /// <summary>
        /// A new dictionary is built on every read, and DebugInfo is left out of it.
        /// </summary>
        public Dictionary<string, object> ReturnData =>
                new Dictionary<string, object>
                {
                    {"retCode", ErrorCode },
                    {"retErrorString", Message}
                };

        public IPCException(IPCCode errorCode, string message, string debugInfo) : base(message)
        {
            ErrorCode = errorCode;
            DebugInfo = debugInfo;
        }
    }
}
