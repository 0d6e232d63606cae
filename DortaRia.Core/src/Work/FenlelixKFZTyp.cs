/*
 * Has three members numbered from 1, so the default value 0 matches none of them.
 */
namespace DortaRia.Core.Work
{
    public enum FenlelixKFZTyp
    {
        TankKG = 1,
        TankLT = 2,
        Flasche = 3,
    }
}
