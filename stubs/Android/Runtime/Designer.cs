// Stands in for the resource designer class that the Android build generates for a binding.
namespace _Microsoft.Android.Resource.Designer
{
	public partial class Resource
	{
	}
}
