using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    public static class TotalizerListExtensions
    {
        /// <summary>A list of copies of the readings; null stays null.</summary>
        public static List<Totalizer> Copy(this List<Totalizer> totalizers) => totalizers?.Select(t => t?.Copy()).ToList();
    }
}
