namespace DortaRia.Core.ViewModels.BusyIndicator
{
    /// <summary>
    /// One product loaded as part of a blend: how much of it went into which compartment.
    /// </summary>
    public class BeladeAction
    {
        public int ProductId { get; set; }

        public decimal Quantity { get; set; }

        public int? VehicleId { get; set; }

        public int? CompartmentId { get; set; }
    }
}
