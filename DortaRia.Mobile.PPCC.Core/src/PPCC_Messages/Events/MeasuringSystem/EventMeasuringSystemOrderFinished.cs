/*
 * Carries a finished measuring-system order as an event and turns it into a single log line.
 * ToString writes the order's Name1 and product count, then one segment per product, then the end
 * totalizers. Totalizer quantities use the invariant culture, so the decimal separator does not
 * depend on the device locale.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public class EventMeasuringSystemOrderFinished : PPCCEvent
    {
        public Order Order { get; set; }
        public override string LogCategory => DortaRia.Common.MobileLogging.LogCategory.RegisterCommunication;

        public EventMeasuringSystemOrderFinished(Order order)
        {
            Order = order;
        }

        public EventMeasuringSystemOrderFinished() { }


        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The parameterless constructor leaves Order null; an order's Products must be non-null.
            if (Order == null)
            {
                return "Delivery: ";
            }
            sb.Append("Delivery: " + Order.Name1 + " ProdCount: " + Order.Products.Length);
            foreach (Product p in Order.Products)
            {
                sb.Append("; " + p.PpccProductId + ": ");
                // The previous article is shown only when its id is set, as "name(id)->" before
                // the new article.
                if (p.MSysArticleIdProductBefore != null)
                {
                    if (p.ArticleNameProductBefore != null)
                    {
                        sb.Append(p.ArticleNameProductBefore);
                    }
                    sb.Append("(" + p.MSysArticleIdProductBefore + ")->");
                }
                // Quantity goes through string concatenation, so it uses the current culture,
                // unlike the totalizer quantities.
                sb.Append(p.ArticleName + "(" + p.MSysArticleId + ") " + p.Quantity);
            }

            // EndTotalizers is optional; when it is null the totalizer part is left out.
            if (Order.EndTotalizers != null)
            {
                sb.Append(";   Totalizers:");
                for (int i = 0; i < Order.EndTotalizers.Count; i++)
                {
                    Totalizer p = Order.EndTotalizers[i];
                    // The semicolon goes only between entries, so two totalizers with numbers A
                    // and B and quantities 1.5 and 2 give ";   Totalizers: A 1.5; B 2".
                    if (i > 0)
                    {
                        sb.Append(";");
                    }

                    sb.Append(" ")
                        .Append(p.Artnr)
                        .Append(" ")
                        .Append(p.Quantity.ToString(CultureInfo.InvariantCulture));
                }
            }

            return sb.ToString();
        }

    }
}
