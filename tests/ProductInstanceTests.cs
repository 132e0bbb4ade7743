/*
 * Checks how ProductInstance splits a product URI into its address and query fields, and how the
 * dispatcher picks a builder by scheme.
 */
using System;
using Xunit;

namespace VellaTia.Common.Tests
{
    public class ProductInstanceTests
    {
        [Fact]
        public void ReadsAddressAndFieldsFromQuery()
        {
            // The fragment is left out of QueryString, and values are kept as written, so %20 is
            // not decoded.
            var p = new ProductInstance("usb://printer/0?productNumber=CZ123A&productLine=7K&productName=Laser%20Jet Pro&cc=de&lc=fr"
                                        + "&client=SA&serialNumber=SN42&isOnline=true&productNameOid=11&productBigSeriesOid=22#top");

            Assert.True(p.IsValid);
            Assert.Equal("usb://printer/0", p.Address);
            Assert.StartsWith("productNumber=CZ123A&", p.QueryString);
            Assert.EndsWith("productBigSeriesOid=22", p.QueryString);
            Assert.Equal(new[] { "CZ123A", "7K", "Laser%20Jet Pro", "de", "fr", "SA", "SN42", "true", "11", "22" },
                         new[] { p.ProductNumber, p.ProductLine, p.ProductName, p.CountryCode, p.LanguageCode,
                                 p.Client, p.SerialNumber, p.OnlineStatus, p.ProductNameOid, p.ProductBigSeriesOid });
        }

        [Fact]
        public void CountryAndLanguageDefaultOnlyWhenNoMatch()
        {
            // The ftp scheme makes the instance invalid, and only then do country and language
            // fall back to us and en. A matched URI without cc or lc gives empty strings.
            var unmatched = new ProductInstance("ftp://host/a?cc=de&lc=fr");
            Assert.False(unmatched.IsValid);
            Assert.Equal("us", unmatched.CountryCode);
            Assert.Equal("en", unmatched.LanguageCode);

            // Upper-case HTTPS still matches, so the scheme test ignores case.
            var matched = new ProductInstance("HTTPS://host/a?productNumber=X1");
            Assert.True(matched.IsValid);
            Assert.Equal("", matched.CountryCode);
            Assert.Equal("", matched.LanguageCode);
        }

        [Fact]
        public void DispatcherResolvesByScheme()
        {
            var dispatcher = new ProductInstanceDispatcher<ProductInstance>();
            dispatcher.Register("usb", uri => new ProductInstance(uri.OriginalString));

            var p = dispatcher.Resolve(new Uri("usb://printer/0?cc=de"));

            // The builder receives the full original text, so the address and query are parsed as
            // in the direct case.
            Assert.Equal("usb://printer/0", p.Address);
            Assert.Equal("de", p.CountryCode);
        }

        [Fact]
        public void DispatcherUnregisteredSchemeGivesDefaultAndRegisteringAgainReplaces()
        {
            var dispatcher = new ProductInstanceDispatcher<string>();
            dispatcher.Register("file", uri => "first");
            // A second Register for the same scheme replaces the first builder. An unregistered
            // scheme gives the default of T, which is null for string.
            dispatcher.Register("file", uri => "second " + uri.AbsolutePath);

            Assert.Null(dispatcher.Resolve(new Uri("http://host/a")));
            Assert.Equal("second /a", dispatcher.Resolve(new Uri("file:///a")));
        }
    }
}
