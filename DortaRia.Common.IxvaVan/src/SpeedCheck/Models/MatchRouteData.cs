/*
 * Defines the data shapes for a route-matching exchange. A request carries coordinates, a vehicle
 * and an attributes string. A result lists matched road links, and each link carries groups of
 * attributes. Every attribute value is held as a string.
 */
using System.Collections.Generic;

namespace DortaRia.Common.IxvaVan.SpeedCheck.Models
{
    public class MatchRouteRequest
    {
        /// <summary>
        /// Point here is the SpeedCheck model, with capitalised Latitude and Longitude.
        /// </summary>
        public List<Point> coordinates { get; set; }
        public string vehicle { get; set; }
        public string attributes { get; set; }
    }

    public class RouteLink
    {
        public int linkId { get; set; }
        public int functionalClass { get; set; }
        public double confidence { get; set; }
        public string shape { get; set; }
        /// <summary>
        /// Groups attribute data for the link. Each group is a list, so a link can carry several
        /// entries per group.
        /// </summary>
        public Attributes attributes { get; set; }
        public int mSecToReachLinkFromStart { get; set; }
        public double linkLength { get; set; }
        /// <summary>
        /// Nullable, so a link with no offset in the data stays null instead of becoming zero.
        /// </summary>
        public double? offset { get; set; }
    }

    public class MatchRouteResult
    {
        public List<RouteLink> RouteLinks { get; set; }
    }

    public class SPEEDLIMITSFCN
    {
        public string FROM_REF_SPEED_LIMIT { get; set; }
        public string TO_REF_SPEED_LIMIT { get; set; }
    }

    /// <summary>
    /// The weights, speed limits, trailer flag and time fields are all raw strings. Any numeric or
    /// time meaning must be parsed by whoever reads them.
    /// </summary>
    public class TRUCKSPEEDLIMITSFCN
    {
        public string SEQ_NUM { get; set; }
        public string ISO_COUNTRY_CODE { get; set; }
        public string VEHICLE_TYPES { get; set; }
        public string MIN_WEIGHT { get; set; }
        public string FROM_REF_SPEED_LIMIT { get; set; }
        public string TO_REF_SPEED_LIMIT { get; set; }
        public string TRAILER { get; set; }
        public string MAX_WEIGHT { get; set; }
        public string DATE_TIMES { get; set; }
    }

    public class ROADADMINNAMESFCN
    {
        public string COUNTRY_NAMES { get; set; }
        public string ORDER1_NAMES { get; set; }
        public string ORDER2_NAMES { get; set; }
        public string ORDER8_NAMES { get; set; }
        public string BUILTUP_NAMES { get; set; }
    }

    public class TOLLLINKFCN
    {
        public string TOLL_FEATURE_TYPE { get; set; }
    }

    public class ROADADMINFCN
    {
        public string ISO_COUNTRY_CODE { get; set; }
        public string POSTAL_CODES { get; set; }
    }

    public class ROADNAMEFCN
    {
        public string NAMES { get; set; }
    }

    /// <summary>
    /// Property names match the attribute group names exactly as written, including underscores and
    /// capitals.
    /// </summary>
    public class Attributes
    {
        public List<TOLLLINKFCN> TOLL_LINK_FCN { get; set; }
        public List<ROADADMINFCN> ROAD_ADMIN_FCN { get; set; }
        public List<ROADADMINNAMESFCN> ROAD_ADMIN_NAMES_FCN { get; set; }
        public List<ROADNAMEFCN> ROAD_NAME_FCN { get; set; }
        public List<SPEEDLIMITSFCN> SPEED_LIMITS_FCN { get; set; }
        public List<TRUCKSPEEDLIMITSFCN> TRUCK_SPEED_LIMITS_FCN { get; set; }
    }
}
