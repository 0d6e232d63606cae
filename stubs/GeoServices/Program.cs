// Stands in for the geo, routing and optimisation web services (see GeoServiceStandIn.cs): runs the
// stand-in as a program on 127.0.0.1 until Ctrl+C or SIGTERM. Usage: GeoServices [port]
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GeoServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using var host = GeoServiceStandIn.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine($"geo services stand-in on {host.BaseUrl}");
            Console.WriteLine($"  token      {host.TokenUrl}");
            Console.WriteLine($"  geo api    {host.ApiUrl}");
            Console.WriteLine($"  google     {host.GoogleUrl}");
            Console.WriteLine($"  nominatim  {host.NominatimUrl}");
            Console.WriteLine($"  alk        {host.AlkUrl}");
            Console.WriteLine($"  optitool   {host.OptitoolUrl}");
            Console.WriteLine($"  ortec host {host.OrtecHost}");
            var stop = new ManualResetEventSlim();
            using var onInterrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); });
            using var onTerminate = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
            stop.Wait();
        }
    }
}
