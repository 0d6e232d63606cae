namespace DortaRia
{
    /// <summary>
    /// An entry of the simple list selection dialog: an id and the text shown for it.
    /// </summary>
    public class SimpleListItem
    {
        public int Id { get; set; }
        public string Text { get; set; }

        public override string ToString() => Text;
    }
}
