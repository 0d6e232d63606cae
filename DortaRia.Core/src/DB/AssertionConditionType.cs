/*
 * Four conditions (true, false, null, not null), numbered 0 to 3 in order.
 */
namespace DortaRia.Core.DB;
public enum AssertionConditionType
{
    IS_TRUE,
    IS_FALSE,
    IS_NULL,
    IS_NOT_NULL
}
