/*
 * Checks WebService.GetReponse against an HttpListener on the loopback address that answers one
 * request. It sends a GET to the base address with the query swapped for its argument and asks for
 * application/json. It reads the body as UTF-8 and throws WebException on an error status.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace VellaTia.Common.Tests
{
    public class WebServiceTests
    {
        class ProbeService : WebService
        {
            public ProbeService(Uri baseUri)
                : base(baseUri)
            { }

            public string Get(string query)
            {
                return GetReponse(query);
            }
        }

        /// <summary>
        /// Serves one request on a free port of 127.0.0.1 and hands back the request.
        /// </summary>
        static Task<HttpListenerRequest> ServeOnce(HttpListener listener, out Uri address, int status, string body)
        {
            // Binding to port 0 lets the system pick a free port. The probe is stopped at once so
            // that HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The old query on this address lets the first test see it replaced.
            address = new Uri("http://127.0.0.1:" + port + "/status?old=1");

            return listener.GetContextAsync().ContinueWith(t =>
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                t.Result.Response.StatusCode = status;
                // The declared charset is not UTF-8 but the bytes are, so reading back "état"
                // shows that the body is decoded as UTF-8 whatever the header says.
                t.Result.Response.ContentType = "text/plain; charset=iso-8859-1";
                t.Result.Response.OutputStream.Write(bytes, 0, bytes.Length);
                t.Result.Response.Close();
                return t.Result.Request;
            });
        }

        [Fact]
        public async Task GetsBaseAddressWithQueryReplacedAndReadsUtf8()
        {
            using (var listener = new HttpListener())
            {
                Uri address;
                var served = ServeOnce(listener, out address, 200, "état");

                Assert.Equal("état", new ProbeService(address).Get("new=2"));
                var request = await served;
                Assert.Equal("GET", request.HttpMethod);
                Assert.Equal("/status?new=2", request.RawUrl);
                Assert.Equal(new[] { "application/json" }, request.AcceptTypes);
            }
        }

        [Fact]
        public void ErrorStatusThrowsWebException()
        {
            using (var listener = new HttpListener())
            {
                Uri address;
                ServeOnce(listener, out address, 500, "failed");

                Assert.Throws<WebException>(() => new ProbeService(address).Get(""));
            }
        }
    }
}
