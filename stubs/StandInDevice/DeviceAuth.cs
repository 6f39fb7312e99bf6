// Stand-in for the HTTP authentication of a recorder / camera (Basic or Digest, RFC 2617 MD5).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace StandInDevice
{
    /// <summary>
    /// Checks the Authorization header of a request against the device's users.
    /// </summary>
    public class DeviceAuth
    {
        public const string Realm = "StandInDevice";

        private readonly string _nonce = Guid.NewGuid().ToString("N");

        /// <summary>"Basic" or "Digest".</summary>
        public string Scheme { get; set; } = "Digest";

        /// <summary>WWW-Authenticate value of a challenge.</summary>
        public string Challenge()
        {
            if (Scheme == "Basic")
            {
                return "Basic realm=\"" + Realm + "\"";
            }
            return "Digest realm=\"" + Realm + "\", nonce=\"" + _nonce + "\", qop=\"auth\", algorithm=MD5";
        }

        /// <summary>
        /// Returns the user name when the header carries valid credentials, "" when it carries wrong
        /// ones, null when there is no header of the device's scheme.
        /// </summary>
        public string Check(string authorization, string method, Dictionary<string, string> users)
        {
            if (string.IsNullOrEmpty(authorization))
            {
                return null;
            }
            if (Scheme == "Basic" && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string pair;
                try
                {
                    pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                }
                catch (FormatException)
                {
                    return "";
                }
                int colon = pair.IndexOf(':');
                if (colon < 0)
                {
                    return "";
                }
                string user = pair.Substring(0, colon);
                string password;
                return users.TryGetValue(user, out password) && password == pair.Substring(colon + 1) ? user : "";
            }
            if (Scheme == "Digest" && authorization.StartsWith("Digest ", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, string> p = ParseParameters(authorization.Substring(7));
                string user, uri, response, nonce;
                if (!p.TryGetValue("username", out user) || !p.TryGetValue("uri", out uri)
                    || !p.TryGetValue("response", out response) || !p.TryGetValue("nonce", out nonce))
                {
                    return "";
                }
                string password;
                if (nonce != _nonce || !users.TryGetValue(user, out password))
                {
                    return "";
                }
                // HA1 is always MD5(user:realm:password), and an algorithm=MD5-sess sent by the
                // client is ignored, while RFC 2617 then also hashes the nonce and cnonce into
                // HA1.
                string ha1 = Md5(user + ":" + Realm + ":" + password);
                // The uri parameter is hashed as sent and never compared with the path of the
                // request, and HA2 leaves out the entity body even for qop=auth-int, which RFC
                // 2617 hashes in.
                string ha2 = Md5(method + ":" + uri);
                string qop;
                string expected;
                if (p.TryGetValue("qop", out qop))
                {
                    string nc, cnonce;
                    p.TryGetValue("nc", out nc);
                    p.TryGetValue("cnonce", out cnonce);
                    expected = Md5(ha1 + ":" + nonce + ":" + nc + ":" + cnonce + ":" + qop + ":" + ha2);
                }
                else
                {
                    expected = Md5(ha1 + ":" + nonce + ":" + ha2);
                }
                return string.Equals(expected, response, StringComparison.OrdinalIgnoreCase) ? user : "";
            }
            return null;
        }

        private static Dictionary<string, string> ParseParameters(string text)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int i = 0;
            while (i < text.Length)
            {
                while (i < text.Length && (text[i] == ' ' || text[i] == ',')) i++;
                int eq = text.IndexOf('=', i);
                if (eq < 0) break;
                string name = text.Substring(i, eq - i).Trim();
                i = eq + 1;
                string value;
                if (i < text.Length && text[i] == '"')
                {
                    int end = text.IndexOf('"', i + 1);
                    if (end < 0) end = text.Length;
                    value = text.Substring(i + 1, end - i - 1);
                    i = end + 1;
                }
                else
                {
                    int end = text.IndexOf(',', i);
                    if (end < 0) end = text.Length;
                    value = text.Substring(i, end - i).Trim();
                    i = end;
                }
                result[name] = value;
            }
            return result;
        }

        private static string Md5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(s));
                var sb = new StringBuilder();
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
