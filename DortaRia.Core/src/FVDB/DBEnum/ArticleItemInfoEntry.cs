/*
 * Bit flags that combine, e.g. RequiredAtSale|IncludeEmpties = 6; NotRequired is no bit set.
 */
using System;

namespace DortaRia.Core.FVDB.DBEnum;

[Flags]
public enum ArticleItemInfoEntry
{
    NotRequired = 0,
    RequiredAtLoading = 1,
    RequiredAtSale = 2,
    IncludeEmpties = 4,
}
