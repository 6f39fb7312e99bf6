using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 機器情報(GetInfo: MACアドレス、機種名、バージョン)取得CGI送信クラス
    /// </summary>
    public class GetInfoCgiSender
    {
        private static readonly object _syncRoot = new object();

        private static GetInfoCgiSender _getInfoCgiSender;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static GetInfoCgiSender Instance
        {
            get
            {
                if (_getInfoCgiSender == null)
                {
                    lock (_syncRoot)
                    {
                        if (_getInfoCgiSender == null)
                        {
                            _getInfoCgiSender = new GetInfoCgiSender();
                        }
                    }
                }
                return _getInfoCgiSender;
            }
        }

        private GetInfoCgiSender()
        {
        }

        /// <summary>
        /// 機器情報取得CGIを送信する
        /// </summary>
        /// <param name="connection">接続</param>
        /// <param name="type">機器種別(録画機・カメラ・エンコーダなど)</param>
        /// <param name="channel">チャンネル(エンコーダのチャンネル、録画機・カメラは0)</param>
        /// <returns>取得結果(通信エラーは ConnectFail、証明書エラーはその種別)</returns>
        public GetInfoData SendGetInfoCgi(HttpConnection connection, EquipmentHardwareType type, int channel = 0)
        {
            APLog.Print("GetInfoCgiSender", APLog.LogLevel.Information, "SendGetInfoCgi() " + connection.HostName + " type=" + type + " ch=" + channel);
            try
            {
                return (GetInfoData)CgiSender.Instance.CallCgi(connection, "GetInfo_Cgi", channel.ToString(), CgiSender.GetRandomValue);
            }
            catch (WebException ex)
            {
                APLog.Print("GetInfoCgiSender", APLog.LogLevel.Warning, "SendGetInfoCgi() " + connection.HostName + " ex=" + ex.Message);
                return new GetInfoData(ToResult(ex), null);
            }
        }

        /// <summary>
        /// 機能情報(Capability)の版を知るための機器情報取得CGIを送信する
        /// </summary>
        public GetInfoData SendGetInfoCgiForCapability(HttpConnection connection)
        {
            return SendGetInfoCgi(connection, EquipmentHardwareType.Camera, 0);
        }

        /// <summary>
        /// 通信例外を取得結果に変換する(HttpConnectionが WebException.Data["errcode"] に証明書エラー種別を入れる)
        /// </summary>
        private static CatalogInfoCallCgiResult ToResult(WebException ex)
        {
            int errcode = ex.Data.Contains("errcode") ? (int)ex.Data["errcode"] : 0;
            if ((errcode & (int)CgiSender.CustomSslPolicyErrors.ConnectionRefused) != 0)
            {
                return CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused;
            }
            if ((errcode & (int)CgiSender.CustomSslPolicyErrors.ExpiredDate) != 0)
            {
                return CatalogInfoCallCgiResult.CertificateErrorExpiredDate;
            }
            if ((errcode & (int)CgiSender.CustomSslPolicyErrors.NameMismatch) != 0)
            {
                return CatalogInfoCallCgiResult.CertificateErrorNameMismatch;
            }
            if ((errcode & (int)CgiSender.CustomSslPolicyErrors.CertificateErrors) != 0)
            {
                return CatalogInfoCallCgiResult.CertificateError;
            }
            return CatalogInfoCallCgiResult.ConnectFail;
        }
    }
}
