/*
 * Holds process-wide settings for sandbox use and service host addresses, and on first use of the
 * class sets global HTTPS behaviour for ServicePointManager connections in the process.
 */
using System.Net;
using System.Net.Security;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Sandbox Switcher: To determine whehter the current environment use Sandbox
    /// </summary>
    public class PhoenixSandBoxSwitcher
    {
        private static bool useSandBox;
        public static bool UseSandBox
        {
            get
            {
                return useSandBox;
            }
            set
            {
                useSandBox = value;
            }
        }

        public static string ServiceHost
        {
            get;
            set;
        }

        public static string ServiceHostV3
        {
            get;
            set;
        }
        static PhoenixSandBoxSwitcher()
        {
            // The static constructor runs before the first access to any member, so even reading
            // UseSandBox or ServiceHost installs this callback and protocol list for the whole
            // process.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(SandboxCertificateValidation);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
        }
        public static bool SandboxCertificateValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors Errors)
        {
            // Accepts a certificate only when the platform's own chain and name checks reported no
            // errors.
            return Errors == SslPolicyErrors.None;
        }
    }
}
