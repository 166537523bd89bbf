namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    // The flow control of an outlet; the payload mapping picks its schema class by the implementing class.
    public interface IFlowControl
    {
    }
}
