/*
 * Disposable dialog: Initialize takes a title message id, an auto-print flag, an optional default
 * payment option and an auto-answer flag, and ShowDialog returns a nullable MsSendInfo.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using DortaRia.Common.DB.Enums;
    using DortaRia.Core.FVDB.Message;
    using DortaRia.Core.Messsystem;

    public interface IRegisterSelectionDialog : IDisposable
    {
        IRegisterSelectionDialogViewModel ViewModel { get; }

        void Initialize(MessageID titleMsgId, bool alwaysAutoPrint, ZKonditionenKondi? defaultPaymentOption, bool autoAnswerIfPossible);

        MsSendInfo? ShowDialog();
    }
}
