/*
 * Tells whether rainfall values are given as percentage, depth or intensity.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public enum Rainfall
{
    Percentage,
    Depth,
    Intensity
}
