// Stands in for Javax.Net.Ssl: the hostname verifier interface, the TLS session, and HttpsURLConnection's default verifier (the host name must be the session's peer host).
namespace Javax.Net.Ssl
{
	public partial interface ISSLSession
	{
		string PeerHost { get; }
	}

	public partial interface IHostnameVerifier
	{
		bool Verify (string hostname, ISSLSession session);
	}

	public partial class HttpsURLConnection : Java.Lang.Object
	{
		public static IHostnameVerifier DefaultHostnameVerifier { get; set; } = new PeerHostVerifier ();

		sealed class PeerHostVerifier : Java.Lang.Object, IHostnameVerifier
		{
			public bool Verify (string hostname, ISSLSession session)
				=> hostname != null && string.Equals (hostname, session?.PeerHost, StringComparison.OrdinalIgnoreCase);
		}
	}
}
