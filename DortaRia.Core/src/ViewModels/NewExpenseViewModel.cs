/*
 * The type to record comes from ViewModelParameter1, defaulting to expense; it picks both the kind
 * list loaded from the cash balance and the title of the kind field. Four editable fields bind to
 * the properties through getter and setter lambdas. Amount and SelectedType raise
 * IsPlayButtonEnabled, so the button follows them. Save checks the same condition, writes the
 * trimmed entry, notifies the live data sender and disposes the screen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.CashBalance;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Records a cash disbursement (expense) or a bank transfer, depending on the cash balance type
    /// the screen was opened with: a kind from the type's definitions, an amount above zero, an
    /// optional receipt number and info. The play button stores it in the cash balance.
    /// </summary>
    public class NewExpenseViewModel : DortaRiaBaseViewModel, INewExpenseViewModel
    {
        private readonly CashBalanceType _cashBalanceType;
        private string _receiptNr;
        private decimal _amount;
        private string _info;
        private CashBalanceTypeDefinition _selectedType;

        public NewExpenseViewModel()
        {
            var workContext = UI.Resolve<IWorkContext>();
            // A missing or null parameter gives Expense; any other type shows the bank title on
            // the kind field.
            _cashBalanceType = workContext.GetViewParameterOrDefault<CashBalanceType?>(ViewParameterNotSerialized.ViewModelParameter1)
                               ?? CashBalanceType.Expense;
            Types = CashBalanceDb.LoadCashBalanceTypes(_cashBalanceType);
            // The first kind is preselected; an empty list leaves it null and the play button
            // disabled.
            _selectedType = Types.FirstOrDefault();

            Fields = new ObservableCollection<EditableDataField>
            {
                new EditableDataFieldCombobox(this, nameof(SelectedType), () => SelectedType, t => SelectedType = t as CashBalanceTypeDefinition, false)
                {
                    Title = _cashBalanceType == CashBalanceType.Expense ? TextMsgNg.CashBalance_NewItem_Type : TextMsgNg.CashBalance_NewItem_Bank,
                    ComboboxValues = Types.Cast<object>().ToArray(),
                    Editable = true
                },
                new EditableDataField(this, nameof(Amount), () => Amount, a => Amount = decimal.TryParse(a?.ToString(), out var amount) ? amount : 0m)
                {
                    Title = TextMsgNg.CashBalance_NewItem_Amount,
                    Unit = workContext.DB.svz.WaehrungsBezeichnung,
                    ValueType = DataFieldValueType.Double,
                    MaxDecimalPlaces = 2,
                    Editable = true
                },
                new EditableDataField(this, nameof(ReceiptNr), () => ReceiptNr, r => ReceiptNr = r as string)
                {
                    Title = TextMsgNg.CashBalance_NewItem_ReceiptNr,
                    ValueType = DataFieldValueType.Text,
                    Editable = true
                },
                new EditableDataField(this, nameof(Info), () => Info, i => Info = i as string)
                {
                    Title = TextMsgNg.CashBalance_NewItem_Info,
                    ValueType = DataFieldValueType.Text,
                    Editable = true
                }
            };
        }

        public string ReceiptNr
        {
            get => _receiptNr;
            set => SetProperty(ref _receiptNr, value);
        }

        public decimal Amount
        {
            get => _amount;
            set
            {
                SetProperty(ref _amount, value);
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public string Info
        {
            get => _info;
            set => SetProperty(ref _info, value);
        }

        public List<CashBalanceTypeDefinition> Types { get; set; }

        public CashBalanceTypeDefinition SelectedType
        {
            get => _selectedType;
            set
            {
                SetProperty(ref _selectedType, value);
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public ObservableCollection<EditableDataField> Fields { get; }

        /// <summary>
        /// E.g. Amount 12.50 with a kind chosen enables the button; 0 or a negative amount disables
        /// it.
        /// </summary>
        public bool IsPlayButtonEnabled => Amount > 0 && SelectedType != null;

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(Save, () => IsPlayButtonEnabled);

        public void Save()
        {
            // Checked again because Save is public and can be called without the command.
            if (!IsPlayButtonEnabled)
            {
                return;
            }

            // A blank receipt number and info are stored as empty strings, not null.
            CashBalanceDb.SaveCashBalance(_cashBalanceType, SelectedType.Id, ReceiptNr?.Trim() ?? string.Empty, Amount, Info?.Trim() ?? string.Empty);
            UI.Resolve<IWorkContext>().DB.LiveDataSender?.DataHasChanged();
            Dispose();
        }
    }
}
