/*
 * Holds one product's loading progress for a view: the amount required, the amount loaded and the
 * orders still open. It raises change notifications that are always delivered on the UI thread.
 * MaxAmount is derived from the two amounts, so their setters also announce MaxAmount.
 */
using System;
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public class ProductLoadStatus : INotifyPropertyChanged
    {
        /// <summary>
        /// The attribute targets the event's backing field, so subscribed views are left out when
        /// the status is serialized. After deserialization the field starts null, and
        /// OnPropertyChanged then raises nothing until a view subscribes again.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public Product Product { get; set; }
        private int _numberOfOrdersLeft;
        public int NumberOfOrdersLeft
        {
            get
            {
                return _numberOfOrdersLeft;
            }
            set
            {
                _numberOfOrdersLeft = value;
                OnPropertyChanged("NumberOfOrdersLeft");
            }
        }
        private double _amountRequired;
        public double AmountRequired
        {
            get
            {
                return _amountRequired;
            }
            set
            {
                _amountRequired = value;
                // MaxAmount has no setter of its own, so it is announced here so that bindings
                // re-read it whenever either amount changes.
                OnPropertyChanged("MaxAmount");
                OnPropertyChanged("AmountRequired");
            }
        }
        private double _amountLoaded;
        public double AmountLoaded
        {
            get
            {
                return _amountLoaded;
            }
            set
            {
                _amountLoaded = value;
                OnPropertyChanged("MaxAmount");
                OnPropertyChanged("AmountLoaded");
            }
        }
        public int NumberOfStatusBars { get { return 10; } }
        public double MaxAmount
        {
            get
            {
                // Returns the larger of the two amounts. For example, 80 required and 95 loaded
                // gives 95, so an overfilled load still fits the scale.
                return AmountRequired > AmountLoaded ? AmountRequired : AmountLoaded;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // When called from a background thread, the method queues itself on the UI thread and
            // returns. The queued call passes this check and raises the event, so handlers only
            // ever run on the UI thread.
            if (!UI.CurrentThreadIsUiThread())
            {
                UI.RunOnUiThread(() => OnPropertyChanged(propertyName));
                return;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
