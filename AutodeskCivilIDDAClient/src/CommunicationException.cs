/*
 * Gives network and service failures their own exception type, carrying an IPCCode and a message
 * but no debug info.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;

namespace Autodesk.Civil.IDDA.Client
{
    public class CommunicationException : IPCException
    {
        public CommunicationException(IPCCode retCode, string message) : base(retCode, message, null) { }
    }
} 
