using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Work;

namespace DortaRia.Core.Helpers
{
    public static class TankNumberHelper
    {
        /// <summary>
        /// The tank (unload point) of the sale's customer that takes the article: the first of its
        /// tanks for the article not used by a line of the sale yet. (0, 0) when the order does not
        /// go by tank numbers or there is none.
        /// </summary>
        public static (int tankNumber, int tankId) SearchTankNr(int artID, bool usesTankNumbers, IWorkContext workContext)
        {
            var customer = workContext.TempVerkauf?.Customer;
            if (!usesTankNumbers || customer == null)
                return (0, 0);

            var used = workContext.TempVerkauf.GetAlreadyUsedTanks();
            foreach (var (tankId, tankNr) in new TankDb(workContext).GetTanks(customer.ID, customer.POS, artID))
            {
                if (int.TryParse(tankNr, out var number) && !used.Contains((number, customer.POS)))
                    return (number, tankId);
            }
            return (0, 0);
        }

        private class TankDb : DbBase
        {
            public TankDb(IWorkContext context) : base(context.DB)
            {
            }

            public List<(int id, string tankNr)> GetTanks(int customerId, int customerPos, int artId)
            {
                var tanks = new List<(int, string)>();
                using (var select = CreateSelect())
                {
                    select.SELECT(tAbladestelle.id, tAbladestelle.tanknr);
                    select.WHERE().EQUAL(tAbladestelle.kundenID, customerId).AND().EQUAL(tAbladestelle.kundenPos, customerPos)
                        .AND().EQUAL(tAbladestelle.artikelID, artId);
                    select.ORDERBY(tAbladestelle.tanknr, true);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                            tanks.Add((reader.GetInt32(tAbladestelle.id, 0), reader.GetString(tAbladestelle.tanknr, "")));
                    }
                }
                return tanks;
            }
        }
    }
}
