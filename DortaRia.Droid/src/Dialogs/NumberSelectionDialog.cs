/*
 * A list selection dialog for nullable integers, titled with the upcoming customer arrival string.
 */
using System;
namespace DortaRia.Droid.Dialogs
{
    public class NumberSelectionDialog : ListSelectionDialog<int?>
    {
        public NumberSelectionDialog() : base(Resource.String.UpcomingCustomerArrivalSelection_Title)
        {
        }
    }
}
