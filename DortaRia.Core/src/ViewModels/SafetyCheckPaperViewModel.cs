using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// The paper (PDF) checklist of the vehicle and each attached trailer. The papers are files
    /// named after the vehicle's number in the SafetyCheck folder next to the database, as the
    /// company data delivers them; vehicles without a paper are not listed. Tapping a vehicle shows
    /// its paper through ChangeFileNameAction.
    /// </summary>
    public class SafetyCheckPaperViewModel : DortaRiaBaseViewModel, ISafetyCheckPaperViewModel
    {
        public const string PaperFolder = "SafetyCheck";

        public SafetyCheckPaperViewModel()
        {
            if (!UI.IsWorkContextInitialized(out var workContext))
            {
                return;
            }

            string folder = Path.Combine(Path.GetDirectoryName(workContext.DB.dbLagerverkPath) ?? string.Empty, PaperFolder);
            var vehicleIds = workContext.DB.Vehicle.GetVehicleAndTrailerIds();
            for (int i = 0; i < vehicleIds.Count; i++)
            {
                var info = workContext.DB.Vehicle.GetVehicleInformation(vehicleIds[i]);
                if (info == null)
                {
                    continue;
                }

                string fileName = Path.Combine(folder, info.Value.vehname + ".pdf");
                if (!File.Exists(fileName))
                {
                    continue;
                }

                VehicleList.Add(new VehicleSafetyCheck
                {
                    VehicleId = info.Value.vehicleId,
                    Name = info.Value.vehname,
                    LicensePlate = info.Value.license,
                    // The first id is the vehicle itself, the others are its trailers.
                    IsTrailer = i > 0,
                    FileName = fileName,
                    ClickAction = Show
                });
            }
        }

        public List<VehicleSafetyCheck> VehicleList { get; } = new List<VehicleSafetyCheck>();

        public bool HasTrailersSafetyChecks => VehicleList.Any(v => v.IsTrailer);

        public Action<string> ChangeFileNameAction { get; set; }

        private void Show(VehicleSafetyCheck vehicle)
        {
            foreach (var other in VehicleList)
            {
                other.IsSelected = other == vehicle;
            }
            ChangeFileNameAction?.Invoke(vehicle.FileName);
        }

        public void Cancel()
        {
            Dispose();
        }
    }
}
