/*
 * Declares FloodStatus, coded explicitly 0 to 3 from OK to Surcharged, and StringCellType for
 * network names and connections.
 */
namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
    #region FloodStatus Enum
    public enum FloodStatus
    {
        OK = 0,
        Flood = 1,
        Risk = 2,
        Surcharged = 3
    }
    #endregion

    #region StringCellType Enum
    public enum StringCellType
    {
        NetworkName = 0,
        Connection = 1
    }
    #endregion
}
