/*
 * A one-argument SQL function, TOUPPER, that upper-cases the text form of its argument using the
 * current culture.
 */
namespace DortaRia.Droid.Sqlite
{
    using JaldeRo.Data.SQLite;

    [SqliteFunction(Name = "TOUPPER", Arguments = 1)]
    public class TOUPPER : SqliteFunction
    {
        #region Methods

        public override object Invoke(object[] args)
        {

            return args[0].ToString().ToUpper();
        }

        #endregion
    }
}
