/*
 * Shows next-voucher information for a selected Firma and BereichsTyp. The parameterless
 * constructor loads every Firma from the registry's FirmenListe, selects the one with ID 1 and
 * loads that Firma's range types. Assigning FirmValue reloads the types and reselects the first
 * one. Assigning TypeValue looks up the next free number, the reserve count and the reserve
 * status, and maps them to VoucherState. _firms and FirmComboboxValues, and likewise _types and
 * _typesCombo, are parallel lists kept in step by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FVCore.Ng;
using MvvmCross.Commands;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSettingsVoucher : EditableDataField
    {
        public object FirmValue
        {
            get => _firmValue;
            set
            {
                _firmValue = value;

                // The value must be one of FirmComboboxValues; otherwise IndexOf returns -1 and
                // the indexing below throws. With duplicate names the first match wins.
                _firmSelectedIndex = Array.IndexOf(FirmComboboxValues, value);

                LoadBelegBereichtTyp(_firms[_firmSelectedIndex]);

                // The new type list is published and notified before the first type is selected,
                // so bindings already hold the entry they are told to select.
                TypeComboboxValue = _typesCombo.ToArray();
                OnPropertyChanged(nameof(TypeComboboxValue));
                TypeValue = _typesCombo[_typeSelectedIndex];

                OnPropertyChanged(nameof(FirmValue));
                OnPropertyChanged(nameof(TypeValue));
            }
        }
        public object TypeValue
        {
            get => _typeValue;
            set
            {
                _typeValue = value;

                // The value must be an entry of _typesCombo; its index also serves as the index
                // into _types.
                _typeSelectedIndex = _typesCombo.IndexOf(value);

                // With the parallel lists, only the empty placeholder added by
                // LoadBelegBereichtTyp gets here: its index 0 equals the count of the empty _types
                // list, so the state becomes 3 without querying the Firma.
                if (_typeSelectedIndex >= _types.Count)
                {
                    VoucherState = 3;
                    OnPropertyChanged(nameof(TypeValue));
                    OnPropertyChanged(nameof(VoucherState));
                    return;
                }

                var firma = _firms[_firmSelectedIndex];
                var type = _types[_typeSelectedIndex];

                var nextFreeVoucherNr = firma.GetInfoNextFreeBelegNr(type);
                var freeVoucherCount = firma.getBelegBereichReserve(type).Count;

                // A next free number of zero or less gives state 3 and leaves both texts as they
                // were.
                if (nextFreeVoucherNr > 0)
                {
                    VoucherText = nextFreeVoucherNr.ToString();
                    FreeVouchersText = freeVoucherCount.ToString();

                    var res = firma.getBelegBereichReserve(type);
                    // ok maps to 1, knapp and lastNr to 2, and the other listed statuses to 3; an
                    // unlisted status is logged and keeps the previous state.
                    switch (res.Status)
                    {
                        case Firma.BelegNrBereich.ok:
                            VoucherState = 1;
                            break;
                        case Firma.BelegNrBereich.knapp:
                        case Firma.BelegNrBereich.lastNr:
                            VoucherState = 2;
                            break;
                        case Firma.BelegNrBereich.err:
                        case Firma.BelegNrBereich.noCheck:
                        case Firma.BelegNrBereich.noDBEntry:
                        case Firma.BelegNrBereich.verbraucht:
                            VoucherState = 3;
                            break;
                        default:
                            Log.ErrorSwitchIncomplete(res.Status, this, nameof(TypeValue));
                            break;
                    }
                }
                else
                {
                    VoucherState = 3;
                }

                OnPropertyChanged(nameof(TypeValue));
                OnPropertyChanged(nameof(VoucherState));
            }
        }


        private List<Firma> _firms;

        private object _firmValue;
        private int _firmSelectedIndex = -1;
        public object[] FirmComboboxValues { get; set; }


        private List<BereichsTyp> _types;
        private List<object> _typesCombo;
        private object _typeValue;
        private int _typeSelectedIndex = -1;
        public object[] TypeComboboxValue { get; set; }

        /// <summary>
        /// Example layout: the next-voucher label with 123 and " (Normal)" on the first line, then
        /// the all-free label with the count. It needs a loaded type list and a selected type.
        /// </summary>
        public string Details =>
            $"{VoucherText} ({_typesCombo[_typeSelectedIndex]}){Environment.NewLine}{FreeVouchersText}";

        public int VoucherState { get; set; }

        private string _voucherText;
        public string VoucherText
        {
            // Shows "-" after the TextMsgNg label until a number has been set.
            get => TextMsgNg.Settings_Info_voucher_nextvoucher + (_voucherText ?? "-");
            set
            {
                _voucherText = value;
                OnPropertyChanged(nameof(VoucherText));
                OnPropertyChanged(nameof(Details));
            }
        }

        private string _freeVouchersText;
        public string FreeVouchersText
        {
            get => TextMsgNg.Settings_Info_voucher_allfree + (_freeVouchersText ?? "-");
            set
            {
                _freeVouchersText = value;
                OnPropertyChanged(nameof(FreeVouchersText));
                OnPropertyChanged(nameof(Details));
            }
        }

        private bool _isExpanded = true;
        public IMvxCommand ShowMoreOrLessCommand => new MvxCommand(ShowMoreOrLess);
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// FirmValue's setter already reloads the types and selects the first one, so the reload
        /// and TypeValue assignment that follow repeat that work for the same Firma. With no Firma
        /// loaded the index stays -1 and the indexing throws.
        /// </summary>
        public EditableDataFieldSettingsVoucher()
        {
            LoadFirmen();
            FirmComboboxValues = _firms.Select(firm => firm.Name).ToArray();
            FirmValue = _firms[_firmSelectedIndex].Name;

            LoadBelegBereichtTyp(_firms[_firmSelectedIndex]);

            TypeComboboxValue = _typesCombo.ToArray();
            TypeValue = _typesCombo[_typeSelectedIndex];
        }

        /// <summary>
        /// This constructor and the next load no Firma or type lists; FirmValue, TypeValue and
        /// Details depend on those lists.
        /// </summary>
        public EditableDataFieldSettingsVoucher(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldSettingsVoucher(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        private void ShowMoreOrLess()
        {
            IsExpanded = !IsExpanded;
        }

        /// <summary>
        /// Rebuilds _firms in the enumeration order of FirmenListe.Firmen and records the position
        /// of the Firma with ID 1, the last one if several match, defaulting to 0. When there is no
        /// Firma at all, _firmSelectedIndex is left unchanged.
        /// </summary>
        private void LoadFirmen()
        {
            var firmenListe = FvRegistry.Resolve<FirmenListe>();
            var selectedItemPos = 0;

            if (_firms == null)
            {
                _firms = new List<Firma>();
            }
            else
            {
                _firms.Clear();
            }
            int i = 0;
            foreach (Firma firm in firmenListe.Firmen.Values)
            {
                if (1 == firm.ID)
                {
                    selectedItemPos = i;
                }

                i++;
                _firms.Add(firm);
            }

            if (_firms.Count > 0)
            {
                _firmSelectedIndex = selectedItemPos;
            }
        }

        /// <summary>
        /// Rebuilds the parallel lists from the keys of InitBelegBereich; each known BereichsTyp
        /// adds a label and itself at the same index. For example, keys kaution and verkauf give
        /// the labels Kaution and Normal. Unknown keys are logged and skipped in both lists so they
        /// stay aligned.
        /// </summary>
        private void LoadBelegBereichtTyp(Firma selectedFirma)
        {
            var workContext = UI.Resolve<IWorkContext>();

            if (_types == null)
            {
                _types = new List<BereichsTyp>();
            }
            else
            {
                _types.Clear();
            }

            if (_typesCombo == null)
            {
                _typesCombo = new List<object>();
            }
            else
            {
                _typesCombo.Clear();
            }

            foreach (BereichsTyp typeEnum in selectedFirma.InitBelegBereich.Keys)
            {
                switch (typeEnum)
                {
                    case BereichsTyp.verkauf:
                        _typesCombo.Add($"Normal");
                        _types.Add(typeEnum);
                        break;
                    case BereichsTyp.kaution:
                        _typesCombo.Add($"Kaution");
                        _types.Add(typeEnum);
                        break;
                    case BereichsTyp.motorgas:
                        _typesCombo.Add($"Motorgas");
                        _types.Add(typeEnum);
                        break;
                    default:
                        Log.ErrorSwitchIncomplete(typeEnum, this, nameof(LoadBelegBereichtTyp));
                        break;
                }
            }

            if (_typesCombo.Count > 0)
            {
                _typeSelectedIndex = 0;
            }
            else
            {
                // With no known types, a single empty entry is added so the combobox still has
                // something to show. _types stays empty, so TypeValue treats that entry as having
                // no usable range.
                _typesCombo.Add("");
                _typeSelectedIndex = 0;
            }
        }
    }
}
