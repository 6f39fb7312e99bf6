/*
 * Switches radar transmission on or off by posting a fixed CGI to the radar equipment through
 * ControlCgiSender, with no capability check and no parameters. On and Off differ only in the CGI
 * name. Each passes the resulting HTTP error and the channel number to the equipment's
 * Certificate_Error.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    public class CameraRadarTransmitComponent : ICameraRadarTransmit, ICommand
    {
        private RadarComponent _equipment = null;

#region Public Method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraRadarTransmitComponent(IEquipment equipment)
        {
            APLog.PrintEx(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, string.Empty);
            // A non-RadarComponent argument leaves _equipment null, so On and Off would throw on
            // their first member access.
            _equipment = equipment as RadarComponent;
        }
#endregion

#region ICameraRadarTransmit メンバ

        /// <summary>
        /// レーダー送信
        /// </summary>
		public virtual void On(int chNo)
        {
            APLog.PrintEx(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, string.Empty);

            // The array is empty because the CGI name alone selects the action, so no values are
            // sent.
            string[] sendData = new string[0];
            // HTTPエラー
            int error = 0;
            // コマンド送信・結果保存

            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName,
                _equipment.HttpPort,
                _equipment.UserName,
                _equipment.Password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                "RadarTransmit_On_Cgi_Camera", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref error);
            // Certificate_Error gets error as the send call left it; it starts at 0 on every call,
            // so no earlier result carries over.
            _equipment.Certificate_Error(error, chNo);
        }

        /// <summary>
        /// レーダー停止
        /// </summary>
		public virtual void Off(int chNo)
        {
            APLog.PrintEx(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, string.Empty);

            // Same empty parameter list as On; only the CGI name differs.
            string[] sendData = new string[0];
            // HTTPエラー
            int error = 0;
            // コマンド送信・結果保存

            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName,
                _equipment.HttpPort,
                _equipment.UserName,
                _equipment.Password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                "RadarTransmit_Off_Cgi_Camera", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref error);
            _equipment.Certificate_Error(error, chNo);
        }
#endregion
    }
}
