/*
 * Registers a camera preset for a radar-linked device and returns a PresetEntryInfoCommon, or null
 * when presets are unavailable or the number is out of range. Devices without the preset
 * capability fall back to SwivelControlManager, but only with the licensed Radar_IPD option and
 * the radar Zentelix type. Otherwise the method posts the RS485 or Multisensor preset-entry CGI
 * and casts its reply.
 */
using System;

using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.PtCom;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
	public class CameraPresetEntryComponent : ICameraPresetEntry, ICommand
	{
		private RadarComponent _equipment;	// 自クラスに関係する機器情報

		public CameraPresetEntryComponent(IEquipment equipment)
		{
			APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPresetEntryComponent.CameraPresetEntryComponent()");

			_equipment = (RadarComponent)equipment;
		}

		public virtual object PresetEntry(int chNo, int presetNo, int fourPtzNo, string presetName)
		{
			APLog.Print("Radar", APLog.LogLevel.Debug, "CameraPresetEntryComponent.PresetEntry()");

			PresetEntryInfoCommon result;

			// カメラする時の機能を持てるかチェック
			if (! CapabilityInfoCommon.CheckPresetFunction(_equipment.DispCatalogName, _equipment.Version))
			{
				if ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Radar_IPD))
					&& (_equipment.Zentelix == ZentelixType.ZentelixType_Radar))
				{
					// 価格改定後Mikamiはプリセット機能なしだがUSB-I/Fがあるのでプリセット機能持っているように見せかける
					result = new PresetEntryInfoCommon();

					// On the fallback path no CGI is posted, and the manager's boolean result maps
					// to OK or NG.
					if (SwivelControlManager.Instance.PresetEntry(_equipment.ConvertedHostName, presetNo))
					{
						result.Result = PresetEntryResult.PresetEntryResult_OK;
					}
					else
					{
						result.Result = PresetEntryResult.PresetEntryResult_NG;
					}

					return result;
				}
				else
				{
					return null;
				}
			}

			// カメラする時,プリセット番号範囲外かチェック
			if (! CapabilityInfoCommon.CheckPresetNumberFunction(_equipment.DispCatalogName, _equipment.Version, presetNo))
			{
				// An out-of-range number returns null, the same as an unsupported device, so a
				// null result alone does not tell the caller which check failed.
				return null;
			}

			// ホスト，cgi設定
            string cgiName = "";
            string[] args = null;

            if (CapabilityInfoCommon.CheckRS485Function(_equipment.DispCatalogName, _equipment.Version))
            {
                args = new string[2];
                args[0] = presetNo.ToString();
                args[1] = "on";
                cgiName = "Preset_Entry_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                args = new string[1];
                args[0] = presetNo.ToString();
                if (_equipment.FourStreamMode == 1)
                {
                    RadarChInfo chInfo = _equipment.EncoderChDictionary[chNo];
                    // In four-stream mode, a ChNumber of 2 turns preset "5" into "5&ch=2".
                    args[0] += "&ch=" + chInfo.ChNumber.ToString();
                }
                cgiName = "Preset_Entry_Cgi_Multisensor";
            }

			// cgiを読み出して結果返す
			int error = 0;
			// This hard cast throws InvalidCastException if the reply is some other non-null type;
			// a null reply passes through as null.
			result = (PresetEntryInfoCommon)ControlCgiSender.Instance.PostEquipmentCgiRet(
				_equipment.HostName, 
				_equipment.HttpPort, 
				_equipment.UserName, 
				_equipment.Password, 
				_equipment.ProxySetting, 
				_equipment.ProxyName, 
				_equipment.ProxyPort, 
				_equipment.HealthCheckResult, 
                cgiName, null,
				args,
				_equipment.SslFlag, _equipment.Authentication, ref error);

			// This is called after every post, including when error is 0, and it does not use the
			// transition filter the pan-tilt component applies.
			_equipment.Certificate_Error(error,chNo);

			return result;
		}
	}
}
