using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.Localize;

namespace DortaRia.Core.FormManager
{
    public interface IViewManager
    {
        IWorkContext Context { get; }
        /// <summary>
        /// Separate from the two navigation calls; Context is the work context this manager
        /// exposes.
        /// </summary>
        void Reset();

        void ShowTourList();

        void ShowTourOrCloseTourAndShowTourList();

        /// <summary>
        /// Leaves the order (or loading) screen flow: the temporary sale is dropped and the tour
        /// (or, without an active tour, the tour list) is shown. closingViaBurgerMenu keeps the
        /// stop chosen in the tour.
        /// </summary>
        void CloseBestellung(bool closingViaBurgerMenu);

        /// <summary>
        /// Takes the culture name together with the localization store used to relabel the GUI.
        /// </summary>
        void SetGuiCultureInfo(string ciName, LocalizeDB localizeDb);
    }
}
