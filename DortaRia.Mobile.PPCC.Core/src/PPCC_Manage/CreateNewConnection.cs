/*
 * Delegate for a parameterless factory that returns a ClientConnectionBase.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    internal delegate ClientConnectionBase CreateNewConnection();
}
