/*
 * Returns a list of decimal quantities for the given article ID.
 */
using System;
using System.Collections.Generic;

namespace DortaRia.Core.Work.Articles
{
    public interface ILagerStand
    {
        List<Decimal> GetMengen(Int32 artID);
    }
}
