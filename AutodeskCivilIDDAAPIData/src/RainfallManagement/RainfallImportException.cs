/*
 * Exception signalling a failed rainfall import, carrying no message.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallImportException : System.Exception
{
    public RainfallImportException() : base() { }
}
