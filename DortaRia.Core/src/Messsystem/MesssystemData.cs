using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.Print.Helper;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    /// <summary>A flushing step entered by the driver: from which article to which, how much, and the register receipt.</summary>
    public class SpuelungsInfo
    {
        public SpuelMode Mode { get; set; }
        public int FromArtID { get; set; }
        public int ToArtID { get; set; }
        public decimal Menge { get; set; }
        public string BelegNr { get; set; }
    }

    /// <summary>An order sent to a register and what the register answered to it.</summary>
    public class RegisterOrderWithStatus
    {
        public int RegisterId { get; set; }
        public string OrderNumber { get; set; }
        public RegisterAddOrderResultStatus Status { get; set; }

        public override string ToString() => $"{OrderNumber}: {Status}";
    }

    /// <summary>How the register's receipt is printed with the delivery.</summary>
    public class MesssystemPrint
    {
        public MsPositionMode PositionMode { get; set; } = MsPositionMode.OriginalMeterStamp;
    }

    /// <summary>Measuring data of one register delivery being collected before it is stored.</summary>
    public class DbMsData
    {
        public DbMsData(Messdaten messdaten)
        {
            Messdaten = messdaten;
        }

        public Messdaten Messdaten { get; }

        public List<MessdatenDetails> Daten { get; } = new List<MessdatenDetails>();
    }
}

namespace DortaRia.Core.Messsystem.CompartmentData
{
    /// <summary>A quantity a register reports loaded into a compartment.</summary>
    public class CompartmentLoading
    {
        public int VehicleId { get; set; }
        public int CompartmentId { get; set; }
        public string Artnr { get; set; }
        public decimal Quantity { get; set; }
    }
}
