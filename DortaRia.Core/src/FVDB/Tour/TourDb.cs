/*
 * Holds the tour data type and two lookups on tTour: one for a tour's company id, one for its
 * number, date and info. Both filter tTour by id through DbBase's select builder. The constructor
 * only stores its active data, GPS and tour course dependencies. getTourData logs any exception
 * and returns null, so a null result means either an unknown tour or a failed read.
 */
using System;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.Tour
{
    /// <summary>Number, date and info of a tour.</summary>
    public class TourData
    {
        public int TourID { get; set; }
        public string TourNr { get; set; }
        public DateTime TourDate { get; set; }
        public string TourInfo { get; set; }
    }
}

namespace DortaRia.Core.FVDB.Tour
{
    /// <summary>The tours of the device (tTour).</summary>
    public class TourDb : DbBase
    {
        private readonly DB.ActiveData _activeData;
        private readonly GPSDB _gpsDb;
        private readonly TourAblauf _tourAblauf;

        public TourDb(IDBManager dbManager, DB.ActiveData activeData, GPSDB gpsDb, TourAblauf tourAblauf) : base(dbManager)
        {
            _activeData = activeData;
            _gpsDb = gpsDb;
            _tourAblauf = tourAblauf;
        }

        /// <summary>The company of the tour, 0 if the tour is unknown.</summary>
        public int GetTourFirma(int tourId)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tTour.firmenID);
                select.WHERE().EQUAL(tTour.id, tourId);
                // A null scalar becomes 0, so a return of 0 also stands for a tour that was not
                // found.
                return select.ExecuteScalar<int>() ?? 0;
            }
        }

        /// <summary>Number, date and info of the tour; null if it is unknown.</summary>
        public Core.Tour.TourData getTourData(int tourId)
        {
            try
            {
                using (var select = CreateSelect())
                {
                    select.SELECT(tTour.id, tTour.nr, tTour.tourDate, tTour.tourInfo);
                    select.WHERE().EQUAL(tTour.id, tourId);
                    using (var reader = select.Do())
                    {
                        // Only the first matching row is read.
                        if (!reader.Read())
                            return null;
                        // Null columns become an empty string, and a null date becomes
                        // DateTime.MinValue.
                        return new Core.Tour.TourData
                        {
                            TourID = reader.GetInt32(tTour.id, 0),
                            TourNr = reader.GetString(tTour.nr, ""),
                            TourDate = reader.GetDateTime(tTour.tourDate, DateTime.MinValue),
                            TourInfo = reader.GetString(tTour.tourInfo, ""),
                        };
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return null;
            }
        }
    }

    /// <summary>The course of the tours as the driver works them (tTourAblauf).</summary>
    public class TourAblauf : DbBase
    {
        public TourAblauf(IDBManager dbManager) : base(dbManager)
        {
        }
    }
}
