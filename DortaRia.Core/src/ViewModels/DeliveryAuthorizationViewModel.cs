/*
 * Screen model where a customer either signs to authorize delivery of the orders at one tour
 * position or marks delivery as not authorized. It gathers those orders from the tour's positions,
 * binds a signature field, and enables the play button once a choice is complete. Confirming an
 * authorization stores a record plus the compressed signature. Refusing stores a record, directly
 * or after a customer safety check, and then skips the orders. Each completed path ends in Done,
 * which runs the done callback in the background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using MvvmCross.Commands;

using DortaRia.Common.DB.Enums;
using DortaRia.Core.Forms;
using DortaRia.Core.FormManager;
using DortaRia.Core.FVDB.Signature;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.SVZSettings;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work.Helper.Image;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels;

public class DeliveryAuthorizationViewModel : DortaRiaBaseViewModel, IDeliveryAuthorizationViewModel, IPlayButtonLayout
{
    private readonly IWorkContext workContext;

    private Action _cancelAction;

    private Action _doneAction;

    private UiSafeObservableCollection<TourPosition> _tourPositions;

    private readonly EditableDataFieldSignature _signatureDataField;

    private bool _deliveryNotAuthorized;

    public string HeaderMessage { get; set; }

    public string ConfirmMessage { get; set; }

    public DateTime DateAndTime { get; set; }

    /// <summary>
    /// Written only through the signature field's setter, which also refreshes the play button
    /// state.
    /// </summary>
    private PointF[] _signature { get; set; }

    private string _signatureName { get; set; }

    public string SignatureName
    {
        get => _signatureName;
        set
        {
            // Only the play button state is announced here; no change is raised for SignatureName
            // itself.
            if (_signatureName != value)
            {
                _signatureName = value;
                RaisePropertyChanged(() => IsPlayButtonEnabled);
            }
        }
    }

    public List<EditableDataField> Fields { get; }

    public TourPositionOrder TourPosition { get; set; }

    public List<DeliveryAuthorizationOrder> Orders { get; } = new List<DeliveryAuthorizationOrder>();

    public bool DeliveryNotAuthorized
    {
        get => _deliveryNotAuthorized;
        set
        {
            if (_deliveryNotAuthorized == value)
            {
                return;
            }

            _deliveryNotAuthorized = value;
            RaisePropertyChanged(() => DeliveryNotAuthorized);
        }
    }

    public IMvxCommand ToggleDeliveryNotAuthorizedCommand =>
        new MvxCommand(() =>
        {
            DeliveryNotAuthorized = !DeliveryNotAuthorized;
            RaisePropertyChanged(() => IsPlayButtonEnabled);
        });

    public IMvxCommand PlayButtonClickedCommand
    {
        get
        {
            return new MvxCommandWithWaitDialog(() =>
            {
                // Fixed before any dialog opens, so the record stores the choice that was active
                // when the button was pressed.
                DeliveryAuthorizationState state = DeliveryNotAuthorized ? DeliveryAuthorizationState.NotAuthorized : DeliveryAuthorizationState.Authorized;

                // Each branch asks for confirmation, and the branches are exclusive on
                // DeliveryNotAuthorized. Answering No in the authorized branch does not reach the
                // refusal branch, so nothing is stored.
                if (!DeliveryNotAuthorized && FVMsgBox.ShowMsg(TextMsgNg.DAD_Continue_Order, TextMsgNg.Warning_Title, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    int id = workContext.DB.DeliveryAuthorization.CreateDeliveryAuthorization(workContext.DB.GetDeviceID(), workContext.DB.GetSessID(), Orders,
                        state, workContext);

                    // The point list is converted at the signature field's width and height, then
                    // zipped with the configured password. It is saved under the id of the record
                    // just created.
                    var compressedSignature = SignatureHelper.Zip(SignatureHelper.ConvertToSignature(_signature, _signatureDataField.GetWidth(), _signatureDataField.GetHeight()),
                        workContext.DB.PPCCManage.Settings.ZIPPassword);

                    SignatureDb.SaveDeliveryAuthorizationSignature(id, workContext.DB.GetSessID(), compressedSignature, SignatureName);
                    Done();
                }
                else if (DeliveryNotAuthorized && FVMsgBox.ShowMsg(TextMsgNg.DAD_Cancel_Order, TextMsgNg.Warning_Title, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // This flag tells Done to skip the orders, and it is removed again once that
                    // is done.
                    workContext.ViewParameters[ViewParameter.DeliveryNotAuthorized] = DeliveryNotAuthorized;

                    if (CommonTourLogic.CustomerSafetyCheckNeeded(workContext, TourPosition))
                    {
                        // Creating the record is deferred until the safety check reports success.
                        // Cancelling the check only clears the refusal flag, so no record is
                        // stored.
                        workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = new Action(() =>
                        {
                            workContext.DB.DeliveryAuthorization.CreateDeliveryAuthorization(workContext.DB.GetDeviceID(), workContext.DB.GetSessID(), Orders,
                                state, workContext);
                            Done();
                        });
                        workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionCancel] = new Action(() =>
                        {
                            workContext.ViewParameters.Remove(ViewParameter.DeliveryNotAuthorized);
                        });
                        UI.ShowSafetyCheck(SafetyGroup.CustomerSafety);
                    }
                    else
                    {
                        workContext.DB.DeliveryAuthorization.CreateDeliveryAuthorization(workContext.DB.GetDeviceID(), workContext.DB.GetSessID(), Orders, 
                            state, workContext);

                        Done();
                    }
                }
            });
        }
    }

    public bool IsPlayButtonEnabled
    {
        // Refusal alone enables the button. Otherwise the button needs a non-blank name and more
        // than one signature point, so a single tap does not count.
        get { return DeliveryNotAuthorized || (!string.IsNullOrWhiteSpace(SignatureName) && _signature?.Length > 1); }
    }

    public DeliveryAuthorizationViewModel()
    {
        // Without a work context the constructor stops here, so tour data, orders, the signature
        // field and Fields stay unset.
        if (UI.IsWorkContextInitialized(out workContext) == false)
        {
            return;
        }

        ViewContracts.Data.Tour tour = null;
        DateAndTime = DateTime.Now;
        // The done and cancel callbacks come from the unserialized view parameters and may be
        // absent, which is why both are invoked with ?.
        _doneAction = workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionDone);

        _cancelAction = workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionCancel);
        DeliveryAuthorizationValue daValue = workContext.DB.svz.DeliveryAuthorization;
        HeaderMessage = daValue.HeaderMessage;
        ConfirmMessage = daValue.SignatureText;
        object viewParameter;
        if (workContext.ViewParameters.TryGetValue(ViewParameter.TourPosition, out viewParameter))
        {
            TourPosition = (TourPositionOrder)viewParameter;
        }
        if (workContext.ViewParameters.TryGetValue(ViewParameter.Tour, out viewParameter))
        {
            tour = (ViewContracts.Data.Tour)viewParameter;
        }

        _tourPositions = TourPositionsLoader.LoadTourPositions(workContext, tour.Id, false, false, false);
        // Every position sharing the current position's DataId and DataPos becomes one order, so
        // one screen can cover several orders.
        foreach (TourPosition tp in _tourPositions.Where(tp => tp.DataId == TourPosition.DataId && tp.DataPos == TourPosition.DataPos))
        {
            Orders.Add(new DeliveryAuthorizationOrder(tp));
        }

        // The field reads and writes _signature through these delegates. Each new signature
        // re-evaluates the play button.
        _signatureDataField = new EditableDataFieldSignature(this, nameof(_signature), () => _signature,
            (a) =>
            {
                _signature = (PointF[])a;
                RaisePropertyChanged(() => IsPlayButtonEnabled);
            });

        Fields = new List<EditableDataField>
        {
            _signatureDataField
        };
    }

    public void Cancel()
    {
        _cancelAction?.Invoke();
        Dispose();
    }

    private void Done()
    {
        // The flag is present only on the refusal path, so only refused orders are skipped, live
        // data is sent, and the order view is closed.
        if (workContext.TryGetViewParameter(ViewParameter.DeliveryNotAuthorized, out bool deliveryAuthorization))
        {
            foreach (var tp in _tourPositions.Where(tp => tp.DataId == TourPosition.DataId && tp.DataPos == TourPosition.DataPos))
            {
                CommonTourLogic.SetOrderToJumpOver(tp, workContext, false);
            }

            workContext.DB.LiveDataSender.DataHasChanged();
            workContext.DB.LiveDataSender.SendDataManuell();

            workContext.ViewManager.CloseBestellung(false);
            workContext.ViewParameters.Remove(ViewParameter.DeliveryNotAuthorized);
        }

        Dispose();
        // The done callback starts on a background task only after this view has closed, so it
        // never runs while this screen is still shown.
        UI.WaitUntilViewIsClosed(this);
        System.Threading.Tasks.Task.Run(() => _doneAction?.Invoke());
    }
}
