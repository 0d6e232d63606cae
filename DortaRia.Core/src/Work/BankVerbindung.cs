namespace DortaRia.Core.Work
{
    /// <summary>
    /// Can be assigned to a customer as the account the Sales Invoice will
    /// be debited to
    /// </summary>
    public class BankVerbindung
    {
        public string BankName { get; set; }
        public string BankNr { get; set; }
        public string KontoNr { get; set; }
        public string Inhaber { get; set; }
        public int ID { get; set; }

        public string Iban { get; set; }
        public string Bic { get; set; }
    }
}
