/*
 * Opens an assessment form, builds its fields and ends the view through Cancel or Save. A form is
 * chosen either by an explicit assessment id, for a general view, or from the tour position, where
 * it may come from a copy parked in the work context's view parameters. For tour assessments with
 * no done action, Cancel and Save both park the form under the loading or delivery key and close
 * the view, so reopening the position resumes it. Otherwise Save persists the result and clears
 * the parked copy, and Cancel asks for confirmation first.
 */
using System;
using System.Threading.Tasks;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Assessment;
using DortaRia.Core.Assessment.Data;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewModels
{
  public class AssessmentViewModel : AssessmentViewModelBase
  {
    #region Fields

    private readonly IWorkContext _wc;

    private readonly Action _doneAction;

    private readonly AssessmentResultType _assessmentResultType;

    #endregion


    #region Construction/Cleanup

    public AssessmentViewModel()
    {
      // Without an initialized work context the constructor stops here, so no form is loaded and
      // CreateFields is never called.
      if (!UI.IsWorkContextInitialized(out this._wc))
        return;

      this._doneAction = this._wc.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionDone);

      var assessmentId = this._wc.TakeViewParameterOrDefault<int?>(ViewParameter.AssessmentId);
      if (!assessmentId.HasValue)
      {
        var tp = this._wc.GetViewParameter<TourPosition>(ViewParameter.TourPosition);

        // A parked form under the matching key is reused before loading a fresh one by the
        // position's form id, so entries kept by an earlier Cancel come back.
        if (tp.IsLoading)
        {
          if (!this._wc.TryGetViewParameter(ViewParameter.LoadingPointAssessment, out this._currentAssessmentForm))
            this._currentAssessmentForm = AssessmentDb.LoadAssessmentForm(tp.AssessmentFormId);
        }
        else if (!this._wc.TryGetViewParameter(ViewParameter.DeliveryPointAssessment, out this._currentAssessmentForm))
          this._currentAssessmentForm = AssessmentDb.LoadAssessmentForm(tp.AssessmentFormId);

        // A background task waits until the view is shown before reporting the failure and
        // closing. The constructor returns so that CreateFields never runs on a null form.
        if (this._currentAssessmentForm == null)
        {
#pragma warning disable CS4014 // Da dieser Aufruf nicht abgewartet wird, wird die Ausführung der aktuellen Methode fortgesetzt, bevor der Aufruf abgeschlossen ist.
          Task.Run(delegate
          {
            UI.WaitUntilViewIsShown(this);
            Log.ConfigError($"{nameof(Assessment)} with id {tp.AssessmentFormId} couldn't be loaded!");
            ProgramError.ShowMsg("Assessment could not be loaded!");
            this._doneAction?.Invoke();
            Dispose();
          });
#pragma warning restore CS4014 // Da dieser Aufruf nicht abgewartet wird, wird die Ausführung der aktuellen Methode fortgesetzt, bevor der Aufruf abgeschlossen ist.
          return;
        }

        // Cancel is blocked only for a mandatory assessment opened with a done action, for example
        // mandatory with a done action gives false, and mandatory without one gives true.
        CancelEnabled = !tp.AssessmentMandatory || this._doneAction == null;
        // Any position that is not a loading point is treated as delivery acceptance.
        this._assessmentResultType = tp.IsLoading ? AssessmentResultType.LOADING : AssessmentResultType.ACCEPPTANCE;
      }
      else
      {
        // The general assessment, opened by its form id, is always cancellable and never reached
        // through the tour position.
        this._currentAssessmentForm = AssessmentDb.LoadAssessmentForm(assessmentId.Value);
        CancelEnabled = true;
        this._assessmentResultType = AssessmentResultType.VIEW;
      }

      CreateFields();
    }

    public override void Cancel()
    {
      switch (this._assessmentResultType)
      {
        case AssessmentResultType.ACCEPPTANCE:
          if (this._doneAction == null)
          {
            // Parking the form under the delivery key lets the constructor pick it up again
            // through TryGetViewParameter.
            this._wc.ViewParameters[ViewParameter.DeliveryPointAssessment] = this._currentAssessmentForm;
            Dispose();
          }
          else
            ShowCancelQuestion();
          break;

        case AssessmentResultType.LOADING:
          if (this._doneAction == null)
          {
            this._wc.ViewParameters[ViewParameter.LoadingPointAssessment] = this._currentAssessmentForm;
            Dispose();
          }
          else
            ShowCancelQuestion();
          break;

        case AssessmentResultType.VIEW:
          ShowCancelQuestion();
          break;

        // An unknown result type is only logged, and the view stays open.
        default:
          Log.ErrorSwitchIncomplete(this._assessmentResultType, typeof(AssessmentResultType), nameof(Cancel));
          break;
      }

      // The yes/no dialog runs on a background task, and Dispose is sent back to the UI thread.
      // Confirming drops any parked form, so the next open starts from the stored form.
      void ShowCancelQuestion() =>
           Task.Run(delegate
           {
             if (FVMsgBox.ShowMsg(TextMsgNg.Assessment_CancelMsg, TextMsgNg.Assessment_CancelHeader, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
             {
               switch (this._assessmentResultType)
               {
                 case AssessmentResultType.ACCEPPTANCE:
                   this._wc.ViewParameters.Remove(ViewParameter.DeliveryPointAssessment);
                   break;

                 case AssessmentResultType.LOADING:
                   this._wc.ViewParameters.Remove(ViewParameter.LoadingPointAssessment);
                   break;
               }
               this._doneAction?.Invoke();
               UI.RunOnUiThread(Dispose);
             }
           });
    }

    protected override void Save()
    {
      // Tour assessments without a done action are not persisted here. Cancel parks the current
      // form and closes the view instead.
      if (this._doneAction == null
          && (this._assessmentResultType == AssessmentResultType.ACCEPPTANCE || this._assessmentResultType == AssessmentResultType.LOADING))
      {
        Cancel();
        return;
      }

      // After saving, the parked copy is removed so a later open loads the form from the database
      // again.
      AssessmentDb.SaveAssessmentResult(this._wc, _currentAssessmentForm, this._assessmentResultType);
      if (this._assessmentResultType == AssessmentResultType.ACCEPPTANCE)
        this._wc.ViewParameters.Remove(ViewParameter.DeliveryPointAssessment);
      else if (this._assessmentResultType == AssessmentResultType.LOADING)
        this._wc.ViewParameters.Remove(ViewParameter.LoadingPointAssessment);

#pragma warning disable CS4014 // Da dieser Aufruf nicht abgewartet wird, wird die Ausführung der aktuellen Methode fortgesetzt, bevor der Aufruf abgeschlossen ist.
      // The done action runs off the UI thread, while Dispose is marshalled back onto it.
      Task.Run(delegate
      {
        this._doneAction?.Invoke();
        UI.RunOnUiThread(Dispose);
      });
#pragma warning restore CS4014 // Da dieser Aufruf nicht abgewartet wird, wird die Ausführung der aktuellen Methode fortgesetzt, bevor der Aufruf abgeschlossen ist.
    }

    #endregion
  }
}
