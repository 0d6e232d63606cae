using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Utils;
using Newtonsoft.Json;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// One stop of a tour as the tour screens show it: a loading (TourPositionLoading) or a
    /// customer order (TourPositionOrder), with its place in the tour build, its state and its
    /// products. OSR child orders hang under their parent in ChildTourPositions.
    /// </summary>
    [Serializable]
    public class TourPosition : AddressBase, ITourPositionIconConfig, INotifyPropertyChanged
    {
        private TourState _orderState;
        private bool _expanded;
        private bool _isSwipeMenuVisible;
        private bool _isStartEnabled = true;
        private bool _isSiteImageEnabled;
        private Color _color;

        public TourPositionType PositionType { get; set; }

        public int TourId { get; set; }

        /// <summary>Order id (tBestellung.id) or loading id (tTourBeladung.id).</summary>
        public int Id { get; set; }

        public string OrderNumber { get; set; }
        public string LoadingNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public bool PoNumberMandatory { get; set; }
        public string Info { get; set; }
        public string AlertInfo { get; set; }
        public string WayInfo { get; set; }

        /// <summary>Customer or loading location: id and (for customers) position.</summary>
        public int DataId { get; set; }
        public int DataPos { get; set; }

        /// <summary>The parent order of an OSR child order, 0 for none.</summary>
        public int ParentId { get; set; }

        public int CompanyId { get; set; }

        public string LocationNumber { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }

        /// <summary>The second name goes on its own line only when it is present.</summary>
        public string Name => string.IsNullOrEmpty(Name2) ? Name1 : $"{Name1}{Environment.NewLine}{Name2}";

        public string Letter => string.IsNullOrEmpty(Name1) ? string.Empty : Name1.Substring(0, 1).ToUpper();

        public string ContactPerson { get; set; }
        public string ContactEmail { get; set; }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int ImageType { get; set; }

        public DateTime? PlanTimeFrom { get; set; }
        public DateTime? PlanTimeTo { get; set; }
        public DateTime? AvisoTimeFrom { get; set; }
        public DateTime? AvisoTimeTo { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? ActualEndTime { get; set; }

        public bool ChangesRequireSupervisorAuthorization { get; set; }
        public CustomerProductOptions CustomerProductOptions { get; set; }
        public CustomerAutoEmailOptions AutoEmailOptions { get; set; }
        public bool DeliveryAuthorizationExists { get; set; }
        public TourPositionTag TourPositionTag { get; set; }

        public int AssessmentFormId { get; set; }
        public bool AssessmentMandatory { get; set; }
        public bool AssessmentUsed => AssessmentFormId > 0;

        // Place in the tour build (tTourAufbau / tTourAufbauPart).
        public int AufbauId { get; set; }
        public TourAufbauState AufbauState { get; set; }
        public int AufbauPartPos { get; set; }
        public int AufbauPartSort { get; set; }
        public TourAufbauState AufbauPartState { get; set; }
        public int AufbauPartExtId { get; set; }
        public bool AufbauPartLocked { get; set; }
        public tourFreischaltTyp AufbauPartUnlockType { get; set; }
        public TourAufbauPartTyp AufbauPartType { get; set; }

        /// <summary>Links register deliveries recorded for this stop to it (TourMSData.TourPositionCorrelationId).</summary>
        [JsonProperty]
        public Guid CorrelationId { get; private set; } = Guid.NewGuid();

        public TourState OrderState
        {
            get => _orderState;
            set
            {
                _orderState = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(Closed));
                RaisePropertyChanged(nameof(IsJumpOver));
                RaisePropertyChanged(nameof(Enabled));
            }
        }

        /// <summary>Finished here, sent or closed by the server.</summary>
        public bool Closed => OrderState == TourState.Closed || OrderState == TourState.Sent || OrderState == TourState.ClosedByServer;

        public bool IsJumpOver => OrderState == TourState.JumpOver;

        public bool OnHold => OrderState == TourState.Hold;

        public bool IsLoading => PositionType == TourPositionType.Loading;

        public bool IsOsr => TourPositionTag.HasFlag(TourPositionTag.OSR);

        public bool Enabled => !Closed && !IsJumpOver;

        public bool IsLastPosition { get; set; }

        public ObservableCollection<Product> Products { get; set; } = new ObservableCollection<Product>();

        /// <summary>The products as the summary shows them; orders may merge lines.</summary>
        public virtual ObservableCollection<Product> AggregatedProducts => Products;

        /// <summary>The OSR child orders of this order (tBestellung.parentID = Id).</summary>
        public ObservableCollection<TourPosition> ChildTourPositions { get; set; } = new ObservableCollection<TourPosition>();

        public bool IsStartEnabled
        {
            get => _isStartEnabled;
            set { _isStartEnabled = value; RaisePropertyChanged(); }
        }

        public bool Expanded
        {
            get => _expanded;
            set { _expanded = value; RaisePropertyChanged(); }
        }

        public bool IsSwipeMenuVisible
        {
            get => _isSwipeMenuVisible;
            set { _isSwipeMenuVisible = value; RaisePropertyChanged(); }
        }

        public bool IsSiteImageEnabled
        {
            get => _isSiteImageEnabled;
            set { _isSiteImageEnabled = value; RaisePropertyChanged(); }
        }

        public Color Color
        {
            get => _color;
            set { _color = value; RaisePropertyChanged(); }
        }

        public bool ShowTimeAndContactDetail { get; set; } = true;

        /// <summary>The order number is shown on the tour screens (SVZ ShowOrderNrAtTrip).</summary>
        public bool ShowOrderNrAtTripSvz { get; set; }

        /// <summary>What starting the stop does; set by the screen listing it.</summary>
        [field: NonSerialized]
        [JsonIgnore]
        public Action<TourPosition> StartAction { get; set; }

        public ITourPositionIconConfig IconConfig => this;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => Name;
    }
}
