/*
 * Abstract base for controllers that hold a list of safety-check questions and notify bound views
 * of changes. CreateCheckList turns a DataTable into SafetyCheckValue items and assigns them
 * through SafetyCheckList. That setter raises PropertyChanged and subscribes to each item, so any
 * item change is reported as a change of the whole list. Subclasses supply the info text handling
 * and both LoadSettings overloads, while the constructor that runs decides MaxInfoTextLength.
 */
using DortaRia.Common.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System;
using DortaRia.Core.FVDB.Helper;
using System.Runtime.CompilerServices;
using SafetyState = DortaRia.Core.FVDB.DBEnum.SafetyState;

namespace DortaRia.Core.SafetyCheck
{
    public abstract class SafetyCheckControllerBase : ISafetyCheckController ,INotifyPropertyChanged
    {
        /// <summary>
        /// Every constructor overwrites this -1 before use.
        /// </summary>
        protected int MaxInfoTextLength = -1;
        protected IWorkContext WorkContext;

        /// <summary>
        /// Haupt-Liste der SafetyCheck-Fragen. Setzt PropertyChanged-Handler für einzelne Elemente, um
        /// SafetyCheckList bei Bedarf zu aktualisieren.
        /// </summary>
        public List<SafetyCheckValue> SafetyCheckList
        {
            get => _safetyCheckValues;
            set
            {
                _safetyCheckValues = value;
                OnPropertyChanged(nameof(SafetyCheckList));
                // Each item's own change is re-raised as a SafetyCheckList change, so views bound
                // to the list refresh when a single answer changes.
                foreach (var val in _safetyCheckValues)
                {
                    val.PropertyChanged += (sender, args) =>
                    {
                        OnPropertyChanged(nameof(SafetyCheckList));
                    };
                }
            }
        }


        private List<SafetyCheckValue> _safetyCheckValues;

        public abstract string InfoText { get; set; }
        public abstract bool InfoTextLengthOK { get; }

        public abstract void LoadSettings(DataTable safetyTable);
        public abstract void LoadSettings(List<SafetyCheckValue> list);

        /// <summary>
        /// call dispose if it is no longer needed to free resources
        /// </summary>
        public virtual void Dispose()
        {
            _safetyCheckValues = null;
        }

        /// <summary>
        /// Liest die maximale Infotext-Länge aus den Einstellungen; ist das nicht möglich (z.B. bei Testaufrufen), wird 20 verwendet
        /// </summary>
        public SafetyCheckControllerBase()
        {
            try
            {
                // Reads the limit from the resolved work context's SVZ; any exception, for example
                // when no context can be resolved, leads to the fallback of 20.
                MaxInfoTextLength = UI.Resolve<IWorkContext>().DB.svz.MaxInfoTextLen;
            }
            catch (Exception)
            {
                MaxInfoTextLength = 20;
            }
        }

        public SafetyCheckControllerBase(int maxInfoTextLength)
        {
            MaxInfoTextLength = maxInfoTextLength;
        }
        /// <summary>
        /// The argument is never read; only the fixed limit of 20 is set.
        /// </summary>
        public SafetyCheckControllerBase(object testbed)
        {
            MaxInfoTextLength = 20;
        }
        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #region create source for grid
        protected void CreateCheckList(DataTable safetyTable)
        {
            List<SafetyCheckValue> list = new List<SafetyCheckValue>();
            // Each row must hold an int id, a Text value, a bool state and an int groupID; other
            // column types make the unboxing casts throw InvalidCastException.
            for (int count = 0; count < safetyTable.Rows.Count; count++)
            {
                int id = (int)safetyTable.Rows[count]["id"];
                string text = safetyTable.Rows[count]["Text"].ToString();
                SafetyState state = (SafetyState)(byte)Utils.Utils.boolToInt((bool)safetyTable.Rows[count]["state"]);
                list.Add(new SafetyCheckValue(id, text, state, (Common.DB.Enums.SafetyGroup)(int)safetyTable.Rows[count]["groupID"]));
            }

            // Assigned through the property so the item handlers are attached and PropertyChanged
            // is raised.
            SafetyCheckList = list;
        }
        #endregion
    }
}
