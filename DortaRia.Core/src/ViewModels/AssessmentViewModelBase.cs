/*
 * Turns an assessment form into tabbed sections of editable fields and keeps which sections and
 * fields are visible, and whether each is complete, up to date as answers change. CreateFields
 * builds one tab per section and one editor per field, each editor reading and writing the field's
 * Result. Every value change rebuilds JavaScript variable declarations from all named fields and
 * asks the evaluator to re-check the section and field conditions, which insert or remove tabs and
 * shown fields in form order. Completeness checks then set each tab's check mark and whether the
 * play button is enabled, and the play button moves to the next tab or finishes and saves. Derived
 * classes must set _currentAssessmentForm before calling CreateFields and must implement Save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using MvvmCross.Commands;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Assessment.Data;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;


namespace DortaRia.Core.ViewModels
{
    public abstract class AssessmentViewModelBase : DortaRiaBaseViewModel, IAssessmentViewModel
    {
        /// <summary>
        /// Visible sections only, kept in the same order as the form's sections; the insert logic
        /// in CheckSectionConditions relies on that order.
        /// </summary>
        public ObservableCollection<TabControlItem> Tabs { get; set; } = new ObservableCollection<TabControlItem>();
        /// <summary>
        /// Resolved once in the constructor and disposed together with the view model in Dispose.
        /// </summary>
        private readonly IJavaScriptEvaluator _evaluator;
        protected ObservableCollection<EditableDataField> _currentSectionShownFields;
        protected AssessmentForm _currentAssessmentForm;
        private bool _isPlayButtonEnabled;

        protected AssessmentViewModelBase()
        {
            _evaluator = UI.Resolve<IJavaScriptEvaluator>();
        }

        /// <summary>
        /// Raised at the end of SelectSection, after the shown fields and completeness are already
        /// updated.
        /// </summary>
        public event Action OnSelectedTabChanged;

        public ObservableCollection<EditableDataField> CurrentSectionShownFields
        {
            get { return _currentSectionShownFields; }
            set
            {
                _currentSectionShownFields = value;
                RaisePropertyChanged(() => CurrentSectionShownFields);
            }
        }

        public string AssessmentName => _currentAssessmentForm?.Name;

        /// <summary>
        /// Marks only the given tab active and rebuilds the bound field list from the section's
        /// visible fields that have an editor, keeping their form order.
        /// </summary>
        protected void SelectSection(TabControlItem tab, AssessmentSection section)
        {
            InactivateAllTabs();

            tab.IsActive = true;

            CurrentSectionShownFields = new ObservableCollection<EditableDataField>(section.Fields
                .Where(f => f.EditableDataField != null && f.Visible)
                .Select(f => f.EditableDataField));

            // A spacer always ends the list, and it is included in the completeness check below
            // like any other entry.
            CurrentSectionShownFields.Add(new EditableDataFieldSpace());

            CheckSectionCompleteness(CurrentSectionShownFields, tab);

            OnSelectedTabChanged?.Invoke();
        }

        private void InactivateAllTabs()
        {
            foreach (var tb in Tabs)
                tb.IsActive = false;
        }

        /// <summary>
        /// Does nothing when there is no form or it has no sections; otherwise the form must have
        /// at least one section, because the final selection calls First on both lists.
        /// </summary>
        public void CreateFields()
        {
            if (_currentAssessmentForm == null || _currentAssessmentForm.Sections == null)
                return;

            foreach (var section in _currentAssessmentForm.Sections)
            {
                var tab = new TabControlItem()
                {
                    Title = section.Name
                };
                // The section keeps its tab so that NextOrSave and the section conditions can map
                // between tabs and sections later.
                section.Tab = tab;

                // The lambda captures this iteration's tab and section, so each tab selects its
                // own section.
                tab.ClickAction = () =>
                {
                    SelectSection(tab, section);
                };

                if (section.Fields == null) continue;

                foreach (var field in section.Fields)
                {
                    var resultField = field.Result;

                    // A missing Result is created here, so the getters and setters below can
                    // always use field.Result.
                    if (resultField == null)
                    {
                        resultField = new AssessmentResultField()
                        {
                            SectionId = field.SectionId,
                            FieldId = field.Id,
                        };
                        field.Result = resultField;
                    }

                    // Stays null for a YesNo field without Options; such a field gets no editor
                    // and is left out of shown lists, variables and completeness.
                    EditableDataField editableDataField = null;

                    switch (field.Type)
                    {
                        case AssessmentFieldType.Description:
                            if (!string.IsNullOrEmpty(field.Name))
                                editableDataField = new EditableDataFieldTitle()
                                {
                                    Title = field.Name,
                                    IsTitle = true
                                };
                            else
                                editableDataField = new EditableDataFieldDivider();
                            break;

                        case AssessmentFieldType.TextOneLine:
                            // The editor reads and writes through the two delegates, so edits go
                            // straight into Result.ValueText as a string.
                            editableDataField = new EditableDataField(this, "Name",
                                () => field.Result.ValueText,
                                (a => { field.Result.ValueText = (string)a; }))
                            {
                                Title = field.Name,
                                ValueType = DataFieldValueType.Text,
                                Unit = field.Unit,
                                Editable = true
                            };
                            break;

                        case AssessmentFieldType.TextLarge:
                            editableDataField = new EditableDataFieldTextLarge(this, "Name",
                                () => field.Result.ValueText,
                                (a => { field.Result.ValueText = (string)a; }))
                            {
                                Title = field.Name,
                                ValueType = DataFieldValueType.Text,
                                Unit = field.Unit,
                                Editable = true
                            };
                            break;

                        case AssessmentFieldType.Number:
                            // Numbers are also stored as text in ValueText, limited to 4 decimal
                            // places in the editor.
                            editableDataField = new EditableDataField(this, "Name",
                                () => field.Result.ValueText,
                                (a => { field.Result.ValueText = (string)a; }))
                            {
                                Title = field.Name,
                                ValueType = DataFieldValueType.Double,
                                MaxDecimalPlaces = 4,
                                Unit = field.Unit,
                                Editable = true
                            };
                            break;

                        case AssessmentFieldType.Checkbox:
                            // An unanswered checkbox is stored as "False" up front, so it reads as
                            // false rather than as no value.
                            if (string.IsNullOrEmpty(field.Result.ValueText))
                                field.Result.ValueText = bool.FalseString;

                            editableDataField = new EditableDataFieldBool(this, "ValueText",
                                () => field.Result.ValueText == bool.TrueString,
                                (a => { field.Result.ValueText = a.ToString(); }))
                            {
                                Title = field.Name,
                                Editable = true
                            };
                            break;

                        case AssessmentFieldType.RadioButton:
                            // Three states: a null ValueText means unanswered (null), otherwise
                            // "True" means yes and any other text means no.
                            editableDataField = new EditableDataFieldYesNo(this, "ValueText",
                                () => field.Result.ValueText != null ? field.Result.ValueText == bool.TrueString : (bool?)null,
                                (a => { field.Result.ValueText = a.ToString(); }))
                            {
                                Title = field.Name,
                                Editable = true
                            };
                            break;

                        case AssessmentFieldType.YesNo:
                            if (field.Options != null)
                            {
                                // The result stores the option Id while the combobox shows names:
                                // the getter maps Id to Name and the setter maps Name back to Id.
                                // A name that matches no option makes First throw, and with
                                // duplicate names the first match wins.
                                editableDataField = new EditableDataFieldCombobox(this, "OptionId",
                                    () => field.Options.FirstOrDefault(o => o.Id == field.Result.OptionId)?.Name,
                                    (_ =>
                                    {
                                        if (_ == null)
                                        {
                                            field.Result.OptionId = null;
                                            return;
                                        }

                                        field.Result.OptionId = field.Options.First(o => o.Name == (string)_).Id;
                                    }),
                                    true)
                                {
                                    Title = field.Name,
                                    ComboboxValues = field.Options.Select(o => o.Name).ToArray(),
                                    Editable = true
                                };
                            }

                            break;

                        case AssessmentFieldType.MultipleChoice:
                            // Multiple choice is shown only as a plain, non-title label with no
                            // input.
                            editableDataField = new EditableDataFieldTitle()
                            {
                                Title = field.Name,
                                IsTitle = false
                            };
                            break;

                        case AssessmentFieldType.Signature:
                            editableDataField = new EditableDataFieldSignature(this, "ValueData",
                                () => field.Result.ValuePointF,
                                (a => { field.Result.ValuePointF = (PointF[])a; }));

                            break;

                        default:
                            // An unknown field type throws and stops building for the whole form.
                            throw new ArgumentOutOfRangeException();
                    }


                    if (editableDataField != null)
                    {
                        // Only changes of Value react. Conditions are re-run only when this field
                        // has a variable name, because only named fields feed the variables.
                        editableDataField.PropertyChanged += (sender, args) =>
                        {
                            if (args.PropertyName.Equals("Value"))
                            {
                                if (!string.IsNullOrWhiteSpace(field.VariableName))
                                    CheckConditions(section);

                                // The check uses the currently shown list but sets the mark on
                                // this field's own tab.
                                CheckSectionCompleteness(CurrentSectionShownFields, tab);
                            }
                        };
                        field.EditableDataField = editableDataField;
                    }
                }

                // The tab is added before its conditions are checked, because section visibility
                // changes insert and remove tabs relative to Tabs.
                Tabs.Add(tab);

                CheckConditions(section);
                // Computed from the section's own fields, since CurrentSectionShownFields is not
                // set for this section yet.
                CheckSectionCompleteness(section.Fields.Where(f => f.EditableDataField != null && f.Visible).Select(f => f.EditableDataField), tab);
            }

            SelectSection(Tabs.First(), _currentAssessmentForm.Sections.First());
        }

        private void CheckConditions(AssessmentSection section)
        {
            // Variables come from all sections, so a condition may refer to a field in any
            // section, but only named fields that have an editor count.
            var variables =
                GetJavaScriptVariables(
                    _currentAssessmentForm.Sections.SelectMany(s =>
                            s.Fields?.Where(f => !string.IsNullOrWhiteSpace(f.VariableName) && f.EditableDataField != null) ?? Enumerable.Empty<AssessmentField>())
                        .ToList());

            // Section conditions are re-checked first, with the same variable text, on every field
            // change.
            CheckSectionConditions(variables);

            foreach (var field in section.Fields)
            {
                if (string.IsNullOrWhiteSpace(field.Condition)) continue;

                // The variable declarations are put in front of the condition, so the condition
                // text can use any field variable by name.
                var condition = variables + field.Condition;

                _evaluator.Evaluate(condition, (res) =>
                {
                    // An unchanged result does nothing, which keeps a field from being inserted
                    // twice.
                    if (res == field.Visible) return;

                    lock (this)
                    {
                        field.Visible = res;

                        if (!field.Visible)
                        {
                            // Removal works on the currently shown list, whatever section the
                            // field belongs to.
                            CurrentSectionShownFields.Remove(field.EditableDataField);
                        }
                        else if (field.EditableDataField != null)
                        {
                            var fields = _currentAssessmentForm.Sections.First(s => s.Id == field.SectionId).Fields;
                            var fieldIndex = fields.IndexOf(field);

                            // The field goes right after the nearest earlier visible field that
                            // has an editor. For example, with A, B, C where A is shown at index
                            // 0, showing B inserts it at index 1; with no such field it goes
                            // first.
                            var prev = fields.Take(fieldIndex).LastOrDefault(f => f.Visible && f.EditableDataField != null);

                            if (prev != null)
                            {
                                var index = CurrentSectionShownFields.IndexOf(prev.EditableDataField);
                                CurrentSectionShownFields.Insert(index + 1, field.EditableDataField);
                            }
                            else
                            {
                                CurrentSectionShownFields.Insert(0, field.EditableDataField);
                            }
                        }

                        // No tab is passed, so the currently active tab gets the mark.
                        CheckSectionCompleteness(CurrentSectionShownFields);
                    }
                });
            }
        }

        /// <summary>
        /// Evaluates every section that has a condition and adds or removes its tab to match the
        /// result.
        /// </summary>
        private void CheckSectionConditions(string javaScriptVariables)
        {
            foreach (var section in _currentAssessmentForm.Sections.Where(s => !string.IsNullOrWhiteSpace(s.Condition)))
            {
                var condition = javaScriptVariables + section.Condition;

                _evaluator.Evaluate(condition, (res) =>
                {
                    // Skipping unchanged results keeps a tab from being inserted twice.
                    if (res == section.Visible) return;

                    section.Visible = res;

                    if (!section.Visible)
                    {
                        Tabs.Remove(section.Tab);
                    }
                    else
                    {
                        var sections = _currentAssessmentForm.Sections;
                        var assessmentSectionIndex = sections.IndexOf(section);

                        // Same ordering rule as fields: sections A, B, C with A visible and B
                        // becoming visible puts B's tab right after A's; with no earlier visible
                        // section it goes first.
                        var prev = sections.Take(assessmentSectionIndex).LastOrDefault(f => f.Visible);

                        if (prev != null)
                        {
                            var index = Tabs.IndexOf(prev.Tab);
                            Tabs.Insert(index + 1, section.Tab);
                        }
                        else
                        {
                            Tabs.Insert(0, section.Tab);
                        }

                        // A section that reappears gets its check mark recomputed from its own
                        // visible fields.
                        CheckSectionCompleteness(section.Fields.Where(f => f.EditableDataField != null && f.Visible).Select(f => f.EditableDataField), section.Tab);
                    }
                });
            }
        }

        /// <summary>
        /// Builds one declaration per field, e.g. VariableName age with value 42 gives var age =
        /// "42";. Radio buttons become "yes" or "no", and a null value becomes the text "NULL".
        /// Every value is quoted, so conditions compare strings.
        /// </summary>
        private string GetJavaScriptVariables(List<AssessmentField> fields)
        {
            var builder = new StringBuilder();

            foreach (var field in fields)
            {
                string value;

                if (field.Type == AssessmentFieldType.RadioButton)
                {
                    var boolValue = (bool?)field.EditableDataField.Value;
                    value = boolValue != null ? (boolValue.Value ? "yes" : "no") : "NULL";
                }
                else
                {
                    value = field.EditableDataField.Value?.ToString() ?? "NULL";
                }

                builder.Append($"var {field.VariableName} = \"{EscapeJavaScriptString(value)}\";");
            }

            return builder.ToString();
        }

        private static string EscapeJavaScriptString(string value)
        {
            var builder = new StringBuilder(value.Length);

            foreach (var c in value)
            {
                if (c == '"' || c == '\'' || c == '\\' || c < ' ' || c == '\u2028' || c == '\u2029')
                    builder.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    builder.Append(c);
            }

            return builder.ToString();
        }

        /// <summary>
        /// A tab is checked only when every given field is non-empty, and an empty list counts as
        /// complete. Without a tab argument an active tab must exist, or First throws.
        /// </summary>
        protected void CheckSectionCompleteness(IEnumerable<EditableDataField> fields, TabControlItem tab = null)
        {
            var checkForm = fields.All(f => (!f.IsValueEmpty));

            if (tab == null)
                tab = Tabs.First((t => t.IsActive));

            tab.ShowChecked = checkForm;

            // The shown tab is the active one, or the given tab when none is active.
            var shownTab = Tabs.FirstOrDefault(t => t.IsActive) ?? tab;

            // Only on the last tab does the play button require every tab to be checked. For
            // example, with three tabs, being on tab 2 with tab 2 checked enables it, but on tab 3
            // an unchecked tab 1 disables it.
            if (shownTab == Tabs.Last())
                IsPlayButtonEnabled = Tabs.All(t => t.ShowChecked);
            else
                IsPlayButtonEnabled = shownTab.ShowChecked;
        }

        /// <summary>
        /// Needs an active tab. It moves to the next tab in Tabs, which holds only visible
        /// sections, or finishes the form on the last one.
        /// </summary>
        private void NextOrSave()
        {
            var indexOf = Tabs.IndexOf(Tabs.First(t => t.IsActive));

            if (indexOf + 1 < Tabs.Count)
            {
                var nextTab = Tabs[indexOf + 1];
                SelectSection(nextTab, _currentAssessmentForm.Sections.First(s => s.Tab == nextTab));
            }
            else
            {
                // Finished is set before Save, so the derived Save sees the form as finished.
                _currentAssessmentForm.Finished = true;
                Save();
            }
        }

        protected abstract void Save();

        /// <summary>
        /// Disposing also disposes the evaluator; derived classes may add to this.
        /// </summary>
        public virtual void Cancel()
        {
            Dispose();
        }

        /// <summary>
        /// Every read of this property builds a new command. It runs NextOrSave with a wait dialog,
        /// passing ViewIsNotClosing as the second argument.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(
            NextOrSave 
            , ViewIsNotClosing
        );
        public bool CancelEnabled { get; set; } = true;

        public bool IsPlayButtonEnabled
        {
            get { return _isPlayButtonEnabled; }
            set
            {
                // Equal values return early, so no change notification is raised.
                if (_isPlayButtonEnabled == value) return;

                _isPlayButtonEnabled = value;

                RaisePropertyChanged(() => IsPlayButtonEnabled);
            }
        }

        public override void Dispose()
        {
            _evaluator.Dispose();
            base.Dispose();
        }
    }
}
