/*
 * Data contracts for an order sent from a device. PriceRequest identifies the device, tour, order
 * and its numbers, vehicle, customer and driver, and holds the OrderItem lines with product,
 * quantities and unit price.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract
{
    /// <summary>
    /// One order line. Its quantities and price are decimal, which keeps base-10 values exact.
    /// </summary>
    [DataContract]
    public class OrderItem
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int ProductId { get; set; }

        [DataMember]
        public string ProductNumber { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public decimal GrossQuantity { get; set; }

        [DataMember]
        public decimal UnitPrice { get; set; }
    }

    [DataContract]
    public class PriceRequest
    {
        [DataMember]
        public int DeviceId { get; set; }

        [DataMember]
        public int TourId { get; set; }

        [DataMember]
        public int OrderId { get; set; }

        [DataMember]
        public string OrderNumber { get; set; }

        [DataMember]
        public string InvoiceNumber { get; set; }

        [DataMember]
        public string OrderExtNr1 { get; set; }

        [DataMember]
        public string OrderExtNr2 { get; set; }

        /// <summary>
        /// Unlike the other contracts, this DateTime is serialized directly, with no invariant
        /// string wrapper, so it uses the serializer's default date format.
        /// </summary>
        [DataMember]
        public DateTime SaleDate { get; set; }

        [DataMember]
        public string VehicleNumber { get; set; }

        [DataMember]
        public string CustomerNumber { get; set; }

        [DataMember]
        public string DriverNumber { get; set; }

        [DataMember]
        public string DriverName { get; set; }

        [DataMember]
        public string DriverBarcode { get; set; }

        /// <summary>
        /// Nothing here initializes the list, so it is null unless the sender supplies it.
        /// </summary>
        [DataMember]
        public List<OrderItem> OrderItems { get; set; }
    }
}
