namespace DortaRia.Core.Work
{
    /// <summary>
    /// A change of the quantity in one compartment of a vehicle or trailer; negative when product
    /// leaves it. A register delivery keeps the register's receipt id.
    /// </summary>
    public class CompartmentAdjustment
    {
        public int VehicleId { get; set; }
        public int CompartmentId { get; set; }
        public decimal QuantityChange { get; set; }
        public string RegisterReceiptId { get; set; }
    }
}
