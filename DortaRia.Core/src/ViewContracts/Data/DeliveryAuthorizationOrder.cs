/*
 * Copies a tour position's order number, IDs and products into a delivery authorization form,
 * wrapping each product in a DeliveryAuthorizationProduct in the same order.
 */
using System.Collections.Generic;

namespace DortaRia.Core.ViewContracts.Data
{
    public class DeliveryAuthorizationOrder
    {
        public string OrderNumber { get; set; }

        public int Id { get; set; }

        public int TourId { get; set; }

        public List<DeliveryAuthorizationProduct> Products { get; }

        public TourPosition TourPosition { get; set; }

        public DeliveryAuthorizationOrder(TourPosition tp)
        {
            OrderNumber = tp.OrderNumber;
            Id = tp.Id;
            TourId = tp.TourId;
            TourPosition = tp;
            // The list is built once here, and Products has no setter, so later changes to
            // tp.Products are not reflected.
            var products = new List<DeliveryAuthorizationProduct>();
            foreach (var p in tp.Products)
            {
                products.Add(new DeliveryAuthorizationProduct(p));
            }
            Products = products;
        }
    }
}
