/*
 * Priorities spaced by ten, so a higher priority compares greater; zero is undefined.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ShortMessagePriority
    {
        Low = 10,
        Normal = 20,
        High = 30
    }
}
