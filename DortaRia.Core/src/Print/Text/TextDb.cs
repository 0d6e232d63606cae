/*
 * Reads a printing text from the tText table by its id.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.Print.Text
{
    /// <summary>Texts kept for printing (tText).</summary>
    public class TextDb
    {
        public string GetTextById(int id)
        {
            using (var select = new SQLSelect(FvRegistry.Resolve<IDBManager>().GetDBConnection()))
            {
                select.SELECT(tText.text);
                select.WHERE().EQUAL(tText.id, id);
                using (var reader = select.Do())
                    return reader.Read() ? reader.GetString(tText.text, null) : null;
            }
        }
    }
}
