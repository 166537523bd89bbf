/*
 * Lists four runoff states: no, dynamic, static or mixed catchments.
 */
namespace Autodesk.Civil.IDDA.Data.Utils
{
    public enum RunoffStateEnum
    {
        NoCatchments,
        DynamicCatchments,
        StaticCatchments,
        MixedCatchments
    }

}
