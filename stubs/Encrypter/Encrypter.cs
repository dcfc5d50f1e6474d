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

        /// <summary>
        /// The key the local store is encrypted with. The stores here are plain SQLite files
        /// (see SQLiteConnectionPoolManager.DecrptDB), so there is no key: the empty string.
        /// </summary>
        public static string GetSaltKey()
        {
            return string.Empty;
        }

        /// <summary>
        /// The machine key a backup carries: a SHA-256 of this machine's name, in hex.
        /// </summary>
        public static string GetMID()
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
