/*
 * Reads camera settings through Set_Data_Cgi and sends groups of CGI parameters to a camera.
 * GetCameraSetData takes the proxy address and port from the system settings read through
 * ASDBRemoteObjectWrapper. SendCgi takes them from the caller and reuses one connection for every
 * CGI it sends.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

using System.Collections.Generic;
using System.Xml.Serialization;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// カメラの高度な設定をサポートするロジッククラスです。
    /// </summary>
    public class CameraAdvancedSetting
    {
        /// <summary>
        /// Returns null when the response is not a Dictionary&lt;string, string&gt;. The error code
        /// that PostEquipmentCgiRet fills in is not passed back to the caller.
        /// </summary>
        public Dictionary<string, string> GetCameraSetData(string hostName, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            SystemSettingModel systemSetting = new SystemSettingModel();
            int errorCode = 0;

            // The settings object is filled by reference here, and only then are its proxy fields
            // read for the request below.
            ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);

            var response = ControlCgiSender.Instance.PostEquipmentCgiRet(hostName, httpPort, userName, password, proxySetting, systemSetting.HttpProxyAddress,
                    systemSetting.HttpProxyPortNo, HealthCheckStatus.Ok, "Set_Data_Cgi", string.Empty, null, ssl, authentication, ref errorCode);
            return response as Dictionary<string,string>;

        }

        /// <summary>
        /// CGIを送信する
        /// </summary>
        public void SendCgi(Dictionary<string,Dictionary<string,string>> cgis, string ipAddress, int httpPort, string userName, System.Security.SecureString password, bool proxySetting, string httpProxyAddress, int httpProxyPortNo, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication)
        {
            if (cgis != null)
            {
                Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection hc = new Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection(ipAddress, httpPort, httpProxyAddress, httpProxyPortNo, proxySetting, userName, password, ssl, authentication);
                foreach (var kv in cgis)
                {
                    // Entries whose parameter dictionary is empty are skipped, and a null cgis
                    // sends nothing at all.
                    if (kv.Value.Count > 0)
                    {
                        CgiSender.Instance.CallCgi(hc, kv.Key, 1f, kv.Value);
                    }
                }
            }
        }

    }
}
