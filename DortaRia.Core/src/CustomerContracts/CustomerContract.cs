/*
 * Holds one customer contract row: ConfigureSqlColumns sets up the select over the contract table,
 * and FillData copies one reader row into the properties. Quantity is the only property that
 * raises change notifications, and it also raises one for the derived QuantityWithUnit, so bound
 * views refresh both when it changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.CustomerContracts
{
    [Serializable]
    public class CustomerContract : INotifyPropertyChanged, ISqlFillable
    {
        /// <summary>
        /// Backing field for Quantity, kept explicit so the setter can raise notifications.
        /// </summary>
        private decimal _quantity;

        public int ID { get; set; }
        public int CustomerID { get; set; }
        public int CustomerPos { get; set; }
        public string ContractNr { get; set; }
        public string Unit { get; set; }
        public int? ProductID { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public decimal Price { get; set; }
        public int PercentagePaid { get; set; }
        public bool IsOptional { get; set; }
        public bool IsActive { get; set; }
        public string UnitPriceWithCurrency { get; set; }

        /// <summary>
        /// Built on every read from Quantity and Unit using the current culture. For example,
        /// Quantity 2.5 and Unit "kg" give "2.5 kg", or "2,5 kg" under a comma-decimal culture, and
        /// a null Unit leaves a trailing space. Unit raises no notification, so only a Quantity
        /// change tells bindings this value moved.
        /// </summary>
        public string QuantityWithUnit
        {
            get
            {
                return $"{Quantity} {Unit}";
            }
        }

        public decimal Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(QuantityWithUnit));
            }
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)//CallerMemberName will tell the compiler to fill this parameter with propertyName     
        {     
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The field target keeps the event's subscribers out of binary serialization, so
        /// serializing a contract does not pull in or require serializable listeners.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public static void ConfigureSqlColumns(SQLSelect cmd)
        {
            cmd.SELECT(DBTables.tCustomerContract);
        }

        /// <summary>
        /// Expects a reader on a row selected as in ConfigureSqlColumns. Nullable columns map to
        /// nullable properties, while missing flags become false through GetValueOrDefault.
        /// Quantity is set through its setter, so filling raises PropertyChanged.
        /// </summary>
        public void FillData(SQLReader reader)
        {
            CustomerID = reader.GetInt32((Enum)tCustomerContract.kundenID);
            CustomerPos = reader.GetInt32((Enum)tCustomerContract.kundenPos);
            ID = reader.GetInt32((Enum)tCustomerContract.id);
            ContractNr = reader.GetString((Enum)tCustomerContract.contractNr);
            ProductID = reader.GetValueOrNull<int>((Enum)tCustomerContract.articleID);
            StartDate = reader.GetValueOrNull<DateTime>((Enum)tCustomerContract.startDate);
            EndDate = reader.GetValueOrNull<DateTime>((Enum)tCustomerContract.endDate);
            Quantity = reader.GetDecimal((Enum)tCustomerContract.quantityAvailable);
            Price = reader.GetDecimal((Enum)tCustomerContract.price);
            PercentagePaid = reader.GetInt32((Enum)tCustomerContract.percentagePaid);
            IsOptional = reader.GetValueOrNull<bool>((Enum)tCustomerContract.isOptional).GetValueOrDefault();
            IsActive = reader.GetValueOrNull<bool>((Enum)tCustomerContract.isActive).GetValueOrDefault();
        }

    }
}
