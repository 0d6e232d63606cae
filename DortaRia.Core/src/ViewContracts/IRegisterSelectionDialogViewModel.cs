/*
 * Dialog contract for choosing a measurement system register from a list, with an optional auto
 * mode, a message and payment condition text. Callers prepare it through InitPayment and
 * SetMessage.
 */
using System.Collections.Generic;
using DortaRia.Common.DB;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    public interface IRegisterSelectionDialogViewModel : IDialogViewModel
    {
		/// <summary>
		/// Each entry wraps a SetMeasurementSystem in a SelectableItem.
		/// </summary>
		List<SelectableItem<SetMeasurementSystem>> RegisterCollection { get; set; }
		bool IsAutoModeVisible { get; }
		bool IsAutoModeSelected { get; }
		bool IsListVisible { get; }
		bool IsAutoModeEnabled { get; }
		bool IsYesEnabled { get; }
		string Message { get; set; }
		string OptionText { get;}
		string PaymentConditionText { get; }
		bool IsGravityDropVisible { get; }
		IMvxCommand OnItemClickedCommand { get; }
		IMvxCommand ToggleAutoModeCommand { get; }

		/// <summary>
		/// Settable by callers, unlike the other flags in this dialog.
		/// </summary>
		bool AutoAnswerYesIfPossible { get; set; }

		/// <summary>
		/// Takes a ZKonditionenKondi default and a flag for always printing automatically.
		/// </summary>
		void InitPayment(ZKonditionenKondi paymentDefaultOption, bool alwaysAutoPrint);
		/// <summary>
		/// set DialogText from MsgId
		/// </summary>
		/// <param name="msgId">MsgId from enum table</param>
		void SetMessage(MessageID msgId);
	}
}
