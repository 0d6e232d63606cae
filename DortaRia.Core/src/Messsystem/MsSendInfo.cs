using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Core.Messsystem
{
    /// <summary>How an order goes to the registers: which registers, at once or later, gravity drop, automatic mode.</summary>
    public class MsSendInfo
    {
        public List<Settings.SetMeasurementSystem> Registers { get; set; } = new List<Settings.SetMeasurementSystem>();
        public bool SendNow { get; set; }
        public bool UseGravityDrop { get; set; }
        public bool UseAutomaticMode { get; set; }
    }
}
