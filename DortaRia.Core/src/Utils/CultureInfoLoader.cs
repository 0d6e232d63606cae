/*
 * Extension methods on IWorkContext that switch the localized texts to the current customer's
 * culture or back to the context's normal culture. Both go through LoadCultureInfo, which applies
 * the article strings and reloads the SVZ values only when LocalizeDB reports a successful load.
 */
using DortaRia.Common.DB.Interfaces;
using DortaRia.Common.DB.Localize;
using DortaRia.Core.FVDB.Localize;

namespace DortaRia.Core.Utils;

internal static class CultureInfoLoader
{
    private static void LoadCultureInfo(this IWorkContext context, string cultureInfo)
    {
        var db = new LocalizeDB(cultureInfo);
        if (db.LoadCustomerCultureInfo())
        {
            context.TempVerkauf.LoadCultureInfo(db.ArtikelStrings);
            context.DB.svz.LoadAllSVZValues();
        }
    }

    public static void LoadCustomerCultureInfo(this IWorkContext context)
    {
        // With no current sale or customer nothing is reloaded, so the culture loaded earlier
        // stays in effect.
        if (context.TempVerkauf == null || context.TempVerkauf.Customer == null)
            return;
        
        context.LoadCultureInfo(context.TempVerkauf.Customer.CultureInfo);
    }

    public static void LoadNormalCultureInfo(this IWorkContext context)
    {
        context.LoadCultureInfo(context.NormalCultureInfo);
    }
}
