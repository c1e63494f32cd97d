// Stands in for Glide's RequestBuilder.Override: nothing is drawn, so no image is scaled.
namespace Bumptech.Glide
{
	public partial class RequestBuilder
	{
		public RequestBuilder Override (int width, int height) => this;
	}
}
