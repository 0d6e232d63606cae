namespace DortaRia.Core
{
	/// <summary>
	/// Resource ids under the core library's name, which some views import (as CoreResources).
	/// </summary>
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
	}
}

namespace DortaRia.Core.Resources
{
	/// <summary>
	/// Resource ids under the data capture resources' name, which some views import (as DataCapResource).
	/// </summary>
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
	}
}
