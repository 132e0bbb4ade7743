/*
 * Parses each command-line argument as an absolute URI, turns it into a ProductInstance through a
 * dispatcher keyed by scheme, and prints the instance's fields. For http and https it then fetches
 * the address with AddressService on a worker thread under a time limit. It prints the body, the
 * error message, or the timeout string.
 */
using System;

namespace VellaTia.Common.Example
{
    /// <summary>
    /// Gets a product address, with its query, from the service at that address.
    /// </summary>
    public class AddressService : WebService
    {
        public AddressService(Uri address)
            : base(address)
        { }

        public string Get()
        {
            // Sends the address's own query again, without its leading '?', because GetReponse
            // replaces the base address's query with the string it is given.
            return GetReponse(BaseUri.Query.TrimStart('?'));
        }
    }

    /// <summary>
    /// Reads each product address given as an argument, prints its fields and, for http or
    /// https, the body that the address serves.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Every scheme gets the same builder, which parses the full original text of the URI.
            // A scheme outside these four resolves to null below.
            var dispatcher = new ProductInstanceDispatcher<ProductInstance>();
            foreach (var scheme in new[] { "http", "https", "file", "usb" })
                dispatcher.Register(scheme, uri => new ProductInstance(uri.OriginalString));

            foreach (var arg in args)
            {
                Uri uri;
                ProductInstance p;
                if (!Uri.TryCreate(arg, UriKind.Absolute, out uri))
                {
                    Console.WriteLine("{0}: not an absolute URI", arg);
                    continue;
                }
                if ((p = dispatcher.Resolve(uri)) == null)
                {
                    Console.WriteLine("{0}: scheme {1} is not registered", arg, uri.Scheme);
                    continue;
                }

                Console.WriteLine("{0}: valid {1}, address {2}", arg, p.IsValid, p.Address);
                Console.WriteLine("  product number {0}, line {1}, name {2}, name OID {3}, big series OID {4}",
                                  p.ProductNumber, p.ProductLine, p.ProductName, p.ProductNameOid, p.ProductBigSeriesOid);
                Console.WriteLine("  country {0}, language {1}, client {2}, serial number {3}, online {4}",
                                  p.CountryCode, p.LanguageCode, p.Client, p.SerialNumber, p.OnlineStatus);

                // Only web addresses are fetched; file and usb ones stop after the printed fields.
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                    continue;

                string body = null;
                var reason = ProcessThreadOps.ThreadEndReason.normal;
                // The closure sets body from the worker thread, and any exception becomes its
                // message, so the work itself does not fail. When the limit is reached, reason is
                // timeOut and the timeout string is printed instead of body.
                ProcessThreadOps.ExeAWholeThread(state =>
                {
                    try
                    {
                        body = new AddressService((Uri)state).Get();
                    }
                    catch (Exception e)
                    {
                        body = e.Message;
                    }
                }, uri, ref reason, 10);
                Console.WriteLine(reason == ProcessThreadOps.ThreadEndReason.timeOut ? GlobalVars.LedmTimeOutStr : body);
            }
        }
    }
}
