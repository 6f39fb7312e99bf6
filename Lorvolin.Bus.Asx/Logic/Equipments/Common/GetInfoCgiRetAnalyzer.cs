/*
 * Turns the HTTP status and body of the device-info CGI into a GetInfoData. A non-OK status maps
 * to an error result with no item. An OK body is split into lines of key=value, kept in a
 * case-insensitive map. A GetInfoItem is built from that map only when MAC, MODEL and VERSION are
 * all present.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 機器情報取得CGIの応答解析
    /// 応答は key=value の行: MAC=, MODEL=, VERSION=, HARD_VERSION=, DISP_MODEL=, BASE_MODEL=, CROP4STREAM=, AIPG=,
    /// EXT_FUNCTION=(カンマ区切り), EXT_APP=(カンマ区切り)。MAC・MODEL・VERSION が無ければ InvalidData。
    /// </summary>
    public class GetInfoCgiRetAnalyzer : ICgiRetAnalyzer
    {
        public object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr)
        {
            if (statusCode == HttpStatusCode.Unauthorized)
            {
                // A 401 is reported as AuthenticationError when the caller flags an authentication
                // failure, and as Unauthorized otherwise.
                return new GetInfoData(authenticationErr ? CatalogInfoCallCgiResult.AuthenticationError : CatalogInfoCallCgiResult.Unauthorized, null);
            }
            if (statusCode == HttpStatusCode.NotFound)
            {
                return new GetInfoData(CatalogInfoCallCgiResult.PageNotFoundErr, null);
            }
            // Every other status that is not 200, including other 2xx codes, becomes
            // HttpStatusCodeErr.
            if (statusCode != HttpStatusCode.OK)
            {
                return new GetInfoData(CatalogInfoCallCgiResult.HttpStatusCodeErr, null);
            }

            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // A null body is treated as empty and ends as InvalidData. Splitting on both CR and LF
            // and dropping empty pieces handles CRLF and LF endings alike.
            foreach (string line in (cgi ?? string.Empty).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                // Lines without '=' or starting with '=' are skipped. The split happens at the
                // first '=', so "A=b=c" stores "b=c" under A.
                if (eq > 0)
                {
                    // A repeated key overwrites the earlier value, and keys match in any case, so
                    // "mac=" fills MAC.
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            string mac, model, version, hardVersion, text;
            // A key with an empty value still counts as present, so "MAC=" passes with an empty
            // MAC.
            if (!values.TryGetValue("MAC", out mac) || !values.TryGetValue("MODEL", out model) || !values.TryGetValue("VERSION", out version))
            {
                return new GetInfoData(CatalogInfoCallCgiResult.InvalidData, null);
            }
            values.TryGetValue("HARD_VERSION", out hardVersion);
            var item = new GetInfoItem(mac, model, version, hardVersion ?? string.Empty);
            if (values.TryGetValue("DISP_MODEL", out text))
            {
                item.DispCatalogName = text;
            }
            if (values.TryGetValue("BASE_MODEL", out text))
            {
                item.BaseCatalogName = text;
            }
            // Only the exact text "1" enables it; "true" or "01" give false.
            item.Crop4stream = values.TryGetValue("CROP4STREAM", out text) && text == "1";
            int aipg;
            // A non-numeric AIPG value leaves the item's default untouched.
            if (values.TryGetValue("AIPG", out text) && int.TryParse(text, out aipg))
            {
                item.AIPrivacyGuard = aipg;
            }
            if (values.TryGetValue("EXT_FUNCTION", out text))
            {
                // "A, ,B" adds "A", "" and "B": a blank piece is kept and trimmed to empty, while
                // a truly empty piece between two commas is dropped.
                foreach (string f in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    item.ExtFunctions.Add(f.Trim());
                }
            }
            if (values.TryGetValue("EXT_APP", out text))
            {
                foreach (string a in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    item.ExtApps.Add(a.Trim());
                }
            }
            return new GetInfoData(CatalogInfoCallCgiResult.Ok, item);
        }
    }
}
