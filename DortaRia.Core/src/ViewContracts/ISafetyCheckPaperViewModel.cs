/*
 * Paper safety check contract listing vehicle checks, whether trailers have checks, and cancel.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewModels;

namespace DortaRia.Core.ViewContracts
{
    public interface ISafetyCheckPaperViewModel : IViewModel
    {
        bool HasTrailersSafetyChecks { get; }

        void Cancel();

        List<VehicleSafetyCheck> VehicleList { get; }
        /// <summary>
        /// Settable callback that receives a file name string.
        /// </summary>
        Action<string> ChangeFileNameAction { get; set; }
        
    }
}
