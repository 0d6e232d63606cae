#pragma warning disable 1591

namespace DortaRia.Droid.Controls {
	
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
		public Resource()
		{
		}
	}
}
#pragma warning restore 1591
