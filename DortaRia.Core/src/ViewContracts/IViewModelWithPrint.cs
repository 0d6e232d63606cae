/*
 * Print and quick print commands, each paired with a visibility flag.
 */
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
	public interface IViewModelWithPrint
	{
		IMvxCommand PrintCommand { get; }
		
		IMvxCommand QuickPrintCommand { get; }

		bool IsPrintVisible { get; }

		bool IsQuickPrintVisible { get; }
	}
}
