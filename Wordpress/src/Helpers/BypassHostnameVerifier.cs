/*
 * Passes each hostname check to the platform's default HTTPS hostname verifier, and rejects the
 * host when no default is set.
 */
using Javax.Net.Ssl;
using Object = Java.Lang.Object;

namespace Wordpress.Helpers
{
    class BypassHostnameVerifier : Object, IHostnameVerifier
    {
        public bool Verify(string hostname, ISSLSession session)
        {
            return HttpsURLConnection.DefaultHostnameVerifier?.Verify(hostname, session) ?? false;
        }
    }
}
