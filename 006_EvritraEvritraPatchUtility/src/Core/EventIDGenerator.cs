using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Core
{
    class EventIDGenerator
    {
        /// <summary>
        /// generate digest that is used as UniqueID for each event.
        /// </summary>
        /// <param name="sArray">String array that would be involved in calculating digest</param>
        /// <returns>SHA1 code as uppercase hex string, or null if any string is null or empty</returns>
        internal static string ComputeEventID(string[] sArray)
        {
            string digest = null;
            bool flag = true;
            foreach (string s in sArray)
            {
                // One null or empty value skips hashing entirely and the method returns null.
                if (string.IsNullOrEmpty(s))
                {
                    flag = false;
                    break;
                }
            }

            if (flag)
            {
                try
                {
                    List<byte> bytes = new List<byte>(1024);
                    foreach (string s in sArray)
                    {
                        // Each value ends with a zero byte, so {"AB","C"} and {"A","BC"} hash to
                        // different IDs, and UTF-8 keeps non-ASCII characters apart.
                        bytes.AddRange(Encoding.UTF8.GetBytes(s));
                        bytes.Add(0);
                    }

                    SHA1 sha = SHA1.Create();
                    byte[] content = bytes.ToArray();
                    byte[] hash = sha.ComputeHash(content);
                    sha.Dispose();
                    // A 20-byte SHA1 hash gives "01-AB-..." from BitConverter; removing dashes
                    // leaves 40 uppercase hex characters.
                    digest = BitConverter.ToString(hash).Replace("-", "");
                }
                catch (Exception e)
                {
                    // Failures are logged, not thrown; the caller gets null.
                    EventLogger.WriteWarning(String.Format("Exception occurred when calculating digest. Error message: {0}", e.Message));
                }
            }
            return digest;
        }
    }
}
