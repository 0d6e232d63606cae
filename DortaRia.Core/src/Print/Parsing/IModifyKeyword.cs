/*
 * Sets the entry for a keyword to a value of any object type.
 */
using DortaRia.Core.Print.Helper;

namespace DortaRia.Core.Print.Parsing
{
    public interface IModifyKeyword
    {
        void SetKeywordHashElement(string keyword, object val);
    }
}
