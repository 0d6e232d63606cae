/*
 * Dialog whose Dispose is declared on the interface itself rather than taken from IDisposable, so
 * a using statement does not accept this type. InitDialog takes an article list and a SpuelMode,
 * and ShowDialog returns SpuelungsInfo.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System.Collections.Generic;
    using DortaRia.Common.DB.Enums;
    using DortaRia.Core.FVDB.Artikel;
    using DortaRia.Core.Messsystem;
    using DortaRia.Core.Work;

    public interface IFlushDialog
    {
        void InitDialog(List<ArtikelDB.ArtInfo> selectList, SpuelMode mode);

        SpuelungsInfo ShowDialog();

        void Dispose();
    }
}
