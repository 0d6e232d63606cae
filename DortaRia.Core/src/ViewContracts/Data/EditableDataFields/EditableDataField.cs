/*
 * Wraps one displayed form value together with the state a view binds to: title, validity, icon,
 * unit, focus, editability and change highlighting. A field keeps its value in its own _value, or,
 * when built with a view model, reads and writes it through the supplied getter and setter. In
 * that case it re-raises Value whenever the view model reports the watched property name. Every
 * Value write and every matching view model change run the same three updates: icon direction and
 * color, changed-text state against OriginalValue, and numeric Adjustment from the original. User
 * actions reach listeners as plain events exposed through MvvmCross commands.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.Forms;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataField : INotifyPropertyChanged
    {
        /// <summary>
        /// Name compared against the view model's PropertyChanged events; only a match refreshes
        /// this field.
        /// </summary>
        private readonly string _propertyName;
        /// <summary>
        /// Read and write delegates for the view model property. Both stay null with the
        /// parameterless constructor, which is why every call is guarded by UsesViewModelProperty.
        /// </summary>
        protected readonly Func<object> _getValue;
        protected readonly Action<object> _setValue;

        private string _title;
        private bool _hasValueChanged;
        private bool? _validTextColor;

        /// <summary>
        /// Numeric copy of OriginalValue and the baseline for Adjustment. It is null when the field
        /// is not numeric or the original does not parse.
        /// </summary>
        private decimal? _originalValueInDecimal;
        private object _originalValue;
        /// <summary>
        /// Local value store, used when no view model is attached and while SetValueEmpty holds.
        /// </summary>
        protected object _value;

        private object _decimalEditOnFocusAutomaticText;
        private bool _isValid;
        private string _validationMessage;
        private DataFieldValueType _valueType;
        private DataFieldInputMethodType _inputMethodType;
        private int? _maxLengthBeforeDecimalPlaces;
        private int _maxDecimalPlaces;
        private DataFieldIconType _iconType;
        private DataFieldIconColor _iconColor;
        private string _unit;
        private bool _editable;
        private bool _clickable;
        private bool _hasFocus;
        /// <summary>
        /// Backing field of InputFocused. HasFocus writes it directly, so focus changes raise no
        /// InputFocused notification.
        /// </summary>
        public bool _inputFocused;
        private decimal? _adjustment;
        private bool _showAdjustmentWhenValueChanged;
        private bool _hideTruckIcon;
        private bool _showWarningIconWhenNotValid;
        private string _hint;

        public event PropertyChangedEventHandler PropertyChanged;
        public bool IsSecondEntryField { get; set; }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool LeftAlignTitleToParent { get; set; } = true;

        /// <summary>
        /// A new field starts valid, with the warning icon for invalid values switched on.
        /// </summary>
        public EditableDataField()
        {
            IsValid = true;
            _showWarningIconWhenNotValid = true;
        }

        public bool UsesViewModelProperty { get; }

        public bool SetValueEmpty { get; set; }


        /// <summary>
        /// Binds the field to a view model property. UsesViewModelProperty is set first so that the
        /// Value read below goes through getValue.
        /// </summary>
        public EditableDataField(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue) : this()
        {
            UsesViewModelProperty = true;
            _propertyName = propertyName;
            _getValue = getValue;
            _setValue = setValue;
            // Captures the property's current value as the comparison baseline. The decimal
            // baseline is derived only if ValueIsNumber already holds here, so when ValueType is
            // set afterwards, OriginalValue must be assigned again for Adjustment to work.
            OriginalValue = Value;

            if (propertyName != null && viewModel != null)
            {
                // Changes made directly on the view model reach the view through this handler and
                // recompute icon, text color and adjustment just as a Value write does.
                viewModel.PropertyChanged += (_, args) =>
                {
                    if (args.PropertyName == _propertyName)
                    {
                        OnPropertyChanged(nameof(Value));
                        UpdateIcon(Value);
                        UpdateTextColor(Value);
                        UpdateAdjustment(Value);
                    }
                };
            }
        }

        /// <summary>
        /// Read-only binding: the setter does nothing, so a Value write leaves the view model
        /// unchanged. Since the read-back then differs, no Value notification is raised unless the
        /// text exceeds MaxTextInputLength.
        /// </summary>
        public EditableDataField(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue) : this(viewModel, propertyName, getValue, _ => { })
        {
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (_title == value) return;

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Determines whether the data field is enabled and should use two color states.
        /// (ValueState == 1 ==> use highlight color for text).
        /// </summary>
        public int ValueState
        {
            // Not editable gives -1 if also not clickable, otherwise 0. Editable gives 1 only when
            // ChangeTextColorWhenValueChanged is on and HasValueChanged is true, e.g. original "5"
            // and value "6"; every other case gives 0.
            get
            {
                if (!Editable)
                {
                    if (!Clickable)
                    {
                        // disabled
                        return -1;
                    }

                    // default
                    return 0;
                }

                if (ChangeTextColorWhenValueChanged)
                {
                    return HasValueChanged == true ? 1 : 0;
                }

                // default
                return 0;
            }
        }

        /// <summary>
        /// Shall the text color highlight color by used because the current
        /// value is different from the original value?
        /// </summary>
        public bool HasValueChanged
        {
            get => _hasValueChanged;
            set
            {
                _hasValueChanged = value;
                OnPropertyChanged(nameof(HasValueChanged));
            }
        }

        public bool? ValidTextColor
        {
            get { return _validTextColor; }
            set
            {
                _validTextColor = value;
                OnPropertyChanged(nameof(ValidTextColor));
            }
        }

        public bool ChangeTextColorWhenValueChanged { get; set; }

        /// <summary>
        /// The original value. For example, you can show the original value
        /// next to the edit field, and when the value changed in the edit field
        /// it can additionally be highlighted.
        /// </summary>
        public object OriginalValue
        {
            get { return _originalValue; }
            set
            {
                _originalValue = value;

                // Parses the text form, so int 5 and string "5" both give 5m. With a non-numeric
                // type or unparseable text the baseline is cleared, and UpdateAdjustment then
                // leaves Adjustment as it was.
                if (ValueIsNumber && _originalValue != null && decimal.TryParse(_originalValue.ToString(), out var originalValue))
                {
                    _originalValueInDecimal = originalValue;
                    UpdateAdjustment(Value);
                }
                else
                {
                    _originalValueInDecimal = null;
                }
            }
        }

        public object Value
        {
            // While SetValueEmpty is set, the local _value wins even for view model fields, so the
            // empty text from MakeInputEmpty is shown instead of the view model's value.
            get => UsesViewModelProperty && !SetValueEmpty ? _getValue() : _value;
            set
            {
                // Reset value to handle empty values
                if (!string.IsNullOrEmpty(value?.ToString()))
                {
                    SetValueEmpty = false;
                }

                // Forced-empty path: pushes the value to the view model and also stores it
                // locally, because the getter reads _value until SetValueEmpty clears. It notifies
                // without an equality check.
                if (UsesViewModelProperty && SetValueEmpty)
                {
                    _setValue(value);
                    _value = value;
                    OnPropertyChanged(nameof(Value));
                }
                else
                {
                    // Ignore if the same Value is set (otherwise Keyboard keeps reopening)
                    if (Equals(Value, value))
                    {
                        // Returning here also skips the icon, text color and adjustment updates
                        // below.
                        return;
                    }

                    if (UsesViewModelProperty)
                    {
                        // notify anyway if the input has exceeded MaxTextInputLength
                        bool inputExceededMaxLength = false;
                        // Strings longer than MaxTextInputLength are not passed on; with a limit
                        // of 4, "12345" is dropped. The notification below then makes the view
                        // re-read the stored value.
                        if (MaxTextInputLength.HasValue && value is string s)
                        {
                            if (s.Length > MaxTextInputLength)
                            {
                                inputExceededMaxLength = true;
                            }
                            else
                            {
                                _setValue(value);
                            }
                        }
                        else
                        {
                            _setValue(value);
                        }

                        // The read-back after _setValue decides whether to notify. A notification
                        // goes out when the view model took the value or when over-long input was
                        // refused. A setter that stores a different form, such as int 5 for "5",
                        // produces none here.
                        if (Equals(Value, value) || inputExceededMaxLength)
                        {
                            OnPropertyChanged(nameof(Value));
                        }
                    }
                    else
                    {
                        // data field is not marked as invalid if m input length is longer than MaxTextInputLength
                        if (value is not string stringValue || !MaxTextInputLength.HasValue || stringValue.Length <= MaxTextInputLength)
                        {
                            _value = value; // only allow setting the value if m input length is leer or equal then MaxTextInputLength
                        }
                        // Notifies even when over-long text was refused, so the view shows the
                        // kept _value again.
                        OnPropertyChanged(nameof(Value));
                    }
                }
                // Icon and adjustment use the incoming value, while text color reads Value back
                // and so reflects what was actually stored.
                UpdateIcon(value);
                UpdateTextColor(Value);
                UpdateAdjustment(value);
            }
        }

        /// <summary>
        /// Clears the shown input without depending on the view model holding an empty value: the
        /// flag makes the setter store "" locally as well as pass it on, and the getter return it.
        /// </summary>
        public void MakeInputEmpty()
        {
            SetValueEmpty = true;
            Value = "";
        }

        /// <summary>
        /// Null and whitespace-only text both count as empty.
        /// </summary>
        public virtual bool IsValueEmpty => string.IsNullOrWhiteSpace(Value?.ToString());

        public object DecimalEditOnFocusAutomaticText
        {
            get { return _decimalEditOnFocusAutomaticText; }
            set
            {
                if (_decimalEditOnFocusAutomaticText == value) return;

                _decimalEditOnFocusAutomaticText = value;
                OnPropertyChanged(nameof(DecimalEditOnFocusAutomaticText));
            }
        }

        public object Tag { get; set; }

        public virtual bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public string ValidationMessage
        {
            get { return _validationMessage; }
            set
            {
                if (_validationMessage != value)
                {
                    _validationMessage = value;
                    OnPropertyChanged(nameof(ValidationMessage));
                }
            }
        }

        /// <summary>
        /// A new command is created on every read; executing it does nothing while
        /// ValidationMessage is empty.
        /// </summary>
        public IMvxCommand ShowValidationMessageCommand => new MvxCommand(ShowValidationMessage);
        public void ShowValidationMessage()
        {
            if (!string.IsNullOrEmpty(ValidationMessage))
            {
                // With a title, the localized format text filled with the title is put before the
                // message; without one, only the message is shown.
                string text = !string.IsNullOrEmpty(Title) ? string.Format(TextMsgNg.EditableDataField_ValidationMessage, Title) : "";
                text += ValidationMessage;
                UI.Resolve<IStatusBarNotify>().SetStatusText(text);
            }
        }

        public DataFieldValueType ValueType
        {
            get { return _valueType; }
            set
            {
                if (_valueType != value)
                {
                    _valueType = value;
                    OnPropertyChanged(nameof(ValueType));
                }
            }
        }

        public DataFieldInputMethodType InputMethodType
        {
            get { return _inputMethodType; }
            set
            {
                if (_inputMethodType == value) return;

                _inputMethodType = value;
                OnPropertyChanged(nameof(InputMethodType));
            }
        }

        /// <summary>
        /// Int and Double count as numeric; only numeric fields get icon direction updates and
        /// adjustments.
        /// </summary>
        public bool ValueIsNumber => (ValueType == DataFieldValueType.Int) || (ValueType == DataFieldValueType.Double);

        /// <summary>
        /// The maximum of characters that are accepted from a text edit
        /// field (so the length of the string that the data field must hold).
        ///
        /// Use this when two columns from the database are combined when
        /// displayed as text (e.g. SW to show switch location).
        /// </summary>
        public int? MaxTextInputLength { get; set; }

        /// <summary>
        /// Maxmimum of numbers before the decimal seperator if on the right
        /// of the decimal seperator is ether 0 or more digits (MaxDecimalPlaces).
        /// </summary>
        public int? MaxLengthBeforeDecimalPlaces
        {
            get { return _maxLengthBeforeDecimalPlaces; }
            set
            {
                _maxLengthBeforeDecimalPlaces = value;
                OnPropertyChanged(nameof(MaxLengthBeforeDecimalPlaces));
            }
        }

        public int MaxDecimalPlaces
        {
            get { return _maxDecimalPlaces; }
            set
            {
                _maxDecimalPlaces = value;
                OnPropertyChanged(nameof(MaxDecimalPlaces));
            }
        }

        private bool _allowNegativeValue = true;
        public bool AllowNegativeValue
        {
            get { return _allowNegativeValue; }
            set
            {
                _allowNegativeValue = value;
                OnPropertyChanged(nameof(AllowNegativeValue));
            }
        }

        public DataFieldIcon Icon { get; set; }
        public DataFieldIconType IconType
        {
            get => _iconType;
            set
            {
                _iconType = value;
                // Recomputes direction and color for the new type; IconType itself raises no
                // change notification.
                UpdateIcon(Value);
            }
        }

        public DataFieldIconColor IconColor
        {
            get => _iconColor;
            set
            {
                if (_iconColor == value) return;

                _iconColor = value;
                OnPropertyChanged(nameof(IconColor));
            }
        }

        public bool IconClickableWhenNotEditable { get; set; }

        public string Unit
        {
            get => _unit;
            set
            {
                _unit = value;
                OnPropertyChanged(nameof(Unit));
            }
        }

        public virtual bool Editable
        {
            get => _editable;
            set
            {
                _editable = value;
                OnPropertyChanged(nameof(Editable));
                // ValueState is derived from Editable and Clickable, so both setters also announce
                // it.
                OnPropertyChanged(nameof(ValueState));
            }
        }

        public bool Clickable
        {
            get => _clickable;
            set
            {
                _clickable = value;
                OnPropertyChanged(nameof(Clickable));
                OnPropertyChanged(nameof(ValueState));
            }
        }

        public event Action OnFocusLost;
        public bool HasFocus
        {
            get { return _hasFocus; }
            set
            {
                // Only real transitions go on, so OnFocusLost fires once per loss of focus.
                if (_hasFocus == value)
                {
                    return;
                }

                _hasFocus = value;
                if (!_hasFocus)
                {
                    // OnFocusLost runs before the HasFocus notification is raised.
                    OnFocusLost?.Invoke();
                }

                _inputFocused = _hasFocus;
                OnPropertyChanged(nameof(HasFocus));
            }
        }

        public bool InputFocused
        {
            get { return _inputFocused; }
            private set
            {
                _inputFocused = value;
                OnPropertyChanged(nameof(InputFocused));
            }
        }

        private bool _visible = true;
        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value)
                    return;
                _visible = value;
                OnPropertyChanged(nameof(Visible));
            }
        }

        public void RequestFocus()
        {
            // RequestFocus and ClearFocus are the only writers that raise InputFocused
            // notifications.
            InputFocused = true;
        }

        public void ClearFocus()
        {
            InputFocused = false;
        }

        public decimal? Adjustment
        {
            get => _adjustment;
            set
            {
                if (_adjustment == value)
                {
                    return;
                }

                _adjustment = value;
                OnPropertyChanged(nameof(Adjustment));
            }
        }

        public bool ShowAdjustmentWhenValueChanged
        {
            get => _showAdjustmentWhenValueChanged;
            set
            {
                if (_showAdjustmentWhenValueChanged == value)
                {
                    return;
                }

                _showAdjustmentWhenValueChanged = value;
                OnPropertyChanged(nameof(ShowAdjustmentWhenValueChanged));
            }
        }

        public event Action ActionDone;
        /// <summary>
        /// Each read creates a new command; the event is raised only if a handler is attached.
        /// </summary>
        public IMvxCommand ActionDoneCommand => new MvxCommand(() => ActionDone?.Invoke());

        public event Action ActionNext;
        public IMvxCommand ActionNextCommand => new MvxCommand(() => ActionNext?.Invoke());

        public event Action UnitClick;
        public IMvxCommand UnitClickCommand => new MvxCommand(() => UnitClick?.Invoke());

        public event Action IconClick;
        public IMvxCommand IconClickCommand => new MvxCommand(() =>
        {
            // Icon taps go through when the field is editable, or when
            // IconClickableWhenNotEditable allows them on a read-only field.
            if (Editable || IconClickableWhenNotEditable)
            {
                IconClick?.Invoke();
            }
        });

        public event Action TextClick;
        public IMvxCommand TextClickCommand => new MvxCommand(() =>
        {
            // Text taps are ignored unless Clickable is set.
            if (Clickable)
            {
                TextClick?.Invoke();
            }
        });

        /// <summary>
        /// Empty is the only icon type that hides the icon, and UpdateIcon stops early for it.
        /// </summary>
        public bool IconVisible => IconType != DataFieldIconType.Empty;
        public bool HideTruckIcon
        {
            get => _hideTruckIcon;
            set
            {
                _hideTruckIcon = value;
                OnPropertyChanged(nameof(HideTruckIcon));
            }
        }
        /// <summary>
        /// Plain property; UpdateIcon raises its notification itself when the direction flips.
        /// </summary>
        public bool IconDirectionLeft { get; set; }

        public bool ShowWarningIconWhenNotValid
        {
            get { return _showWarningIconWhenNotValid; }
            set
            {
                if (_showWarningIconWhenNotValid == value) return;

                _showWarningIconWhenNotValid = value;
                OnPropertyChanged(nameof(ShowWarningIconWhenNotValid));
            }
        }

        /// <summary>
        /// Serves only as a changing counter for the view; RestartInput increments it.
        /// </summary>
        public int RestartInputTrigger { get; set; }

        /// <summary>
        /// Changes RestartInputTrigger to use to restart edit input.
        /// otherwise Android will not change the content of the input field.
        /// Dirty, but it works.
        /// Currently used for switch and SKU input.
        /// </summary>
        public void RestartInput()
        {
            RestartInputTrigger++;

            // The notification is scheduled through Task.Run and UI.RunOnUiThread, so it is not
            // raised inside this call.
            Task.Run(() =>
            {
                return UI.RunOnUiThread(() =>
                {
                    OnPropertyChanged(nameof(RestartInputTrigger));
                });
            });
        }

        public string Hint
        {
            get { return _hint; }
            set
            {
                if (_hint == value)
                    return;
                _hint = value;
                OnPropertyChanged(nameof(Hint));
            }
        }

        /// <summary>
        /// Sets icon direction from the sign of the value text and a color per icon type, for
        /// numeric fields with a visible icon only.
        /// </summary>
        protected void UpdateIcon(object newValue)
        {
            if (!IconVisible || !ValueIsNumber) return;

            // Sign test on the text: "-3" gives true, while "3", "0" and null give false.
            var iconDirectionLeft = (newValue != null && newValue.ToString().StartsWith("-"));
            var newIconDirectionLeft = false;
            // Empties: positive values point right in red; zero and negative values point left in
            // green, e.g. "5" red right, "0" green left. Unparseable text counts as positive
            // unless it starts with "-".
            if (IconType == DataFieldIconType.Empties)
            {
                var valueGreaterThanZero = !iconDirectionLeft;
                if (decimal.TryParse(newValue?.ToString(), out decimal newValueGreaterThanZero))
                {
                    valueGreaterThanZero = newValueGreaterThanZero > 0;
                }
                newIconDirectionLeft = !valueGreaterThanZero;
                IconColor = valueGreaterThanZero ? DataFieldIconColor.Red : DataFieldIconColor.Green;
            }
            else if (IconType == DataFieldIconType.Loading)
            {
                // Loading inverts the sign rule: "-3" points right and "3" points left.
                newIconDirectionLeft = !iconDirectionLeft; // switch icons when direction changed
            }
            else
            {
                newIconDirectionLeft = iconDirectionLeft;
            }

            if (IconType != DataFieldIconType.Empties)
            {
                // Other types are colored only by sign: Black for "-" values, Default otherwise.
                IconColor = iconDirectionLeft ? DataFieldIconColor.Black : DataFieldIconColor.Default;
            }

            // Notifies only when the direction actually flips.
            if (newIconDirectionLeft != IconDirectionLeft)
            {
                IconDirectionLeft = newIconDirectionLeft;
                OnPropertyChanged(nameof(IconDirectionLeft));
            }
        }

        /// <summary>
        /// Compares text forms, so int 5 and "5" count as unchanged. ValueState is re-announced
        /// because it derives from HasValueChanged.
        /// </summary>
        private void UpdateTextColor(object newValue)
        {
            if (ChangeTextColorWhenValueChanged)
            {
                HasValueChanged = OriginalValue?.ToString() != newValue?.ToString();
                OnPropertyChanged(nameof(ValueState));
            }
        }

        private void UpdateAdjustment(object newValue)
        {
            if (!ShowAdjustmentWhenValueChanged || !ValueIsNumber || !_originalValueInDecimal.HasValue)
            {
                return;
            }

            // A failed parse leaves 0, so empty input with original 10 gives an adjustment of -10.
            // With original 10, new "12.5" gives 2.5, and new "10" gives 0, which clears
            // Adjustment to null.
            decimal.TryParse(newValue?.ToString(), out var newValueInDecimal);
            var newAdjustment = newValueInDecimal - _originalValueInDecimal.Value;
            if (newAdjustment != 0m)
            {
                Adjustment = newAdjustment;
            }
            else
            {
                Adjustment = null;
            }
        }
        public void RefreshValidity()
        {
            // Raises a Value notification without changing the value, so bound views read it
            // again.
            OnPropertyChanged(nameof(Value));
        }
    }
}
