/*
 * Disposable dialog: Initialize takes a title and optional texts, and ShowDialog returns a tuple
 * of an address and a send-email flag.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IEditEmailDialog : IDisposable
    {
        void Initialize(string title, string? startValue = null, string? requiredMessage = null, string? validationMessage = null);

        (string eMailAddress, bool sendEmail) ShowDialog();
    }
}
