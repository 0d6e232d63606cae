/*
 * Maps the register connection state to the drawable for its status bar; unknown, connected,
 * disconnected and partially connected each have their own drawable.
 */
using System;
using MvvmCross.Converters;
using static DortaRia.Mobile.Ppcc.Core.PpccStates;

namespace DortaRia.Droid.Converter
{
	public class RegisterAppStateValueConverter : MvxValueConverter<RegisterConnectionState, int>
	{
		protected override int Convert(RegisterConnectionState value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			switch (value)
			{
				case RegisterConnectionState.Unknown:
					return Mobile.Ppcc.Resource.Drawable.register_unknown_bar;

				case RegisterConnectionState.Connected:
					return Mobile.Ppcc.Resource.Drawable.register_connected_bar;

				case RegisterConnectionState.Disconnected:
					return Mobile.Ppcc.Resource.Drawable.register_disconnected_bar;

				case RegisterConnectionState.PartiallyConnected:
					return Mobile.Ppcc.Resource.Drawable.register_partsconnected_bar;

				// RegisterNotChecked and any unlisted state give resource id 0, so these states
				// map to no bar drawable.
				case RegisterConnectionState.RegisterNotChecked:
				default:
					return 0;
			}
		}
	}
}
