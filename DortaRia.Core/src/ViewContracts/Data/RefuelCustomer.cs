/*
 * Wraps a tour position for one row of a refuel customer list. When the position's OrderState
 * changes, the row raises a change of RefuelPosition so that bindings read it again. The start
 * action is supplied from outside and exposed as a command.
 */
using System;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data
{
    public class RefuelCustomer : System.ComponentModel.INotifyPropertyChanged
    {
        private TourPosition _refuelPosition;
        public TourPosition RefuelPosition {
            get => _refuelPosition;
            set
            {
                _refuelPosition = value;
                _refuelPosition.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName.Equals(nameof(_refuelPosition.OrderState)))
                    {
                        OnPropertyChanged(nameof(RefuelPosition));
                    }
                };
            }
        }
        public Action CustomerStartAction {get;set;}
        /// <summary>
        /// Each read builds a new command. When CustomerStartAction is null, the command does
        /// nothing.
        /// </summary>
        public IMvxCommand CustomerStartCommand => new MvxCommand(() => CustomerStartAction?.Invoke());
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
             PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
