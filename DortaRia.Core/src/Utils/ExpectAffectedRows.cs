/*
 * Two expectations for an affected row count: exactly one, or at least one.
 */
namespace DortaRia.Core.Utils
{
    public enum ExpectAffectedRows
    {
        ExactlyOne,
        AtLeastOne,
    }
}
