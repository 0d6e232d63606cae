/*
 * Adjusts action-bar menu entries from assessment settings and a device setting.
 * ConfigureAssessmentMenu picks its data source by view name: the order, order-product and
 * print-sale views look at the current tour position's assessment, and any other name, including
 * the default "General", looks at the general assessment list. In both cases the entry is hidden
 * when there is nothing to assess, and it is retitled with the assessment's name when exactly one
 * applies. IsTourQuickPrintVisible reads a single device setting.
 */
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using DortaRia.Core;
using DortaRia.Core.Assessment;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Menu;
using DortaRia.Droid.ViewHelpers.ActionBar;

namespace DortaRia.Droid.ViewHelpers
{
    public static class ActionBarHelper
    {
        /// <summary>
        /// Makes a menu entry visible if there is an assessment defined for the given assessment location
        /// </summary>
        public static void ConfigureAssessmentMenu(IMenu m, int menuResourceId, string assessmentFor = "General")
        {
            var wc = UI.Resolve<IWorkContext>();

            switch (assessmentFor)
            {
                case "OrderView":
                case "OrderProductView":
                case "PrintSaleView":
                    {
                        var pos = wc.GetViewParameterOrDefault<Core.ViewContracts.Data.TourPosition>(ViewParameter.CurrentTourPosition);

                        // A null position and AssessmentUsed false both end in the else branch and
                        // hide the entry; a blank loaded name leaves the entry visible with its
                        // menu-defined title.
                        if (pos?.AssessmentUsed == true)
                        {
                            var name =
                                AssessmentDb.LoadAssessmentName(
                                    pos.AssessmentFormId
                                );

                            if (!string.IsNullOrWhiteSpace(name))
                            {
                                m.FindItem(menuResourceId).SetTitle(name);
                            }
                        }
                        else
                        {
                            m.FindItem(menuResourceId).SetVisible(false);
                        }

                        return;
                    }
                default:
                    {
                        var l = wc.DB.svz.GeneralAssessments;

                        if (!l.Any())
                        {
                            m.FindItem(menuResourceId).SetVisible(false);
                        }
                        else if (l.Count == 1)
                        {
                            // Only exactly one general assessment retitles the entry; with two or
                            // more it stays visible under its menu-defined title.
                            var name = AssessmentDb.LoadAssessmentName(l.First());
                            if (!string.IsNullOrWhiteSpace(name))
                            {
                                m.FindItem(menuResourceId).SetTitle(name);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The tour quick print is offered when the device settings switch it on.
        /// </summary>
        public static bool IsTourQuickPrintVisible()
        {
            // The && short-circuits, so without an initialized work context the settings are never
            // read and the result is false.
            return UI.IsWorkContextInitialized(out var wc) && wc.DB.svz.GetBool(Core.FVDB.SVZ.SvzValues.ShowTransportPaperQuickPrint);
        }
    }
}
