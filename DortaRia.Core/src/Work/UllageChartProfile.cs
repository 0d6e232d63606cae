namespace DortaRia.Core.Work
{
    /// <summary>
    /// A strapping (ullage) chart profile of a tank, one row of tUllageChartProfile; picked in the
    /// strapping chart dialog.
    /// </summary>
    public class UllageChartProfile
    {
        public int Id { get; set; }
        public string ProfileID { get; set; }
        public string ProfileDescription { get; set; }
    }
}
