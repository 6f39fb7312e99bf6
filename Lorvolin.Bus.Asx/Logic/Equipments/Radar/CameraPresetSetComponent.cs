/*
 * Stores a camera preset on a radar-linked device by posting a preset CGI through the shared
 * ControlCgiSender, after capability checks keyed on the device's catalog name and version. The
 * CGI name and parameter array depend on whether the model supports RS485. On the other path,
 * four-stream mode adds a channel suffix to the value. The HTTP error from the send is passed to
 * the equipment's Certificate_Error together with the channel number.
 */
using System;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.PtCom;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    public class CameraPresetSetComponent : ICameraPresetSet, ICommand
    {
        private RadarComponent _equipment = null;
#region Public Method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraPresetSetComponent(IEquipment equipment)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraPresetSetComponent.CameraPresetSetComponent()");
            // The equipment must be a RadarComponent; the as cast leaves _equipment null for any
            // other type, and every later member access would then throw.
            _equipment = equipment as RadarComponent;
        }
#endregion

#region ICameraPresetSet メンバ

        /// <summary>
        /// プリセット記憶
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="presetNo">プリセット番号</param>
        /// <param name="fourPtzNo">4CH時のPTZ番号</param>
        public virtual void PresetSet(int chNo, int presetNo, int fourPtzNo)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.DEBUG, "CameraPresetSetComponent.PresetSet()");

            // Models without the preset function never get a CGI. The preset goes to the swivel
            // controller only when the ZENTELIX option is present and this equipment's Zentelix is
            // Target; otherwise the call does nothing.
            if(!CapabilityInfoCommon.CheckPresetFunction(_equipment.DispCatalogName, _equipment.Version))
            {
                if( ConstantManager.OptionList.Contains(OptionFunction.ZENTELIX)
                    && _equipment.Zentelix == ZentelixType.Target )
                {
                    SwivelControlManager.Instance.PresetSet(_equipment.ConvertedHostName, presetNo);
                }
                return;
            }

            // A model that has the preset function may still reject this particular preset number,
            // in which case nothing is sent and no error is reported.
            if (!CapabilityInfoCommon.CheckPresetNumberFunction(_equipment.DispCatalogName, _equipment.Version, presetNo))
            {
                return;
            }

            // 送信CGI名
            string sendCgiName = "";

            // 送信データ
            string[] sendData;

            if(CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                sendData = new string[2];
                // The RS485 form sends the preset number plus a fixed on flag, so presetNo 5 gives
                // the two values 5 and on.
                sendData[0] = presetNo.ToString();
                sendData[1] = "on";
                sendCgiName = "Preset_Set_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                sendData = new string[1];
                sendData[0] = presetNo.ToString();
                if (_equipment.FourStreamMode == 1)
                {
					var ch = _equipment.EncoderChDictionary[chNo];
                    // With FourStreamMode 1 the encoder channel is looked up by chNo and appended
                    // to the same value, so presetNo 5 on a channel whose ChNumber is 2 yields
                    // 5&ch=2.
                    sendData[0] += "&ch=" + ch.ChNumber.ToString();
                }
                sendCgiName = "Preset_Set_Cgi_Multisensor";
            }

            int error = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName, 
                _equipment.HttpPort, 
                _equipment.UserName, 
                _equipment.Password, 
                _equipment.ProxySetting, 
                _equipment.ProxyName, 
                _equipment.ProxyPort, 
                _equipment.HealthCheckResult,
                sendCgiName, null, 
                sendData, 
                _equipment.SslFlag, 
                _equipment.Authentication, 
                ref error);
            _equipment.Certificate_Error(error, chNo);
        }
#endregion
    }
}
