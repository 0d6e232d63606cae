/*
 * A single parameterless NewDataRefresh callback, the type IDataSender.SetNewTourRefresh accepts.
 */
namespace DortaRia.Core.DispoInfo
{
    public interface ITourInfoStart
    {
        void NewDataRefresh();
    }
}
