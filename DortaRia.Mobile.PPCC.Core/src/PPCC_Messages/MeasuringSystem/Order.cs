/*
 * A delivery order with tour, order and MSys IDs, customer and delivery addresses, receipt and
 * payment modes, products, and start and end totalizer lists. It implements both IPpccCmd and
 * IPpccCmdList.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{

    [Serializable]
    public class Order : IPpccCmd, IPpccCmdList
    {
        /// <summary>
        /// Sets ReceiptType to DriverSelects and MSysId to -1. Products and both totalizer lists
        /// stay null until assigned, so code reading them has to allow for null.
        /// </summary>
        public Order()
        {
            ReceiptType = MeasuringSystem.ReceiptType.DriverSelects;
            MSysId = -1;
        }

        public int MSysId { get; set; }
        public int FvTourId { get; set; }
        public int FvOrderId { get; set; }
        public int PpccOrderId { get; set; }

        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string CityWithoutZipCode { get; set; }
        public string CustomerNumber { get; set; }

        public ReceiptType ReceiptType { get; set; }
        public PayMode PayMode { get; set; }

        public Product[] Products { get; set; }

        public string DeliverName1 { get; set; }
        public string DeliverName2 { get; set; }
        public string DeliverStreet { get; set; }
        public string DeliverCity { get; set; }
        public string DeliverCustomerNumber { get; set; }
        public string DeliveryNoteNumber { get; set; }

        public List<Totalizer> StartTotalizers { get; set; }
        public List<Totalizer> EndTotalizers { get; set; }

        public bool IsEnded { get; set; }

        /// <summary>
        /// Nullable; it stays null unless set.
        /// </summary>
        public BillQuantityType? PresetQuantityType { get; set; }

        // Set via Roh-Order message.
        public bool IsRemoteControlled { get; set; }

        // Set when new task is sent.
        public bool IsOsr { get; set; }
    }
}
