namespace DortaRia.Mobile.Ppcc.Navigation {
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Resource.Designer", "1.0.0.0")]
	public partial class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
	}
}
