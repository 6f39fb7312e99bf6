/*
 * Picks devices still on their initial IP address and hands them to the EasyIpSetting SDK for
 * automatic address assignment. Targets filters the equipment list, and CreateDeviceDataByIPAuto
 * writes the assignment parameters into the selected DeviceData objects.
 * SearchNetWorkIPAutoSetting starts the search with those devices. SetNetWorkIPAutoSetting sends
 * whatever address each target DeviceData holds, so it follows the search.
 */
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.AdminConsole.PSSSDK;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 初期IPアドレスのままの機器へIPアドレスを自動で割り当てる
    /// </summary>
    public class IPSetting
    {
        /// <summary>
        /// 自動割当の条件(開始アドレス、サブネットマスク、ゲートウェイ、ポート)
        /// </summary>
        private readonly IPAddressAutoParameters _param;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param">自動割当の条件</param>
        public IPSetting(IPAddressAutoParameters param)
        {
            _param = param;
        }

        /// <summary>
        /// 自動割当の対象(初期IPアドレスの機器、マスターを除く)の探索結果に割当条件を入れて返す
        /// </summary>
        /// <param name="equipmentList">機器一覧</param>
        /// <param name="param">自動割当の条件</param>
        /// <returns>割当対象の探索結果</returns>
        public DeviceData[] CreateDeviceDataByIPAuto(IEnumerable<EquipmentSettingDataModel> equipmentList, IPAddressAutoParameters param)
        {
            // Targets returns the DeviceData objects held by the equipment models, not copies, so
            // the settings below also change those models' device data.
            DeviceData[] targets = Targets(equipmentList);
            foreach (DeviceData device in targets)
            {
                device.IPAddressChangeStatus = IPAddressChangeStatus.Enable;
                device.SubnetMask = param.SubnetMask;
                device.Gateway = param.Gateway;
                device.HTTPPort = param.HTTPPort;
            }
            return targets;
        }

        /// <summary>
        /// 空きアドレスの探索(ping)を始める。結果は EasyIpSetting の完了イベントで返る。
        /// </summary>
        /// <param name="equipmentList">機器一覧</param>
        /// <param name="easyIpSetting">機器探索SDK</param>
        public ErrorCode SearchNetWorkIPAutoSetting(IEnumerable<EquipmentSettingDataModel> equipmentList, EasyIpSetting easyIpSetting)
        {
            // The constructor's parameters are used both to fill the devices and to drive the
            // search.
            DeviceData[] targets = CreateDeviceDataByIPAuto(equipmentList, _param);
            // With no device left on its initial address there is nothing to search for, so
            // ParamError is returned without calling the SDK.
            if (targets.Length == 0)
            {
                return ErrorCode.ParamError;
            }
            return easyIpSetting.AssignIPAddressAuto(targets, _param);
        }

        /// <summary>
        /// 探索で決まったアドレスを機器へ送る。結果は EasyIpSetting の完了イベントで返る。
        /// </summary>
        /// <param name="equipmentList">機器一覧(探索結果のアドレスを反映済み)</param>
        /// <param name="easyIpSetting">機器探索SDK</param>
        public ErrorCode SetNetWorkIPAutoSetting(IEnumerable<EquipmentSettingDataModel> equipmentList, EasyIpSetting easyIpSetting)
        {
            // Targets is recomputed from the list passed in, so devices must still carry their
            // default-IP flag at this point to be sent.
            return easyIpSetting.SetupIPAddress(Targets(equipmentList));
        }

        private static DeviceData[] Targets(IEnumerable<EquipmentSettingDataModel> equipmentList)
        {
            // Keeps devices that are not the master, still carry the default-IP flag and have
            // device data. For example, of three devices where one is master and one has
            // DefaultIPFlg false, only the third is returned.
            return equipmentList.Where(d => !d.IsMaster && d.DefaultIPFlg && d.DeviceData != null)
                .Select(d => d.DeviceData).ToArray();
        }
    }
}
