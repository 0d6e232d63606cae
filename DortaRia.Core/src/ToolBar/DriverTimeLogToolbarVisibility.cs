namespace DortaRia.Core.ToolBar
{
    /// <summary>Which entries of the driver's time log menu a screen shows.</summary>
    public class DriverTimeLogToolbarVisibility
    {
        public bool IsVisible { get; set; } = true;
        public bool IsBreakVisible { get; set; } = true;
        public bool IsRefuelVisible { get; set; } = true;
    }
}
