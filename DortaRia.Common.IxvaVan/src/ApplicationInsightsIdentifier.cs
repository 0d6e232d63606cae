/*
 * Carries the identifying values of the calling application and turns them into the string
 * property map that ClientBase attaches to each telemetry item it sends.
 */
namespace DortaRia.Common.IxvaVan
{
    using System.Collections.Generic;

    public class ApplicationInsightsIdentifier
    {
        public string ApplicationName { get; }

        public string CompanyName { get; }

        public string DeviceId { get; }

        public string Description { get; }

        public string Username { get; }

        /// <summary>
        /// Username is optional, and when left null it still appears in the property map under its
        /// key, with a null value.
        /// </summary>
        public ApplicationInsightsIdentifier(string applicationName, string companyName, string deviceId, string description, string username = null)
        {
            ApplicationName = applicationName;
            CompanyName = companyName;
            DeviceId = deviceId;
            Description = description;
            Username = username;
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, so ClientBase can add its own ApiEndpoint entry
        /// without changing the identifier or any other client's map.
        /// </summary>
        public Dictionary<string, string> GetTelemetryProperties()
        {
            return new Dictionary<string, string>
            {
                { "ApplicationName", ApplicationName },
                { "CompanyName", CompanyName },
                { "DeviceId", DeviceId },
                { "Description", Description },
                { "Username", Username },
            };
        }

        public static ApplicationInsightsIdentifier ForUnitTest()
        {
            // GetExecutingAssembly names the assembly holding this code, so the application name
            // is this library's own name, not the test project's.
            return new ApplicationInsightsIdentifier(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     "UnitTest",
                                                     "UnitTest",
                                                     "UnitTest",
                                                     "UnitTest");
        }
    }
}
