/*
 * Fetches a camera's capability information through the shared CgiSender, either directly or
 * through a recorder channel. It packs the raw reply, its parsed key/value pairs and a result code
 * into a CapabilityInfoItem. Both public calls end in Call, which puts a random value last in the
 * CGI arguments and turns a WebException into an Ng result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// カメラの機能情報(Capability)取得CGI送信クラス
    /// 応答は key=value の行。CapabilityInfoItem の Data に応答、ConvertedData にキーと値を入れる。
    /// </summary>
    public class CapabilityCgiSender
    {
        private static readonly object _syncRoot = new object();

        private static CapabilityCgiSender _instance;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static CapabilityCgiSender Instance
        {
            get
            {
                // Every access takes the lock, so at most one instance is created even when
                // threads race on first use.
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new CapabilityCgiSender();
                    }
                    return _instance;
                }
            }
        }

        private CapabilityCgiSender()
        {
        }

        /// <summary>
        /// カメラの機能情報を取得する
        /// </summary>
        public CapabilityInfoItem Send(HttpConnection connection)
        {
            return Call(connection, "Capability_Cgi", CgiSender.GetRandomValue);
        }

        /// <summary>
        /// レコーダー経由(転送)でカメラの機能情報を取得する
        /// </summary>
        public CapabilityInfoItem SendForTransfer(HttpConnection connection, int channel)
        {
            // The arguments are the channel number followed by the random value.
            return Call(connection, "Capability_Transfer_Cgi", channel.ToString(), CgiSender.GetRandomValue);
        }

        private CapabilityInfoItem Call(HttpConnection connection, string cgiName, params string[] args)
        {
            CapabilityInfoItem item = new CapabilityInfoItem();
            try
            {
                // The 'as' cast leaves Data null when CallCgi returns something other than a
                // string.
                item.Data = CgiSender.Instance.CallCgi(connection, cgiName, args) as string;
                item.ConvertedData = KeyValueReply.Parse(item.Data);
                // A reply with no parsable pair counts as a format error, not a communication
                // failure.
                item.Result = item.ConvertedData.Count > 0 ? CapabilityCgiResult.Ok : CapabilityCgiResult.FormatError;
            }
            catch (WebException ex)
            {
                // Only WebException is handled here; any other exception from CallCgi or Parse
                // reaches the caller.
                APLog.Print("CapabilityCgiSender", APLog.LogLevel.Warning, cgiName + " " + connection.HostName + " ex=" + ex.Message);
                item.Result = CapabilityCgiResult.Ng;
            }
            return item;
        }
    }
}
