using System.Collections.Generic;
using DortaRia.Core.Print.Text;
using DortaRia.Core.Work;

namespace DortaRia.Core.Print.Extensions
{
    /// <summary>Writing values into a keyword hash of a print.</summary>
    public static class KeywordHashExtensions
    {
        /// <summary>Sets the value; formatting the layout gave the keyword stays.</summary>
        public static void SetEntry(this Dictionary<string, KeywordAttributes> hash, string keyword, object val)
        {
            if (hash.TryGetValue(keyword, out var attributes))
                attributes.val = val;
            else
                hash[keyword] = new KeywordAttributes(val);
        }

        /// <summary>Adds the value only when the keyword has none yet; a null value counts as empty text.</summary>
        public static void AddEntry(this Dictionary<string, KeywordAttributes> hash, string keyword, object val)
        {
            if (!hash.TryGetValue(keyword, out var attributes) || attributes.val == null || Equals(attributes.val, string.Empty))
                hash.SetEntry(keyword, val ?? string.Empty);
        }

        /// <summary>The company keywords (FirmenName …) of the printing company.</summary>
        public static void AddCompanyData(this Dictionary<string, KeywordAttributes> hash, FirmenData company)
        {
            hash.AddEntry(HashKeywords.CompanyName, company.Name);
            hash.AddEntry(HashKeywords.CompanyName2, company.Name2);
            hash.AddEntry(HashKeywords.CompanyName3, company.Name3);
            hash.AddEntry(HashKeywords.CompanyAddress, company.Adresse);
            hash.AddEntry(HashKeywords.CompanyPostCodeAndCity, company.getPLZOrt());
            hash.AddEntry(HashKeywords.CompanyEmail, company.Email);
            hash.AddEntry(HashKeywords.CompanyWeb, company.Homepage);
            hash.AddEntry(HashKeywords.CompanyPhone, company.Telefon);
            hash.AddEntry(HashKeywords.CompanyFax, company.Fax);
            hash.AddEntry(HashKeywords.CompanyVATNo, company.UstID);
            hash.AddEntry(HashKeywords.CompanyDistrictCourt1, company.Amtsgericht1);
            hash.AddEntry(HashKeywords.CompanyDistrictCourt2, company.Amtsgericht2);
        }
    }
}
