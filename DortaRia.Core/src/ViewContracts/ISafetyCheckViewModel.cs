/*
 * Safety check screen contract for one safety group, with info text and a cancel that may be
 * disabled.
 */
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Common.DB.Enums;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    public interface ISafetyCheckViewModel : IViewModel, IViewModelWithSafetyCheckList, IPlayButtonLayout
    {
		string InfoText { get; }
		SafetyGroup SafetyCheckGroup { get; }
		bool CancelEnabled { get; }

		void Cancel();
	}
}
