using CyviRelAPI;

namespace CyviRel.AppUtils
{
    /// <summary>
    /// One saved server connection. New ones take the interop's defaults: localhost, port 2266,
    /// ncacn_ip_tcp.
    /// </summary>
    public class MFServerConnectionProperties
    {
        public string Alias { get; set; } = "";
        public string Host { get; set; } = "localhost";
        public string Endpoint { get; set; } = "2266";
        public string Protocol { get; set; } = "ncacn_ip_tcp";
        public MFAuthType AuthType { get; set; }
        public MFAuthCredentials LastUsedCredentials { get; set; } = new MFAuthCredentials();
    }
}
