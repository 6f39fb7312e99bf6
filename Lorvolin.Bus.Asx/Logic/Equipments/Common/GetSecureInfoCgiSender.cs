/*
 * Singleton that calls "GetSecureInfo_Cgi" with a recorder UID, parses the reply with
 * KeyValueReply.Parse and builds a GetSecureInfoItem. Only the HTTPS port is required, and every
 * other number falls back to 0 through ToInt. The per-channel status lists are filled in channel
 * order from 1.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// レコーダーのセキュア通信情報取得CGI送信クラス
    /// 応答は key=value の行: SEC_CONNECTION=, SEC_HTTPS_PORT=, TOTAL_LICENSES=, SETTED_LICENSES=,
    /// HTTPS_STATUS_nnCH=, ENC_STATUS_nnCH=(チャンネル1から順)。SEC_HTTPS_PORT が無ければ InvalidData。
    /// </summary>
    public class GetSecureInfoCgiSender
    {
        private static readonly object _syncRoot = new object();

        private static GetSecureInfoCgiSender _instance;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static GetSecureInfoCgiSender Instance
        {
            get
            {
                // Unlike GetInfoCgiSender, every access takes the lock, not only the first one.
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new GetSecureInfoCgiSender();
                    }
                    return _instance;
                }
            }
        }

        private GetSecureInfoCgiSender()
        {
        }

        /// <summary>
        /// セキュア通信情報を取得する
        /// </summary>
        /// <param name="connection">接続</param>
        /// <param name="uid">レコーダーのUID</param>
        /// <returns>取得結果(通信エラーは ConnectFail)</returns>
        public GetSecureInfoData GetSecureInfo(HttpConnection connection, string uid)
        {
            string reply;
            try
            {
                // A reply that is not a string becomes null through "as" before it is parsed.
                reply = CgiSender.Instance.CallCgi(connection, "GetSecureInfo_Cgi", uid, CgiSender.GetRandomValue) as string;
            }
            catch (WebException ex)
            {
                APLog.Print("GetSecureInfoCgiSender", APLog.LogLevel.Warning, "GetSecureInfo() " + connection.HostName + " ex=" + ex.Message);
                // Every WebException becomes ConnectFail here; certificate problems are not told
                // apart.
                return new GetSecureInfoData(CatalogInfoCallCgiResult.ConnectFail, null);
            }
            Dictionary<string, string> values = KeyValueReply.Parse(reply);
            int port;
            string text;
            // A missing or non-numeric port makes the whole reply InvalidData, even if the other
            // keys are present.
            if (!values.TryGetValue("SEC_HTTPS_PORT", out text) || !int.TryParse(text, out port))
            {
                return new GetSecureInfoData(CatalogInfoCallCgiResult.InvalidData, null);
            }
            GetSecureInfoItem item = new GetSecureInfoItem(port);
            item.SecConnection = ToInt(values, "SEC_CONNECTION");
            item.TotalLicenses = ToInt(values, "TOTAL_LICENSES");
            item.SettedLicenses = ToInt(values, "SETTED_LICENSES");
            // The loop stops at the first missing ENC_STATUS key: with 01CH and 02CH present and
            // 03CH absent, both lists get 2 entries, and with 01CH and 03CH only, they get 1. A
            // missing HTTPS_STATUS for a channel adds 0.
            for (int ch = 1; values.ContainsKey(string.Format("ENC_STATUS_{0:D2}CH", ch)); ch++)
            {
                item.HttpsStatusList.Add(ToInt(values, string.Format("HTTPS_STATUS_{0:D2}CH", ch)));
                item.EncStatusList.Add(ToInt(values, string.Format("ENC_STATUS_{0:D2}CH", ch)));
            }
            return new GetSecureInfoData(CatalogInfoCallCgiResult.Ok, item);
        }

        private static int ToInt(Dictionary<string, string> values, string key)
        {
            string text;
            int value;
            // An absent key and an unparsable value both give 0, so 0 cannot be told apart from
            // missing data.
            return values.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : 0;
        }
    }
}
