using System;
using System.Collections.Generic;
using DortaRia.Core.Dialogs;

namespace DortaRia.Core.ViewContracts
{
	// ReSharper disable once InconsistentNaming
	public interface ITimeLogListViewModel : IViewModel
	{
		/// <summary>
		/// These are the time entries for Date. Duration is their total.
		/// </summary>
		List<TimeEntry> Entries { get; }


        TimeSpan Duration { get; }

        DateTime Date { get; }
		/// <summary>
		/// Set by the view when it rotates, so the list can change its layout.
		/// </summary>
		bool IsLandscapeMode{ get; set; }

		void LoadData();

		/// <summary>
		/// Asks for a new time entry and shows the list with it.
		/// </summary>
		MvvmCross.Commands.IMvxCommand AddCommand { get; }
	}
}
