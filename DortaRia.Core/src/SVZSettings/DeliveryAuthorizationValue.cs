namespace DortaRia.Core.SVZSettings
{
    /// <summary>Settings of the delivery authorization (a JSON setting value): the texts shown and the safety check reason used when it is refused.</summary>
    public class DeliveryAuthorizationValue
    {
        public string HeaderMessage { get; set; }
        public string SignatureText { get; set; }
        public int FailureReasonID { get; set; }
    }
}
