namespace DortaRia.Core.Print.Model
{
    /// <summary>A table column whose values a table footer prints as a sum.</summary>
    public class CarryOverColumn
    {
        public CarryOverColumn(int columnIndex)
        {
            ColumnIndex = columnIndex;
        }

        public int ColumnIndex { get; }
        public decimal Sum { get; set; }
    }
}
