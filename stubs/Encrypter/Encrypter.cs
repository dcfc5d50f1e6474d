// Stand-in for Encrypter of the outside encryption library the online services use to turn the
// account's raw API token into the token sent with each request. The real scheme is not in the
// code; this stand-in binds the same inputs (time, raw token, user name) into a token a local
// stand-in server can check: "<milliseconds>:<base64 HMAC-SHA256 keyed by the raw token over
// "<user name>|<milliseconds>">".
using System;
using System.Security.Cryptography;
using System.Text;

namespace GarveRel.Shared
{
    public static class Encrypter
    {
        /// <param name="milliSeconds">Server time in milliseconds since 1970-01-01 UTC.</param>
        public static string Encrypt(long milliSeconds, string rawToken, string userName)
        {
            if (rawToken == null) throw new ArgumentNullException("rawToken");
            if (userName == null) throw new ArgumentNullException("userName");
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(rawToken)))
            {
                byte[] mac = hmac.ComputeHash(Encoding.UTF8.GetBytes(userName + "|" + milliSeconds));
                return milliSeconds + ":" + Convert.ToBase64String(mac);
            }
        }
    }
}
