/*
 * Signature dialog contract returning the signature bytes and name, with extra fields.
 */
using System;
using System.Collections.Generic;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewContracts
{
	public interface ISignatureDialogViewModel : IDialogViewModel
    {
		List<EditableDataField> Fields { get; }
		bool IsOkEnabled { get; }
		byte[] Signature { get; }
		string SignatureName { get; }
		/// <summary>
		/// Takes extra info lines, a minimum pixel count for the signature, whether a name is
		/// entered, and its default.
		/// </summary>
		void Initialize(IEnumerable<string> additionalInfo, int minPixelSignature, bool enterName, string defaultName);
		/// <summary>
		/// Write-only: the caller supplies the title function.
		/// </summary>
		Func<string> GetRequiredNameTitle { set; }
    }
}
