/*
 * Collects a drawn signature with optional read-only info lines and an optional name field, and
 * decides when OK may be pressed. Initialize builds the Fields list in a fixed order: one fixed
 * line per info text, then the name field when asked for, then the signature field. The setters of
 * the name and signature fields write into the private state and raise IsOkEnabled, so the OK
 * button follows each stroke and keystroke. Signature turns the stored points into bytes, using
 * the size of the signature field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.Signature;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Signature with optional info lines and signer's name. OK needs at least the minimum number of
/// signature points and, when asked for, a name. Signature is the drawn signature as image bytes.
/// </summary>
public class SignatureDialogViewModel : DortaRiaBaseViewModel, ISignatureDialogViewModel
{
    private PointF[] _points;
    private string _signatureName;
    private int _minPixelSignature;
    private bool _enterName;
    private EditableDataFieldSignature _signatureField;

    public List<EditableDataField> Fields { get; } = new List<EditableDataField>();

    /// <summary>
    /// At least one point is always needed, even with a minimum of zero or less. For example, a
    /// minimum of 0 needs 1 point, and a minimum of 50 with 49 points stays disabled. A name made
    /// only of spaces does not count.
    /// </summary>
    public bool IsOkEnabled =>
        (_points?.Length ?? 0) >= Math.Max(1, _minPixelSignature)
        && (!_enterName || !string.IsNullOrWhiteSpace(_signatureName));

    public byte[] Signature => _points == null || _signatureField == null
        ? null
        : SignatureHelper.ConvertToSignature(_points, _signatureField.GetWidth(), _signatureField.GetHeight());

    public string SignatureName => _signatureName?.Trim();

    /// <summary>
    /// Read during Initialize, so it must be set before that call to change the title of the name
    /// field.
    /// </summary>
    public Func<string> GetRequiredNameTitle { private get; set; }

    public void Initialize(IEnumerable<string> additionalInfo, int minPixelSignature, bool enterName, string defaultName)
    {
        _minPixelSignature = minPixelSignature;
        _enterName = enterName;
        _signatureName = defaultName;
        // Clears any earlier stroke so that a reused dialog starts with OK disabled.
        _points = null;
        Fields.Clear();

        foreach (var info in additionalInfo ?? Enumerable.Empty<string>())
        {
            Fields.Add(new EditableDataField { Value = info, Editable = false });
        }

        if (enterName)
        {
            Fields.Add(new EditableDataField(this, nameof(SignatureName), () => _signatureName, value =>
            {
                _signatureName = value as string;
                RaisePropertyChanged(nameof(IsOkEnabled));
            })
            {
                Title = GetRequiredNameTitle?.Invoke() ?? TextMsgNg.Signature_Name,
                ValueType = DataFieldValueType.Text,
                Editable = true
            });
        }

        _signatureField = new EditableDataFieldSignature(this, null, () => _points, value =>
        {
            _points = value as PointF[];
            RaisePropertyChanged(nameof(IsOkEnabled));
        })
        {
            Title = TextMsgNg.Signature_DialogTitle,
            Editable = true
        };
        Fields.Add(_signatureField);
        RaiseAllPropertiesChanged();
    }
}
