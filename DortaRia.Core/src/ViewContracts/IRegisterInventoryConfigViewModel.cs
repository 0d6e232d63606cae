/*
 * Lists register inventory configurations and lets the caller show or hide the play button.
 */
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;
using System.Collections.Generic;

namespace DortaRia.Core.ViewContracts
{
    public interface IRegisterInventoryConfigViewModel : IViewModel, IPlayButtonLayout
    {
        List<RegisterInventoryConfig> Registers { get; }
		bool ShowPlayButton { get; set; }
	}
}
