/*
 * A time picker that exposes its hour and minute as a TimeSpan and raises ValueChanged whenever
 * the time changes. It uses CurrentHour and CurrentMinute on SDK 22 and below, and Hour and Minute
 * above that. The change listener is registered on the first assignment to Value, so ValueChanged
 * cannot fire before Value has been set once.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace DortaRia.Droid.Controls
{
	public class MvxTimePickerAndroid5Compatible : TimePicker, TimePicker.IOnTimeChangedListener
	{
		private bool _initialized;

		public MvxTimePickerAndroid5Compatible(Context context) : base(context)
		{
		}

		public MvxTimePickerAndroid5Compatible(Context context, IAttributeSet attrs) : base(context, attrs)
		{}

		protected MvxTimePickerAndroid5Compatible(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public TimeSpan Value
		{
			get
			{
				// Seconds are always 0, so 14:30 reads back as 14:30:00.
				if ((int)Android.OS.Build.VERSION.SdkInt <= 22)
				{
					return new TimeSpan((int)CurrentHour, (int)CurrentMinute, 0);
				}

				return new TimeSpan(Hour, Minute, 0);
			}
			set
			{
				if (!_initialized)
				{
					SetOnTimeChangedListener(this);
					_initialized = true;
				}

				if ((int)Android.OS.Build.VERSION.SdkInt <= 22)
				{
					// Each part is written only when it differs from the current value, so setting
					// the same time leaves the picker untouched.
					if ((int)CurrentHour != value.Hours)
					{
						CurrentHour = new Java.Lang.Integer(value.Hours);
					}
					if ((int)CurrentMinute != value.Minutes)
					{
						CurrentMinute = new Java.Lang.Integer(value.Minutes);
					}
				}
				else
				{
					if (Hour != value.Hours)
					{
						Hour = value.Hours;
					}
					if (Minute != value.Minutes)
					{
						Minute = value.Minutes;
					}
				}
			}
		}

        public event EventHandler ValueChanged;

		public void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
		{
			var handler = ValueChanged;
			if (handler != null)
			{
				// The event is raised with null arguments; handlers read Value to get the new
				// time.
				handler(this, null);
			}
		}
	}
}
