/*
 * Three permission kinds starting at one; zero matches none of them.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum PermissionTyp
    {
        Page = 1,
        Fahrer = 2,
        Device = 3
    };
}
