/*
 * Keeps the single working context the app is in: the tour list, a loading or inventory at a load
 * location, an inventory or order for a customer, or just a tour. Each *Active method calls Reset
 * first and then sets only its own fields, so values from an earlier context never linger.
 * NeedControlling reports whether any context is set. BreakFlow and ToursClosedByServer sit
 * outside that cycle, and Reset leaves them untouched.
 */
using DortaRia.Core.Work;

namespace DortaRia.Core.DB;

public class ActiveData
{
    private bool isTourListActive = false;

    public LoadLocation? LoadLoc { get; private set; } = null;

    public Customer? Cust { get; private set; } = null;

    public int TourId { get; private set; } = 0;

    public int InventurId { get; private set; } = 0;

    public int OrderId { get; private set; } = 0;

    public int LoadingId { get; private set; } = 0;

    public bool BreakFlow { get; private set; } = false;

    public List<int> ToursClosedByServer { get; set; } = new List<int>();

    /// <summary>
    /// Raises BreakFlow until BreakMessageShown clears it; a given tour ID is appended on every
    /// call, so repeated calls can add duplicates.
    /// </summary>
    public void BreakSystemFlow(int? tourIdClosedByServer = null)
    {
        this.BreakFlow = true;
        if (tourIdClosedByServer != null)
        {
            this.ToursClosedByServer.Add(tourIdClosedByServer.Value);
        }
    }

    public void BreakMessageShown()
    {
        this.BreakFlow = false;
    }

    public  ActiveData()
    {
        this.Reset();
    }
    
    private void Reset()
    {
        this.isTourListActive = false;
        this.LoadLoc = null;
        this.Cust = null;
        this.TourId = 0;
        this.OrderId = 0;
        this.LoadingId = 0;
        this.InventurId = 0;
    }

    public void TourListActive()
    {
        this.Reset();
        this.isTourListActive = true;
    }

    /// <summary>
    /// Only clears the context, so NeedControlling returns false afterwards.
    /// </summary>
    public void TransferActive()
    {
        this.Reset();
    }

    public void LoadingActive(LoadLocation loadloc, int tourId, int loadingId)
    {
        this.Reset();
        this.LoadLoc = loadloc;
        this.TourId = tourId;
        this.LoadingId = loadingId;
    }

    public void InventurActive (LoadLocation loadloc, int tourId, int inventurId)
    {
        this.Reset();
        this.LoadLoc = loadloc;
        this.TourId = tourId;
        this.InventurId = inventurId;
    }

    public void InventurActive(Customer cust, int tourId, int inventurId)
    {
        this.Reset();
        this.Cust = cust;
        this.TourId = tourId;
        this.InventurId = inventurId;
    }

    public void OrderActive(Customer cust, int tourId, int orderId)
    {
        this.Reset();
        this.Cust = cust;
        this.TourId = tourId;
        this.OrderId = orderId;
    }

    public void TourActive(int tourId)
    {
        this.Reset();
        this.TourId = tourId;
    }

    public bool NeedControlling()
    {
        // True when any context is set, e.g. after TourActive(5) through TourId, or after
        // TourListActive through the flag alone.
        return this.LoadLoc != null || this.Cust != null || this.TourId != 0 || this.OrderId != 0 || this.InventurId != 0 || this.isTourListActive;
    }

}
