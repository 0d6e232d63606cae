/*
 * Holds progress bar state for binding: maximum, minimum, current value and a separate double
 * progress value, each raising PropertyChanged when set. The minimum is fixed at zero.
 */
using MvvmCross.ViewModels;
using System;
using Android.Widget;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Droid.Dialogs
{
    public class ProgressBarWrapper : MvxNotifyPropertyChanged, IProgressBar
    {
        /// <summary>
        /// The maximum defaults to 100 and is stored without checks, so a maximum below Value is
        /// accepted.
        /// </summary>
        private int _max = 100;
        private int _min;
        private int _value;
        private double _progressValue = 0;

        public int Maximum
        {
            get => this._max;
            set
            {
                this._max = value;
                RaisePropertyChanged(() => this.Maximum);
            }
        }

        public int Minimum
        {
            get => this._min;
            set
            {
                // Any non-zero minimum throws. Setting zero only raises the change notification
                // and leaves _min at its default of zero.
                if (value != 0)
                {
                    throw new ArgumentException("Min cant be set at Android Progressbar");
                }

                RaisePropertyChanged(() => this.Minimum);
            }
        }

        public int Value
        {
            get => this._value;
            set
            {
                this._value = value;
                RaisePropertyChanged(() => this.Value);
            }
        }

        public double ProgressValue
        {
            get => this._progressValue;
            set
            {
                this._progressValue = value;
                RaisePropertyChanged(() => this.ProgressValue);
            }
        }
    }
}
