/*
 * Base for view models that host a child view model. The untyped interface property forwards to
 * the typed one; setting a value of another type throws InvalidCastException.
 */
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels;

public abstract class ViewModelWithChild<TChildViewModel> : DortaRiaBaseViewModel, IViewModelWithChild<TChildViewModel>, IViewModelWithChild
    where TChildViewModel : IChildViewModel
{
    IChildViewModel IViewModelWithChild.ChildViewModel
    {
        get => ChildViewModel;
        set => ChildViewModel = (TChildViewModel)value;
    }

    public virtual TChildViewModel ChildViewModel { get; set; }
}
