namespace DortaRia.Core.Print.Helper
{
    /// <summary>
    /// Character format of a printed entry, taken from the keyword's attributes.
    /// </summary>
    public class EntryFormat
    {
        public bool bold { get; set; }
        public bool italic { get; set; }
        public bool underline { get; set; }
    }
}
