/*
 * Drives a radar-linked camera's wiper by posting the same wiper CGI with a different mode value
 * per method: high, low, 1shot, with_washer, or off to stop. Every method first checks the wiper
 * capability for the device's catalog name and version and returns silently when it is missing.
 * Each send passes the shared _error field by reference and then hands it to the equipment's
 * Certificate_Error together with the channel number. The methods keep no other state, so they may
 * be called in any order.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    public class CameraWiperComponent : ICameraWiper, ICommand
    {
        private RadarComponent _equipment = null;
        /// <summary>
        /// The HTTP error lives in a field shared by all five methods instead of a per-call local,
        /// so it is not reset to 0 between calls; its value after a send depends on what
        /// PostEquipmentCgi writes through the ref argument.
        /// </summary>
        int _error = 0;
#region Public Method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraWiperComponent(IEquipment equipment)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraWiperComponent.CameraWiperComponent()");
            // Requires a RadarComponent; any other equipment type leaves _equipment null, and the
            // wiper methods would throw at the capability check.
            _equipment = equipment as RadarComponent;
        }
#endregion

#region ICameraWiper メンバ

        /// <summary>
        /// 連続(速)
        /// </summary>
        public virtual void StartContinuousHigh(int chNo)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraWiperComponent.StartContinuousHigh()");

            // The capability check depends only on catalog name and version, so its result is the
            // same for every channel number passed in.
            if (!CapabilityInfoCommon.CheckWiperFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                return;
            }

            string[] sendData = new string[1];
            // Continuous fast wiping is the high value of the shared wiper CGI; the slow,
            // one-shot, washer and stop methods change only this value.
            sendData[0] = "high";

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
                "Wiper_On_Cgi_CapabilityCamera", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref _error);
            // Certificate_Error receives the field value after the send and the caller's channel
            // number, which is used only here.
            _equipment.Certificate_Error(_error, chNo);
        }

        /// <summary>
        /// 連続(遅)
        /// </summary>
        public virtual void StartContinuousLow(int chNo)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraWiperComponent.StartContinuousLow()");

            if (!CapabilityInfoCommon.CheckWiperFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                return;
            }

            string[] sendData = new string[1];
            // Continuous slow wiping sends low to the same CGI; only this value differs from
            // StartContinuousHigh.
            sendData[0] = "low";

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
                "Wiper_On_Cgi_CapabilityCamera", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref _error);
            _equipment.Certificate_Error(_error, chNo);
        }

        /// <summary>
        /// 1往復のみ払拭
        /// </summary>
        public virtual void OneShot(int chNo)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraWiperComponent.OneShot()");

            if (!CapabilityInfoCommon.CheckWiperFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                return;
            }

            string[] sendData = new string[1];
            // One back-and-forth stroke is requested with the value 1shot.
            sendData[0] = "1shot";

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
                "Wiper_On_Cgi_CapabilityCamera", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref _error);
            _equipment.Certificate_Error(_error, chNo);
        }

        /// <summary>
        /// ウォッシャー付動作
        /// </summary>
        public virtual void WithWasher(int chNo)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraWiperComponent.WithWasher()");

            if (!CapabilityInfoCommon.CheckWiperFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                return;
            }

            string[] sendData = new string[1];
            // with_washer runs the wiper together with the washer.
            sendData[0] = "with_washer";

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
                "Wiper_On_Cgi_CapabilityCamera", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref _error);
            _equipment.Certificate_Error(_error, chNo);
        }

        /// <summary>
        /// 動作終了
        /// </summary>
        public virtual void End(int chNo)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraWiperComponent.End()");

            if (!CapabilityInfoCommon.CheckWiperFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                return;
            }

            string[] sendData = new string[1];
            // Stopping uses the same wiper CGI with the value off rather than a separate stop CGI.
            sendData[0] = "off";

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
                "Wiper_On_Cgi_CapabilityCamera", null,
                sendData,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref _error);
            _equipment.Certificate_Error(_error, chNo);
        }
#endregion
    }
}
