/*
 * Four distribution types, I, IA, II and III, with values 0 to 3.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public enum DistributionEnum
{
    I,
    IA,
    II,
    III,
}
