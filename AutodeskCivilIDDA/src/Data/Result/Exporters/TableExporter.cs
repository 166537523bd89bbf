namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
}
