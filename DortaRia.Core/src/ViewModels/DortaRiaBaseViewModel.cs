/*
 * Base view model whose Dispose marks the view as closing and closes it through MvvmCross
 * navigation. Child and dialog view models are marked but not closed here.
 */
using System;
using MvvmCross;
using MvvmCross.ViewModels;
using MvvmCross.Navigation;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels;

public class DortaRiaBaseViewModel : MvxViewModel, IDisposable
{
    private bool _viewIsClosing;

    /// <summary>
    /// Returns a new delegate that reads the flag when called, so callers see a later
    /// SetViewIsClosing.
    /// </summary>
    public Func<bool> ViewIsNotClosing => () => !_viewIsClosing;

    public void SetViewIsClosing()
    {
        _viewIsClosing = true;
    }

    public virtual void Dispose()
    {
        SetViewIsClosing();
        CloseViewModel();
    }

    private void CloseViewModel()
    {
        if (this is IChildViewModel || this is IDialogViewModel)
        {
            return;
        }
        Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(this);
    }
}
