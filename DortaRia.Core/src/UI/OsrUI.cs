using DortaRia.Core.ViewContracts;

namespace DortaRia.Core
{
    /// <summary>The screens of an OSR (refuel list) order.</summary>
    public static class OsrUI
    {
        /// <summary>Searches the location to refuel next; the OSR tour position is already a view parameter.</summary>
        public static void ShowLocationSearch()
        {
            UI.Resolve<IWorkContext>().ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.customer;
            UI.ShowViewModel<ILocationSearchViewModel>();
        }

        public static void ShowRefuelListViewModel() => UI.ShowViewModel<IRefuelListViewModel>();

        /// <summary>Which register measures into which compartment; the done button is offered when asked for.</summary>
        public static void ShowRegisterCompartmentInventorySelection(bool showDoneButton)
        {
            UI.Resolve<IWorkContext>().ViewParametersNotSerialized[ViewParameterNotSerialized.ShowDoneButton] = showDoneButton;
            UI.ShowViewModel<IRegisterInventoryConfigViewModel>();
        }
    }
}
