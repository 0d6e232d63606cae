/*
 * Holds the static state and constants shared by CyradexNavigation and ApiCallback. isRunning and
 * isService are volatile because callback threads write them while StartCyradex polls them from
 * pool threads.
 */
using System;
using Android.Content;
using Java.Lang;
using Android.Content.Res;
using Com.Cyradex.Sdk.Remoteapi;
using Exception = System.Exception;

namespace DortaRia.Mobile.Ppcc.Shared.Droid.Cyradex
{
	internal class NaviHelper
	{
        /// <summary>
        /// Used in milliseconds as the SpinUntil timeout and passed as the last argument of most
        /// API calls.
        /// </summary>
        public const int MAX = 10000;

        public const int EtaCheckDelay = 10000;

        private const string PACKAGE_NAME = "com.cyradex";

        public static volatile bool isRunning;

        public static volatile bool isService;

        public static bool runThread;

        public const string PoiCategoryName = "DemoPOICateg";
        public const string PoiCategoryIso  = "AUT";

        public const string ItineraryName = "DemoItinerary";
    }
}
