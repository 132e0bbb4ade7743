/*
 * Parses a URI-like string once, in the constructor, into an address and a set of named query
 * parameters exposed through read-only properties. The string must start with http, https, file or
 * usb followed by :// or :///. Otherwise, or if parsing throws, IsValid is false and the fields
 * keep their initial values. Each parameter is found by its own case-insensitive search of the
 * query text, and one that is absent reads as an empty string.
 */
using System.Text.RegularExpressions;

namespace VellaTia.Common
{
    /// <summary>
    /// ProductInstance does not use these values; its OnlineStatus is the raw isOnline text.
    /// </summary>
    public enum enumOnlineStatus
    {
        Offline,
        Online,
        Unknown
    };

    public class ProductInstance
    {
        private readonly string _originalString;
        private readonly bool _bIsValid;
        private readonly string _address = "";
        private readonly string _queryString = "";
        private readonly string _productNumber = "";
        private readonly string _productLine = "";
        private readonly string _productName = "";
        private readonly string _productNameOid = "";
        private readonly string _productBigSeriesOid = "";
        private readonly string _client = "";
        /// <summary>
        /// The us and en defaults survive only when the string does not match; on a match, a
        /// missing cc or lc parameter replaces them with an empty string.
        /// </summary>
        private readonly string _countryCode = "us";
        private readonly string _languageCode = "en";

        private readonly string _serialNumber = "";
        private readonly string _onlineStatus = "";

        public ProductInstance(string originalString)
        {
            _originalString = originalString;
            try
            {
                var regex = new Regex(@"^(?<AbsoluteUriWithNoQuery>(https?|file|usb):///?[^\?#]+)\??(?<Query>[^#]*)?",
                                      RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace);
                Match m = regex.Match(originalString);
                if (m.Success)
                {
                    _bIsValid = true;
                    _address = m.Groups["AbsoluteUriWithNoQuery"].Value;
                    _queryString = m.Groups["Query"].Value;

                    // \w+ captures only letters, digits and underscores, so a value stops at the
                    // first other character: productNumber=AB-12 gives AB.
                    _productNumber = Regex.Match(QueryString, @"productNumber=(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    _productLine = Regex.Match(QueryString, "productLine=(\\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    _countryCode = Regex.Match(QueryString, "cc=(\\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    _languageCode = Regex.Match(QueryString, "lc=(\\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    // The product name runs up to the next & or newline, so it may hold spaces or
                    // punctuation, and it is not URL-decoded.
                    _productName = Regex.Match(QueryString, @"productName=([^&\n]+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    _productBigSeriesOid = Regex.Match(QueryString, @"productBigSeriesOid=(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    _productNameOid = Regex.Match(QueryString, @"productNameOid=(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    _client = Regex.Match(QueryString, @"client=(\w+)", RegexOptions.IgnoreCase).Groups[1].Value ?? "";
                    _serialNumber = Regex.Match(QueryString, @"serialNumber=(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    _onlineStatus = Regex.Match(QueryString, @"isOnline=(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
                }
                else
                {
                    _bIsValid = false;
                }
            }
            catch
            {
                // A null originalString makes Regex.Match throw and lands here, leaving IsValid
                // false and OriginalString null.
                _bIsValid = false;
            }
        }

        public string OriginalString
        {
            get => _originalString;
        }

        public string Address
        {
            get { return _address; }
        }

        public string QueryString
        {
            get { return _queryString; }
        }

        public string ProductNumber
        {
            get { return _productNumber; }
        }

        public string ProductLine
        {
            get { return _productLine; }
        }

        public bool IsValid
        {
            get { return _bIsValid; }
        }

        public string CountryCode
        {
            get { return _countryCode; }
        }

        public string LanguageCode
        {
            get { return _languageCode; }
        }

        public string ProductName
        {
            get { return _productName; }
        }

        public string ProductBigSeriesOid
        {
            get => _productBigSeriesOid;
        }

        public string ProductNameOid
        {
            get => _productNameOid;
        }

        public string Client
        {
            get => _client;
        }

        public string SerialNumber
        {
            get => _serialNumber;
        }

        public string OnlineStatus
        {
            get => _onlineStatus;
            // Assignments are ignored; the value always comes from the isOnline parameter.
            set { }
        }
    }
}
