namespace DortaRia.Core.Print.Text
{
    /// <summary>A company's address data as printed on documents.</summary>
    public struct FirmenData
    {
        public int ID;
        public string Name;
        public string KurzBez;
        public string Adresse;
        public string Plz;
        public string Ort;
        public string Telefon;
        public string Fax;
        public string UstID;
        public string Email;
        public string Homepage;
    }
}
