/*
 * Fetches the connection state of the cameras under a recorder through a CGI. Each
 * CAM_CONNECT_nnCH line is turned into a channel number and a state value in a
 * RecorderConnectionStatusData. A communication failure yields null instead of a status object.
 */
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// レコーダー配下カメラの接続状態取得CGI送信クラス
    /// 応答は key=value の行: CAM_CONNECT_nnCH=0(未接続)/1(正常)。
    /// </summary>
    public class RecorderConnectionStatusCgiSender
    {
        private static readonly object _syncRoot = new object();

        private static RecorderConnectionStatusCgiSender _instance;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static RecorderConnectionStatusCgiSender Instance
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new RecorderConnectionStatusCgiSender();
                    }
                    return _instance;
                }
            }
        }

        private RecorderConnectionStatusCgiSender()
        {
        }

        /// <summary>
        /// 接続状態を取得する
        /// </summary>
        /// <returns>チャンネルごとの接続状態(通信エラーはnull)</returns>
        public RecorderConnectionStatusData Send(HttpConnection connection)
        {
            string reply;
            try
            {
                reply = CgiSender.Instance.CallCgi(connection, "RecorderConnectionStatus_Cgi", CgiSender.GetRandomValue) as string;
            }
            catch (WebException ex)
            {
                APLog.Print("RecorderConnectionStatusCgiSender", APLog.LogLevel.Warning, "Send() " + connection.HostName + " ex=" + ex.Message);
                // Null marks a communication failure. A reply without matching lines still returns
                // an empty status object.
                return null;
            }
            RecorderConnectionStatusData status = new RecorderConnectionStatusData();
            foreach (KeyValuePair<string, string> pair in KeyValueReply.Parse(reply))
            {
                int ch;
                int value;
                // For "CAM_CONNECT_05CH" the prefix is 12 characters and "CH" is 2, so
                // Substring(12, 16 - 14) gives "05", which is channel 5. The prefix and suffix
                // checks are case-sensitive even though the map is not, and lines whose channel or
                // value is not an integer are skipped.
                if (pair.Key.StartsWith("CAM_CONNECT_") && pair.Key.EndsWith("CH") &&
                    int.TryParse(pair.Key.Substring(12, pair.Key.Length - 14), out ch) && int.TryParse(pair.Value, out value))
                {
                    status.CamConnectChannel[ch] = value;
                }
            }
            return status;
        }
    }
}
