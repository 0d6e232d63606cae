namespace DortaRia.Core.Print.Text
{
    /// <summary>
    /// A company's address data as printed on documents. A class: the company lookups return null
    /// for an unknown company and callers read the fields straight from the result.
    /// </summary>
    public class FirmenData
    {
        public int ID;
        public string Name;
        public string Name2;
        public string Name3;
        public string KurzBez;
        public string Adresse;
        public string Plz;
        public string Ort;
        public string Telefon;
        public string Fax;
        public string UstID;
        public string Email;
        public string Homepage;
        public string Amtsgericht1;
        public string Amtsgericht2;

        public string getPLZOrt() => $"{Plz} {Ort}".Trim();
    }
}
