namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    // The cross section of a connection; the payload mapping picks its schema class by the implementing class.
    public interface ICrossSection
    {
    }
}
