/*
 * Exposes TLS protocol values as constants on static classes in the System.Net and
 * System.Security.Authentication namespaces. Each equals the matching framework enum member.
 */
namespace System.Net
{
    public static class SecurityProtocolTypeExtensions
    {
        public const SecurityProtocolType Tls12 = SecurityProtocolType.Tls12;
        public const SecurityProtocolType Tls11 = SecurityProtocolType.Tls11;
        /// <summary>
        /// SystemDefault leaves the protocol choice to the operating system.
        /// </summary>
        public const SecurityProtocolType SystemDefault = SecurityProtocolType.SystemDefault;
    }
}

namespace System.Security.Authentication
{
    public static class SslProtocolsExtensions
    {
        public const SslProtocols Tls12 = SslProtocols.Tls12;
        public const SslProtocols Tls11 = SslProtocols.Tls11;
    }
}
