/*
 * Declares a contract for types that take their data from a SQLReader through FillData.
 */
namespace DortaRia.Core.FVDB.SQL
{
    public interface ISqlFillable
    {
        void FillData(SQLReader reader);
    }
}
