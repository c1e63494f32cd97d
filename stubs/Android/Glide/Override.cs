// Stands in for Glide's RequestBuilder.Override: the size the image is to be scaled to is kept with the request.
namespace Bumptech.Glide
{
	public partial class RequestBuilder
	{
		internal (int Width, int Height) size;

		public RequestBuilder Override (int width, int height)
		{
			size = (width, height);
			return this;
		}
	}
}
