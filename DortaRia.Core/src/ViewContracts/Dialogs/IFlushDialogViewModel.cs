/*
 * Extends the editable-field list view model with source and target article lists, From and To
 * combo box settings, and a settable SpuelungsInfo. It adds an OK-enabled flag, an InitDialog with
 * the same signature as the dialog's, and Store.
 */
using MvvmCross.Commands;
using System.Collections.Generic;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IFlushDialogViewModel : IEditableFieldListDialogViewModel
    {
        List<ArtikelDB.ArtInfo> ArtInfoListFrom { get; set; }
        List<UmwandelArtikel> ArtInfoListTo { get; set; }
        EditableDataFieldSettingsCombobox From { get; }
        EditableDataFieldSettingsCombobox To { get; }
        SpuelungsInfo FlushInfo { get; set; }
        bool IsOkEnabled { get; set; }
        void InitDialog(List<ArtikelDB.ArtInfo> selectList, SpuelMode mode);

        void Store();
    }
}
