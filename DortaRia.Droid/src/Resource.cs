/*
 * An empty subclass that makes the generated Android resource identifiers available as Resource in
 * the app's namespace.
 */
namespace DortaRia.Droid
{
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
		public Resource ()
		{
		}
	}
}
