/*
 * Exception for a failed rainfall migration, carrying only a message.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallMigrationException : System.Exception
{
    public RainfallMigrationException(string message) : base(message) { }
}
