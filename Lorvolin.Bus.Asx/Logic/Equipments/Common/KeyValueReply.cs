/*
 * Splits a CGI reply into a case-insensitive key/value map with one pair per line. A null reply
 * gives an empty map, and both keys and values are trimmed.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// key=value の行からなるCGI応答を分ける
    /// </summary>
    internal static class KeyValueReply
    {
        /// <summary>
        /// 応答をキーと値に分ける(= の無い行は読まない)
        /// </summary>
        public static Dictionary<string, string> Parse(string reply)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in (reply ?? string.Empty).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                // eq > 0 skips lines with no '=' and lines starting with '=' (empty key). For
                // duplicate keys the last line wins, so "A=1" then "a=2" gives one entry whose
                // value is 2.
                if (eq > 0)
                {
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            return values;
        }
    }
}
