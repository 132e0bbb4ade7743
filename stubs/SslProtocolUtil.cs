// Stand-in for the maker's HP.SupportFramework.Common library, which no registry serves: only the
// members that VellaTia.Common calls.
using System.Net;

namespace HP.SupportFramework.Common
{
    public static class SslProtocolUtil
    {
        /// <summary>
        /// Enables TLS 1.2 beside the protocols already allowed.
        /// </summary>
        public static void SetSecurityProtocol()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}
