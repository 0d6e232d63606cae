/*
 * Child view model linked to a parent, with resume, pause and event-clearing hooks.
 */
namespace DortaRia.Core.ViewContracts
{
    public interface IChildViewModel
    {
        IViewModelWithChild Parent { get; set; }

        void ViewResumed();

        void ViewPaused();

        void ClearEvents();

    }
}
