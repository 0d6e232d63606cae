/*
 * Names a single id, Pelletswagen, pinned to 4; other values stay unnamed.
 */
namespace DortaRia.Core.DB;

public enum FenlelixKfzTypIDs
{
    Pelletswagen = 4
}
