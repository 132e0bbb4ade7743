/*
 * Base for services that fetch text over HTTP GET: a derived class supplies the base URI and calls
 * GetReponse with a query string to receive the response body. Setup shared by all instances runs
 * once in the static constructor. Each request picks a proxy, sends with a 10-second timeout and
 * reads the body as UTF-8.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using HP.SSF.Common;
using HP.SupportFramework.Common;

namespace VellaTia.Common
{
    public abstract class WebService
    {
        private const string HttpMethod = "GET";
        private const bool KeepAlive = false;

        protected Uri BaseUri;

        /// <summary>
        /// Runs once before the first WebService is used, giving the default proxy the current
        /// user's credentials.
        /// </summary>
        static WebService()
        {
            WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultCredentials;
            SslProtocolUtil.SetSecurityProtocol();
        }

	    protected WebService(Uri baseUri)
        {
            BaseUri = baseUri;
            Accept = "application/json";
        }

        public string Accept { get; set; }

        protected virtual string GetReponse(string query)
        {
            // The given query replaces any query already present in BaseUri.
            var uri = new UriBuilder(BaseUri) { Query = query };

            DebugLog.LogDebugMessage(string.Format("Requesting uri '{0}' from service {1}", uri, GetType().Name));
            var request = (HttpWebRequest)WebRequest.Create(uri.ToString());
            request.KeepAlive = KeepAlive;
            request.Method = HttpMethod;
            request.Accept = Accept;
            // In milliseconds, so 10 seconds.
            request.Timeout = 10000;

            request.Proxy = WebRequest.DefaultWebProxy;

            try
            {
                // The default proxy is replaced only when the reflected call returns a non-empty
                // address. Any failure while loading the assembly or invoking the method is
                // swallowed, and the default is kept.
                string proxyAddress = string.Empty;
                var assembly = System.Reflection.Assembly.Load("HP.SSF.Common");
                var type = assembly.GetType("HP.SSF.Common.WebPorxy");
                var obj = Activator.CreateInstance(type);
                if (obj != null)
                {
                    var value = type.GetMethod("GetIEProxyForCurrentUser").Invoke(obj, null);
                    if (value != null)
                        proxyAddress = value.ToString();
                }

                if (!string.IsNullOrEmpty(proxyAddress))
                {
                    // The second argument bypasses the proxy for local addresses.
                    request.Proxy = new WebProxy(proxyAddress, true);
                    if (DebugLog.IsDebug)
                    {
                        DebugLog.LogDebugMessage("[Info] Proxy=" + proxyAddress);
                    }
                }
            }
            catch
            {
            }

            // This call sits outside the try, so a WebException from an error status or a timeout
            // reaches the caller.
            var response = (HttpWebResponse)request.GetResponse();
            try
            {
                var stream = response.GetResponseStream();
                if (stream == null)
                    return string.Empty;

                // The body is decoded as UTF-8 whatever charset the server declares, and the
                // finally closes the response on every path.
                return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
            finally
            {
                response.Close();
            }
        }
    }
}
