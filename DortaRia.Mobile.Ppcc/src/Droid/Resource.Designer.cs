namespace DortaRia.Mobile.Ppcc.Droid {
	// The resource ids of the PPCC Android library (016's TankDetailView takes its layout from here).
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Resource.Designer", "1.0.0.0")]
	public partial class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
	}
}
