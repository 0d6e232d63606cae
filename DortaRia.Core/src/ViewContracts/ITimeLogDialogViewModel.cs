using System;
using System.Collections.Generic;
using DortaRia.Core.Dialogs;
using static DortaRia.Core.TimeTable.TimeDB;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewContracts
{
	// ReSharper disable once InconsistentNaming
	public interface ITimeLogDialogViewModel : IDialogViewModel
	{
       	/// <summary>
       	/// These are the activity types offered. SelectedActivity decides which additional fields
       	/// apply.
       	/// </summary>
       	List<DefaultEntry> Activities { get; }
        DefaultEntry SelectedActivity { get; }


        IMvxCommand DoneCommand { get; }

        IMvxCommand DeleteCommand { get; }

        void Cancel();

        /// <summary>
        /// Stops the auto timer, so From and To are no longer moved forward on their own.
        /// </summary>
        void DisableTimer();

		string Info { get; }
		/// <summary>
		/// This is the span from From to To. For example, 08:00 to 09:30 gives 1:30.
		/// </summary>
		TimeSpan Duration { get; }
		DateTime From { get; set; }
		bool FromVisible { get; }
		DateTime To { get; set; }


		/// <summary>
		/// True, wenn startdatum/Zeit kleiner gleich Endetatum/Zeit ist. ansonsten false
		/// False bedeutet play button muss gesperrt werden
		/// </summary>
		bool TimeFieldsValid { get; }
		/// <summary>
		/// True wenn zusatzfelder befüllt sind. ansonsten false
		/// false bedeutet play button muss gesperrt werden
		/// </summary>
		bool AdditionalFieldsValid { get; }

        List<EditableDataField> AdditionalFieldsList { get; }

		bool CancelEnabled { get; set; }

		/// <summary>
		/// Specifies, if this dialog should create or edit a time log entry after it is closed.
		/// </summary>
        bool SaveEntryOnClose { get; set; }

        /// <summary>
        /// Contains the commited entry when <see cref="SaveEntryOnClose"/> is true and dialog is closed with done button
        /// </summary>
		TimeEntry Entry { get; }

		/// <summary>
		/// True when an existing entry is being changed rather than a new one created, which is the
		/// case that DeleteCommand is for.
		/// </summary>
		bool IsInEditMode { get; }
	}
}
