/*
 * Reads network microphone linkage rows from T_MMIC_LINKAGE and a microphone's equipment record
 * from T_MEQUIPMENT. Each method runs its query inside one ExecTransCommand call, converts rows
 * through DBDataTable.ToNetworkMicModel or field by field, and returns the result through an out
 * parameter. The single-item lookups return -1 with a null out value when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// ネットワークマイク情報（マイクは機器 T_MEQUIPMENT として登録され、連動カメラは T_MMIC_LINKAGE）
    /// </summary>
    public class NetworkMicInfo
    {
        /// <summary>
        /// マイク連動情報を取得する
        /// </summary>
        /// <param name="camID">isMic が true ならマイクID、false なら連動カメラID</param>
        /// <param name="micLinkageCamInfo">連動情報</param>
        /// <param name="isMic">camID がマイクIDか</param>
        /// <returns>0:正常 -1:該当なし・異常</returns>
        public int GetMicLinkageInfo(int camID, out NetworkMicModel micLinkageCamInfo, bool isMic)
        {
            NetworkMicModel found = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // isMic picks the column compared with camID. Searching by camera can match
                    // several microphones, so ORDER BY makes rows[0] the one with the lowest
                    // NETWORK_MIC_ID; camera 12 linked to mics 5 and 2 yields mic 2.
                    SQLiteCommand command = new SQLiteCommand(isMic
                        ? "SELECT * FROM T_MMIC_LINKAGE WHERE NETWORK_MIC_ID = @id"
                        : "SELECT * FROM T_MMIC_LINKAGE WHERE LINKAGE_CAMERA_ID = @id ORDER BY NETWORK_MIC_ID");
                    command.Parameters.AddWithValue("@id", camID);
                    DataRowCollection rows = connection.ExecLoadTable("T_MMIC_LINKAGE", command).Tables[0].Rows;
                    if (rows.Count > 0)
                    {
                        // Only the first row is converted; further matches are ignored.
                        found = DBDataTable.ToNetworkMicModel(rows[0]);
                    }
                });
            }
            catch (Exception ex)
            {
                APLog.Print("NetworkMicInfo.GetMicLinkageInfo", APLog.LogLevel.ERROR, ex.ToString());
            }
            micLinkageCamInfo = found;
            return found == null ? -1 : 0;
        }

        /// <summary>
        /// 全マイクの連動情報をマイクIDごとに取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetMicLinkageInfo(out Dictionary<int, NetworkMicModel> micLinkageCamInfo)
        {
            Dictionary<int, NetworkMicModel> all = new Dictionary<int, NetworkMicModel>();
            // Bound before the try so the caller always receives a dictionary; after an exception
            // it holds the rows read before the failure.
            micLinkageCamInfo = all;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (DataRow row in connection.ExecLoadTable("T_MMIC_LINKAGE", new SQLiteCommand("SELECT * FROM T_MMIC_LINKAGE")).Tables[0].Rows)
                    {
                        NetworkMicModel mic = DBDataTable.ToNetworkMicModel(row);
                        // The indexer, unlike Add, lets a later row with the same NetworkMicId
                        // overwrite an earlier one instead of throwing.
                        all[mic.NetworkMicId] = mic;
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("NetworkMicInfo.GetMicLinkageInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// マイク（機器）の情報を取得する
        /// </summary>
        /// <returns>0:正常 -1:該当なし・異常</returns>
        public int GetNetworkMicInfo(int networkMicID, out EquipmentModel micInfo)
        {
            EquipmentModel found = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // networkMicID is matched against EQUIPMENT_ID, since microphones are
                    // registered as equipment.
                    SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MEQUIPMENT WHERE EQUIPMENT_ID = @id");
                    command.Parameters.AddWithValue("@id", networkMicID);
                    DataRowCollection rows = connection.ExecLoadTable("T_MEQUIPMENT", command).Tables[0].Rows;
                    if (rows.Count > 0)
                    {
                        found = new EquipmentModel();
                        found.EquipmentId = Convert.ToInt32(rows[0]["EQUIPMENT_ID"]);
                        found.EquipmentName = Convert.ToString(rows[0]["EQUIPMENT_NAME"]);
                        found.EquipmentType = Convert.ToInt32(rows[0]["EQUIPMENT_TYPE"]);
                        found.CatalogName = Convert.ToString(rows[0]["CATALOG_NAME"]);
                        found.DispCatalogName = Convert.ToString(rows[0]["DISP_CATALOG_NAME"]);
                        found.VersionNo = Convert.ToString(rows[0]["VERSION_NO"]);
                        found.IPAddress = Convert.ToString(rows[0]["IP_ADDRESS"]);
                        // Convert.ToInt32 throws on a NULL port, which lands in the catch below.
                        found.HttpPortNo = Convert.ToInt32(rows[0]["HTTP_PORT_NO"]);
                        found.MacAddress = Convert.ToString(rows[0]["MAC_ADDRESS"]);
                        found.EquipmentLoginId = Convert.ToString(rows[0]["EQUIPMENT_LOGIN_ID"]);
                    }
                });
            }
            catch (Exception ex)
            {
                APLog.Print("NetworkMicInfo.GetNetworkMicInfo", APLog.LogLevel.ERROR, ex.ToString());
            }
            micInfo = found;
            return found == null ? -1 : 0;
        }
    }
}
