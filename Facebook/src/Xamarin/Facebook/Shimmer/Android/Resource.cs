/*
 * An empty subclass that makes the generated designer resource members reachable under this
 * namespace.
 */
using Android.Runtime;

namespace Xamarin.Facebook.Shimmer.Android
{
   public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
   {
   }
}
