/*
 * Requests recording-capability info over HTTP CGI, either from the device directly or through a
 * recorder for a given channel. The result is wrapped in a RecCapabilityInfoItem holding the raw
 * text, the parsed key/value map and a result code. Both public calls go through Call, which adds
 * CgiSender's random value as the last argument.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 録画機能情報(RecCapability)取得CGI送信クラス
    /// 応答は key=value の行。RecCapabilityInfoItem の Data に応答、ConvertedData にキーと値を入れる。
    /// </summary>
    public class RecCapabilityCgiSender
    {
        private static readonly object _syncRoot = new object();

        private static RecCapabilityCgiSender _instance;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static RecCapabilityCgiSender Instance
        {
            get
            {
                // Created lazily on first access; the lock stops two threads from each building an
                // instance.
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new RecCapabilityCgiSender();
                    }
                    return _instance;
                }
            }
        }

        private RecCapabilityCgiSender()
        {
        }

        /// <summary>
        /// 録画機能情報を取得する
        /// </summary>
        public RecCapabilityInfoItem Send(HttpConnection connection)
        {
            return Call(connection, "RecCapability_Cgi", CgiSender.GetRandomValue);
        }

        /// <summary>
        /// レコーダー経由(転送)でカメラの録画機能情報を取得する
        /// </summary>
        public RecCapabilityInfoItem SendForTransfer(HttpConnection connection, int channel)
        {
            // The channel number comes before the random value in the argument list.
            return Call(connection, "RecCapability_Transfer_Cgi", channel.ToString(), CgiSender.GetRandomValue);
        }

        private RecCapabilityInfoItem Call(HttpConnection connection, string cgiName, params string[] args)
        {
            RecCapabilityInfoItem item = new RecCapabilityInfoItem();
            try
            {
                // A non-string CGI result becomes null through the as cast. Parse treats null as
                // empty, so the result is then FormatError.
                item.Data = CgiSender.Instance.CallCgi(connection, cgiName, args) as string;
                item.ConvertedData = KeyValueReply.Parse(item.Data);
                // Ok only means at least one key=value line was found; no particular key is
                // checked.
                item.Result = item.ConvertedData.Count > 0 ? RecCapabilityCgiResult.Ok : RecCapabilityCgiResult.FormatError;
            }
            catch (WebException ex)
            {
                APLog.Print("RecCapabilityCgiSender", APLog.LogLevel.Warning, cgiName + " " + connection.HostName + " ex=" + ex.Message);
                // Only WebException is caught and mapped to Ng; any other exception reaches the
                // caller.
                item.Result = RecCapabilityCgiResult.Ng;
            }
            return item;
        }
    }
}
