/*
 * Splash screen contract with the version, load progress values, a Load method and a settable
 * action for configuring the settings path.
 */
using System;

namespace DortaRia.Core.ViewContracts
{
    public interface ISplashScreenViewModel : IViewModel
    {
        void SetStatusBar();
        string Version { get; }

		int ProgressMaxValue { get; set; }
		int ProgressValue { get; set; }
		double ProgressRatioValue { get; }

		Action ConfigureSettingsPathAction { get; set; }

        void Load();
    }
}
