/*
 * Plain data holder for one external transfer record. It names the originating vehicle and the
 * target device, vehicle and compartment, and carries quantity, compartment inventory, ArtikelId,
 * driver and change time.
 */
using System;

namespace DortaRia.Core.Compartments.Data
{
    public class LadungExternalTransfer
    {
        public int DeviceId { get; set; }
        public int SessId { get; set; }
        public int LadungId { get; set; }
        public int TargetDeviceId { get; set; }
        public int TargetKfzId { get; set; }
        public int TargetCompartmentId { get; set; }
        public int OriginatingKfzId { get; set; }
        public int Quantity { get; set; }
        public int CompartmentInventory { get; set; }
        public int ArtikelId { get; set; }
        public int DriverId { get; set; }
        public DateTime ChangeDate { get; set; }
    }
}
