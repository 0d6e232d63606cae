/*
 * Replaces the geo-URI point and route navigation with a GPX track file, opened by an app
 * registered for "application/gpx+xml". NavigateToPoint wraps its single point into a one-point
 * track, and route navigation converts the coordinate string directly. Address navigation and Show
 * still come from DefaultNavi.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Java.IO;
using DortaRia.Common.Geo;
using DortaRia.Common.Geo.Classes;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Navigation
{
    internal class GpxNavi : DefaultNavi
    {
        public override void NavigateToPoint(string displayName, double latitude, double longitude)
        {
            Log.Event("GpxNavi.NavigateToPoint", "Coordinates", latitude.ToString() + ", " + longitude.ToString());

            var gpxString = new List<MapPoint>
            {
                new MapPoint(latitude, longitude),
            }.ToGpxTrackString();

            NavigateWithRoute(gpxString);
        }

		public override void NavigateWithRouteAndPois(string coordinates, IEnumerable<GenericNaviPoint> pois)
		{
            Log.Event("GpxNavi.NavigateWithRouteAndPois");

            var gpxString = coordinates.ToGpxTrackString();
            NavigateWithRoute(gpxString);
        }

        private static void NavigateWithRoute(string gpxString)
        {
            // A fixed file name in the app-specific Downloads folder, so each call replaces the
            // previous route file.
            var path = System.IO.Path.Combine(Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryDownloads).AbsolutePath, "DortaRiaRoute.gpx");
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);

            System.IO.File.WriteAllText(path, gpxString);
            var intent = new Intent();
            intent.SetAction(Intent.ActionView);
            // The file is exposed as a content URI from the FileProvider with this authority, and
            // GrantReadUriPermission lets the receiving app read it.
            intent.SetDataAndType(AndroidX.Core.Content.FileProvider.GetUriForFile(Application.Context, "dortaria.app.fileprovider", new Java.IO.File(path)), "application/gpx+xml");
            intent.SetFlags(ActivityFlags.BroughtToFront | ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
            AndroidUI.GetTopActivity().StartActivity(intent);
        }
    }
}
