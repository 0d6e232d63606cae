/*
 * Safety check login contract with the driver, start time, cash and mileage, each with its bounds
 * and edit flags.
 */
using System;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts.Utils;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    public interface ISafetyCheckLoginViewModel : IViewModel, IViewModelWithSafetyCheckList, IPlayButtonLayout
    {
		string HeaderText { get; }
		string Drivername { get; }
		DateTime StartDateTime { get; set; }
		bool StartDateEditable { get; }
        bool StartTimeEditable { get; }
		decimal CashMax { get; }
		decimal CashMin { get; }
		decimal Cash { get; set; }
		bool IsMileageValid { get; }
		decimal MileageMax { get; }
		decimal MileageMin { get; }
		decimal Mileage { get; }
		bool MileageEditable { get; }

		/// <summary>
		/// Mileage has no setter, so this method is the only way the contract offers to change it.
		/// </summary>
		void ChangeMileage(decimal newMileage);
	}
}
