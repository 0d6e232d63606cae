/*
 * Safety check state: a list of SafetyCheckValue items and an info text with a length flag. It can
 * be loaded from a DataTable or from a ready list, and raises property change notifications.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.SafetyCheck
{
    public interface ISafetyCheckController : INotifyPropertyChanged
    {
        List<SafetyCheckValue> SafetyCheckList { get; set; }
        string InfoText { get; set; }
        bool InfoTextLengthOK { get; }

        void Dispose();
        void LoadSettings(DataTable safetyTable);
        void LoadSettings(List<SafetyCheckValue> list);
    }
}
