/*
 * Serializable holder for the IconShape used to draw a product group.
 */
using System;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.ViewContracts.Data;
[Serializable]
public class ArtikelProductGroup
{
    public IconShape Form { get; set; }
}
