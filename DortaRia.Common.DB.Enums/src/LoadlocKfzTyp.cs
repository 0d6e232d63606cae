/*
 * Three options numbered 1 to 3; 0 names none of them.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum LoadlocKfzTyp
    {
        BeladungOben = 1,
        BeladungUnten = 2,
        BeladungEgal = 3
    }
}
