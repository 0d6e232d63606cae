/*
 * Adds reading and clearing of the in-memory log text.
 */
namespace DortaRia.Common.StructuredLogging
{
    public interface ILocalStructuredLogger : IStructuredLogger
    {
        string GetLogs();
        void Reset();
    }
}
