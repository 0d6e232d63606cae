namespace DortaRia.Mobile.Ppcc
{
	/// <summary>
	/// Resource ids under the PPCC library's name, which the converters read (as Mobile.Ppcc.Resource).
	/// </summary>
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
	}
}
