/*
 * Displays a list of detail lines in a short or long form that the user can toggle. Details splits
 * the lines into ShortDetails, the first two lines, and LongDetails, all lines but only when there
 * are more than two. Their private setters push whichever form IsShortSource selects into
 * UIDetails, the bound display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSettingsText : EditableDataField
    {
        private List<string> _details;
        private string _uiDetails;
        private string _shortDetails;
        private string _longDetails;
        private bool _isShortSource = true;

        public EditableDataFieldSettingsText()
        {
        }

        public EditableDataFieldSettingsText(INotifyPropertyChanged viewModel, string propertyName,
            Func<object?> getValue, Action<object?> setValue)
            : base(viewModel, propertyName, getValue, setValue)
        {
        }

        public EditableDataFieldSettingsText(INotifyPropertyChanged viewModel, string propertyName,
            Func<object?> getValue)
            : base(viewModel, propertyName, getValue)
        {
        }

        public List<string> Details
        {
            get => _details;
            set
            {
                // Reassigning the same list instance or assigning an empty list changes nothing; a
                // null value throws, because Equals is called on it.
                if (value.Equals(_details) || value.Count < 1)
                {
                    return;
                }

                _details = value;

                // For example, [A, B, C] gives the short text "A\nB" and the long text "A\nB\nC",
                // while [A, B] gives the short text "A\nB" and no long form.
                switch (_details.Count)
                {
                    case 1:
                        // Short is set before long so that, if the long form was showing and the
                        // new list has none, the LongDetails setter falls back to short mode and
                        // displays the already updated short text.
                        ShortDetails = _details[0];
                        LongDetails = null;
                        break;
                    case 2:
                        ShortDetails = string.Join("\n", _details.GetRange(0, 2).ToArray());
                        LongDetails = null;
                        break;
                    default:

                        if (_details.Count > 2)
                        {
                            ShortDetails = string.Join("\n", _details.GetRange(0, 2).ToArray());
                            LongDetails = string.Join("\n", _details.ToArray());
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Sets one short line and drops the long form, skipping the empty and equality checks that
        /// Details applies.
        /// </summary>
        public string Detail
        {
            get => ShortDetails;
            set
            {
                ShortDetails = value;
                LongDetails = null;
            }
        }

        private string LongDetails
        {
            get => _longDetails;
            set
            {
                _longDetails = value;
                OnPropertyChanged(nameof(IsMultiline));
                // In long mode a null long text switches back to short mode; in both cases the
                // display is refreshed.
                if (!IsShortSource)
                {
                    if (_longDetails == null)
                    {
                        IsShortSource = true;
                    }

                    UIDetails = IsShortSource ? _shortDetails : _longDetails;
                }
            }
        }

        private string ShortDetails
        {
            get => _shortDetails;
            set
            {
                _shortDetails = value;
                // In long mode the new short text is only stored until the user toggles back.
                if (IsShortSource)
                {
                    UIDetails = _shortDetails;
                }
            }
        }

        public string UIDetails
        {
            get => _uiDetails;
            set
            {
                _uiDetails = value;
                OnPropertyChanged(nameof(UIDetails));
            }
        }

        public bool IsShortSource
        {
            get => _isShortSource;
            set
            {
                _isShortSource = value;
                OnPropertyChanged(nameof(IsShortSource));
            }
        }

        public bool IsMultiline => LongDetails != null;

        public IMvxCommand ShowMoreOrLessCommand => new MvxCommand(ShowMoreOrLess);

        private void ShowMoreOrLess()
        {
            if (!IsMultiline)
            {
                return;
            }

            // The display is switched before the flag flips: in short mode it shows LongDetails
            // and IsShortSource then becomes false.
            UIDetails = IsShortSource ? LongDetails : ShortDetails;
            IsShortSource = !IsShortSource;
        }
    }
}
