/*
 * Callback that returns the string value of a field for a given field name.
 */
namespace DortaRia.Core.Print.Parsing
{
    internal delegate string GetFieldValueDelegate(string fieldName);
}
