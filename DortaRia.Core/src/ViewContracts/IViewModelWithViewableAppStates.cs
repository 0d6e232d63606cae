/*
 * Mixin exposing app states, eco score text and a command showing messages.
 */
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
	public interface IViewModelWithViewableAppStates
	{
		ViewableAppStates AppStates { get; }



		IMvxCommand ShowMessagesCommand { get; }



		string EcoScore { get; }
	}
}
