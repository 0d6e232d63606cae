namespace DortaRia.Mobile.Registers.Android
{
    public class Resource : _Microsoft.Android.Resource.Designer.Resource
    {
        public Resource() : base()
        {
        }
    }
}
