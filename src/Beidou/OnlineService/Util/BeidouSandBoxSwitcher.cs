/*
 * Holds a process-wide sandbox flag and resolves the ad maker service host from the sandbox flag,
 * configuration or a built-in default.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using GarveRel.Shared.ConfigManage;
using GarveRel.Beidou.OnlineService.Manager;
using System.Net;

namespace GarveRel.Beidou.OnlineService.Util
{
    public class BeidouSandBoxSwitcher
    {
        /// <summary>
        /// Runs before the class is first used. It sets the certificate callback and the allowed
        /// TLS versions on ServicePointManager, which affects every connection in the process that
        /// uses ServicePointManager, not only these services.
        /// </summary>
        static BeidouSandBoxSwitcher()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
                new System.Net.Security.RemoteCertificateValidationCallback(SandboxCertificateValidation);
            System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;
        }

        private static bool useSandBox = false;
        public static bool UseSandBox
        {
            get
            {
                return BeidouSandBoxSwitcher.useSandBox;
            }
            set
            {
                BeidouSandBoxSwitcher.useSandBox = value;
            }
        }

        /// <summary>
        /// Plain static setting; nothing in this class reads it.
        /// </summary>
        public static string ServiceHost { set; get; }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors.
        /// </summary>
        public static bool SandboxCertificateValidation(Object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors Errors)
        {
            return Errors == SslPolicyErrors.None;
        } 

        #region Ad service

        /// <summary>
        /// The sandbox URL comes from test configuration. Otherwise the appSettings value
        /// BeidouAdMakerServiceHost is used, and the production endpoint where it is not set.
        /// </summary>
        public static string AdMakerServiceHost
        {
            get
            {
                if (useSandBox)
                {
                    return TestConfigEngine.Instance.Config.AdMakerSandBoxUrl;
                }
                string host = ConfigService.GetConfigService<IFileConfig>()["BeidouAdMakerServiceHost"];
                return string.IsNullOrEmpty(host) ? "https://api.baidu.com/sem/admaker/v1" : host;
            }
        }

        #endregion
    }
}
