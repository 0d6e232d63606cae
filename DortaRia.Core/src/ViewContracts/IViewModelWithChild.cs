/*
 * Gives a view model one replaceable child view model.
 */
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    public interface IViewModelWithChild : IViewModel
    {
        IChildViewModel ChildViewModel { get; set; }
    }

    public interface IViewModelWithChild<T> : IViewModelWithChild where T : IChildViewModel
    {
        /// <summary>
        /// new hides the base property, so this interface's callers see the child typed as T.
        /// </summary>
        new T ChildViewModel { get; set; }
    }
}
