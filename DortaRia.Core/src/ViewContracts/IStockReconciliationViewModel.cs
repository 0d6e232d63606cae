/*
 * Stock reconciliation contract holding reconciliation lines and explanation choices, with cancel
 * and an unload all action.
 */
using System.Collections.Generic;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts.Utils;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
    public interface IStockReconciliationViewModel : IMvxViewModel, IPlayButtonLayout
    {
		List<StockReconciliationLine> StockReconciliationLines { get; set; }
		/// <summary>
		/// Settable, as are the lines and explanation list.
		/// </summary>
		bool ExplanationIsUsed { get; set; }
		bool CancelEnabled { get; }
		List<SafetyCheckValue> PossibleExplanations { get; set; }


		void Cancel();
        void UnloadAll();
    }
}
