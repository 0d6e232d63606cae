/*
 * Pairs an existing field with a hidden confirmation field that must receive the same value. The
 * constructor copies the original's type, limits, unit and related settings into a new field and
 * subscribes to both fields' PropertyChanged events. Typing into the focused original shows the
 * confirmation field, whose IsValid then tracks whether the two values match as text. When the
 * confirmation field gains focus, the original is switched to Password type. On focus loss or
 * ActionDone, SecondFieldEntryDone restores the type and, on mismatch, clears or restores the
 * original value.
 */
using System;
using System.ComponentModel;
using DortaRia.Common.MobileLogging;
using Dortaria.TextMessage;

#nullable enable
namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldWithDualEntry
    {
        public EditableDataField OriginalField { get; }
        public EditableDataField SecondEntryField { get; }
        public bool RestoreOriginalValueWhenValuesDoNotMatch { get; set; }
        private DataFieldValueType _originalFieldValueType;
        /// <summary>
        /// Stored as an absolute value; zero turns off the tolerance rule in
        /// NeedToHideSecondEntryField.
        /// </summary>
        private readonly decimal _quantityDualEntryThreshold;

        public bool UseSecondEntryField { get; set; }

        public EditableDataFieldWithDualEntry(EditableDataField originalField, decimal quantityDualEntryThreshold = 0)
        {
            OriginalField = originalField;
            _quantityDualEntryThreshold = Math.Abs(quantityDualEntryThreshold);
            SecondEntryField = new EditableDataField
            {
                Title = string.Format(TextMsgNg.DualEntryField_Title, OriginalField.Title),
                ValueType = OriginalField.ValueType,
                MaxLengthBeforeDecimalPlaces = OriginalField.MaxLengthBeforeDecimalPlaces,
                MaxDecimalPlaces = OriginalField.MaxDecimalPlaces,
                Unit = OriginalField.Unit,
                ValidationMessage =
                    string.Format(TextMsgNg.DualEntryField_ValidationMessage, OriginalField.Title),
                Editable = true,
                Visible = false,
                DecimalEditOnFocusAutomaticText = OriginalField.DecimalEditOnFocusAutomaticText,
                LeftAlignTitleToParent = !string.IsNullOrEmpty(OriginalField.Title),
                IsSecondEntryField = true
            };
            UseSecondEntryField = true;
            RegisterDualEntryBehavior();
        }

        private void RegisterDualEntryBehavior()
        {
            OriginalField.PropertyChanged +=
                new PropertyChangedEventHandler((sender, args) =>
                {
                    switch (args.PropertyName)
                    {
                        case "Value":
                        {
                            // Only changes made while the original has focus can show or hide the
                            // confirmation field.
                            if (!OriginalField.HasFocus)
                            {
                                return;
                            }

                            if (NeedToHideSecondEntryField())
                            {
                                HideSecondEntryField();
                                if (string.IsNullOrEmpty(OriginalField.Value?.ToString()))
                                {
                                    OriginalField.RestartInput();
                                }

                                break;
                            }

                            // The confirmation field is shown at the first qualifying change,
                            // empty and invalid so it has to be filled; if the original then holds
                            // at most one character, its input is restarted.
                            if (!SecondEntryField.Visible && UseSecondEntryField)
                            {
                                SecondEntryField.Value = "";
                                SecondEntryField.IsValid = false;
                                SecondEntryField.Visible = true;
                                if (OriginalField.Value?.ToString().Length <= 1)
                                {
                                    OriginalField.RestartInput();
                                }
                            }

                            break;
                        }
                        // A SelectedValue change hides the confirmation field and marks it valid.
                        case "SelectedValue":
                            HideSecondEntryField();
                            break;
                        case "ValueType":
                        {
                            // Password is not copied, since the original holds that type only
                            // temporarily while the confirmation field has focus.
                            if (OriginalField.ValueType != DataFieldValueType.Password &&
                                OriginalField.ValueType != SecondEntryField.ValueType)
                            {
                                SecondEntryField.ValueType = OriginalField.ValueType;
                            }

                            break;
                        }
                        case "MaxLengthBeforeDecimalPlaces":
                        {
                            if (OriginalField.MaxLengthBeforeDecimalPlaces !=
                                SecondEntryField.MaxLengthBeforeDecimalPlaces)
                            {
                                SecondEntryField.MaxLengthBeforeDecimalPlaces =
                                    OriginalField.MaxLengthBeforeDecimalPlaces;
                            }

                            break;
                        }
                        case "MaxDecimalPlaces":
                        {
                            if (OriginalField.MaxDecimalPlaces != SecondEntryField.MaxDecimalPlaces)
                            {
                                SecondEntryField.MaxDecimalPlaces = OriginalField.MaxDecimalPlaces;
                            }

                            break;
                        }
                    }
                });

            SecondEntryField.PropertyChanged +=
                new PropertyChangedEventHandler((sender, args) =>
                {
                    switch (args.PropertyName)
                    {
                        case "Value":
                        {
                            // Values are compared as strings, so decimal 5 matches the text "5",
                            // and two nulls also match.
                            var hasMatchingValues = SecondEntryField.Value?.ToString() ==
                                                    OriginalField.Value?.ToString();
                            if (SecondEntryField.IsValid != hasMatchingValues)
                            {
                                SecondEntryField.IsValid = hasMatchingValues;
                            }

                            break;
                        }
                        // Case order matters: the guarded case handles gaining focus, the plain
                        // one losing it. The original's type is saved first so
                        // SecondFieldEntryDone can restore it.
                        case "HasFocus" when SecondEntryField.HasFocus:
                            _originalFieldValueType = OriginalField.ValueType;
                            OriginalField.ValueType = DataFieldValueType.Password;
                            break;
                        case "HasFocus":
                            SecondFieldEntryDone();
                            break;
                    }
                });

            // Finishing input through ActionDone ends confirmation the same way losing focus does.
            SecondEntryField.ActionDone += SecondFieldEntryDone;
        }

        /// <summary>
        /// On mismatch the confirmation is cleared and the original gets its OriginalValue, when
        /// RestoreOriginalValueWhenValuesDoNotMatch is set, which also marks the confirmation
        /// valid, or otherwise an empty string, with SetValueEmpty raised first for
        /// view-model-backed fields. The confirmation field is hidden in every case.
        /// </summary>
        public void SecondFieldEntryDone()
        {
            OriginalField.ValueType = _originalFieldValueType;
            if (!SecondEntryField.IsValid)
            {
                SecondEntryField.Value = "";
                object valueRestored = RestoreOriginalValueWhenValuesDoNotMatch ? OriginalField.OriginalValue : string.Empty;
                if (OriginalField.UsesViewModelProperty && valueRestored.Equals(string.Empty))
                {
                    OriginalField.SetValueEmpty = true;
                }
                OriginalField.Value = valueRestored;
                if (RestoreOriginalValueWhenValuesDoNotMatch)
                {
                    SecondEntryField.IsValid = true;
                }
            }

            SecondEntryField.Visible = false;
        }

        private void HideSecondEntryField()
        {
            if (SecondEntryField.Visible)
            {
                SecondEntryField.IsValid = true;
                SecondEntryField.Visible = false;
            }
        }

        /// <summary>
        /// True for an empty original, for an auto-complete field whose text equals its selected
        /// value, or when the change stays within the threshold. For example, threshold 2 with
        /// original 10 and new 11.5 gives 1.5 &lt;= 2, so no confirmation is needed. With a
        /// non-zero threshold both values must be boxed decimals for the casts.
        /// </summary>
        private bool NeedToHideSecondEntryField()
        {
            if (string.IsNullOrEmpty(OriginalField.Value?.ToString()))
            {
                return true;
            }

            if (OriginalField is EditableDataFieldAutoComplete field)
            {
                if (field.Value?.ToString() == field.SelectedValue?.ToString())
                {
                    return true;
                }
            }

            return _quantityDualEntryThreshold != 0 &&
                   Math.Abs((decimal)OriginalField.Value - (decimal)OriginalField.OriginalValue) <=
                   _quantityDualEntryThreshold;
        }
    }
}
