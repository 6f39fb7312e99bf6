/*
 * Answers equipment queries from the full list returned by
 * EquipmentSetting.GetEquipmentInfoAllList. GetEquipmentList passes the list through,
 * GetEquipmentInfo searches it by ID, and the two FM server methods use GetEquipmentInfo to read
 * the matched entry's IP address and version. Each lookup fetches the whole list again, so nothing
 * is cached between calls.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 機器情報(T_MEQUIPMENT とその配下のカメラ)の取得。機器設定(EquipmentSetting)の一覧から引く。
    /// </summary>
    public class EquipmentInfo : IEquipmentInfo, IDisposable
    {
        /// <summary>
        /// 登録されている全機器をカメラ付きで取得する
        /// </summary>
        /// <param name="equipmentList">機器一覧（機器ID順）</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetEquipmentList(out Collection<EquipmentModel> equipmentList)
        {
            // A new EquipmentSetting is created per call; its return code and list are returned
            // unchanged.
            return new EquipmentSetting().GetEquipmentInfoAllList(out equipmentList);
        }

        /// <summary>
        /// 機器IDの機器をカメラ付きで取得する
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="equipment">機器（見つからないときは null）</param>
        /// <returns>0:正常 -1:異常または該当なし</returns>
        public int GetEquipmentInfo(int equipmentId, out EquipmentModel equipment)
        {
            equipment = null;
            Collection<EquipmentModel> equipmentList;
            // A failed list fetch and a missing ID both return -1 with equipment null, so callers
            // cannot distinguish them.
            if (GetEquipmentList(out equipmentList) != 0)
            {
                return -1;
            }
            foreach (EquipmentModel item in equipmentList)
            {
                // The first entry with the ID is returned; any later duplicate is never reached.
                if (item.EquipmentId == equipmentId)
                {
                    equipment = item;
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// 顔照合サーバ（機器）のノード一覧を取得する（ノードは機器のIPアドレス）
        /// </summary>
        /// <param name="equipmentId">顔照合サーバの機器ID</param>
        /// <param name="fmServerInfo">サーバ情報</param>
        /// <returns>0:正常 -1:異常または該当なし</returns>
        public int GetFMServerNodeList(int equipmentId, out FMServerInfoModel fmServerInfo)
        {
            // fmServerInfo is never null; when the equipment is missing it stays as newly
            // constructed and the -1 from the lookup is returned.
            fmServerInfo = new FMServerInfoModel();
            EquipmentModel equipment;
            int result = GetEquipmentInfo(equipmentId, out equipment);
            if (equipment != null)
            {
                // Adds one node, the equipment's IPAddress, and takes VersionNo as the server
                // version.
                fmServerInfo.NodeList.Add(equipment.IPAddress);
                fmServerInfo.ServerVersion = equipment.VersionNo;
            }
            return result;
        }

        /// <summary>
        /// 顔照合サーバ（機器）の接続先IPアドレスを取得する
        /// </summary>
        /// <param name="equipmentId">顔照合サーバの機器ID</param>
        /// <param name="serverId">サーバID（ノード）</param>
        /// <param name="ipAddress">IPアドレス（該当なしは空）</param>
        /// <returns>0:正常 -1:異常または該当なし</returns>
        public int GetFMServerIP(int equipmentId, int serverId, out string ipAddress)
        {
            // ipAddress stays empty when the equipment is not found; otherwise it is the
            // equipment's IPAddress.
            ipAddress = string.Empty;
            EquipmentModel equipment;
            int result = GetEquipmentInfo(equipmentId, out equipment);
            if (equipment != null)
            {
                ipAddress = equipment.IPAddress;
            }
            return result;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
