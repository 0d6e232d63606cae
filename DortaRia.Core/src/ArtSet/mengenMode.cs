/*
 * Four modes, numbered 0 to 3; notInit is zero and so the default value.
 */
namespace DortaRia.Core.ArtSet;

public enum mengenMode
{
    notInit,
    zuladen,
    entladen,
    nullMode
}
