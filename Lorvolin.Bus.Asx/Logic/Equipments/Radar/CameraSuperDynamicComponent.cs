/*
 * Turns the super dynamic setting of a radar-linked camera off or on by posting one CGI value.
 * This happens only for models whose catalog name and version pass the super dynamic capability
 * check. The send goes through ControlCgiSender.PostEquipmentCgiRet, and its HTTP error is passed
 * to Certificate_Error with the channel number.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    public class CameraSuperDynamicComponent : ICameraSuperDynamic, ICommand
    {
        private RadarComponent _equipment = null;
#region Public Method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraSuperDynamicComponent(IEquipment equipment)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraSuperDynamicComponent.CameraSuperDynamicComponent()");
            _equipment = equipment as RadarComponent;
        }
#endregion

#region ICameraSuperDynamic メンバ

        /// <summary>
        /// CameraSuperDynamic
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="action">0:off 1:on</param>
        public virtual void CameraSuperDynamic(int chNo, int action)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraSuperDynamicComponent.CameraSuperDynamic()");

            // Unsupported models return silently, without any request or call to
            // Certificate_Error.
            if (!CapabilityInfoCommon.CheckSuperDynamic(_equipment.DispCatalogName, _equipment.Version))
            {
                return;
            }

            string[] sendData = new string[1];
            // The action is sent unchecked as its decimal text, so 0 becomes 0 and 1 becomes 1;
            // any other integer is passed on as is.
            sendData[0] = action.ToString();
            int error = 0;

            // コマンド送信・結果保存
            ControlCgiSender.Instance.PostEquipmentCgiRet(
                _equipment.HostName,
                _equipment.HttpPort,
                _equipment.UserName,
                _equipment.Password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                "Super_Dynamic_Cgi_Multisensor", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref error);
            _equipment.Certificate_Error(error, chNo);
        }
#endregion
    }
}
