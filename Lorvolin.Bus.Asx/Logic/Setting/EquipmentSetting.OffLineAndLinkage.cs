/*
 * Wraps the class's shared helpers (GetEquipments, AddEquipment, UpdateEquipment, DeleteEquipment)
 * for online and offline equipment, and adds POS linkage storage and camera-reference checks on
 * top of them. Most public methods forward to one of those helpers and differ only in the ONLINE
 * or OFFLINE flag, the type argument, or whether a camera ID is read back afterwards. The POS
 * methods first add or update the equipment and, only on a 0 result, rewrite its
 * T_MPOS_LINKAGE_CAMERA rows through SavePOSLinkage. The usage check and the reference delete both
 * walk CAMERA_REFERENCES, so that array alone decides which tables count as referring to a camera.
 * Methods with their own try/catch log through APLog and return -1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器設定：機器種別ごとの一覧、オフライン機器（T_MOFFLINE_EQUIPMENT, T_MOFFLINE_CAMERA）、単体カメラ・FMサーバ・POS（T_MPOS_LINKAGE_CAMERA）
    /// の登録と、カメラIDの参照の確認・削除
    /// </summary>
    public partial class EquipmentSetting
    {
        /// <summary>カメラIDを参照するテーブルと、参照されているときの使用状態</summary>
        private static readonly KeyValuePair<string, EquipmentUsageStatus>[] CAMERA_REFERENCES =
        {
            new KeyValuePair<string, EquipmentUsageStatus>("T_MCAMERA_GROUP_INFO", EquipmentUsageStatus.UsedByCameraGroup),
            new KeyValuePair<string, EquipmentUsageStatus>("T_MCAMERA_ARRANGE", EquipmentUsageStatus.UsedByMap),
            new KeyValuePair<string, EquipmentUsageStatus>("T_MPOS_LINKAGE_CAMERA", EquipmentUsageStatus.UsedByPOSLinkageCamera),
            new KeyValuePair<string, EquipmentUsageStatus>("T_MHIERARCHY_CAMERA", EquipmentUsageStatus.UsedByHierarchy),
            new KeyValuePair<string, EquipmentUsageStatus>("T_MLEVEL_CAMERA", EquipmentUsageStatus.UsedByCameraPart),
        };

        /// <summary>
        /// 指定種別の機器をカメラ付きで取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetEquipmentInfoList(short equipmentType, out Collection<EquipmentModel> equipments)
        {
            // Passes the caller's type straight through with ONLINE; the parameterless overload
            // below makes the same call with -1 as the type.
            return this.GetEquipments(out equipments, ONLINE, equipmentType);
        }

        /// <summary>
        /// 登録されている機器をカメラ付きで取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetEquipmentInfoList(out Collection<EquipmentModel> equipments)
        {
            return this.GetEquipments(out equipments, ONLINE, -1);
        }

        /// <summary>
        /// オフライン機器をカメラ付きで取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetOffLineEquipmentInfoAllList(out Collection<EquipmentModel> equipments)
        {
            // Same call as the all-types online list, but with OFFLINE, so the offline list also
            // passes -1 for the type.
            return this.GetEquipments(out equipments, OFFLINE, -1);
        }

        /// <summary>
        /// オフライン機器とカメラを登録する（EquipmentId, CameraId は採番される）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddOffLineEquipmentInfo(ref EquipmentModel newEquipment)
        {
            // The ref parameter is never reassigned here, so the caller sees only what
            // AddEquipment sets on that same instance; this makes the call identical to
            // AddOffLineIndependentEquipmentInfo.
            return this.AddEquipment(newEquipment, OFFLINE);
        }

        /// <summary>
        /// オフラインの単体カメラを登録する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddOffLineIndependentEquipmentInfo(EquipmentModel newEquipment)
        {
            return this.AddEquipment(newEquipment, OFFLINE);
        }

        /// <summary>
        /// オフライン機器とカメラを更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateOffLineEquipmentInfo(ref EquipmentModel equipment)
        {
            // As with the offline add, ref has no effect here; the call matches
            // UpdateOffLineIndependentEquipmentInfo.
            return this.UpdateEquipment(equipment, OFFLINE);
        }

        /// <summary>
        /// オフラインの単体カメラを更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateOffLineIndependentEquipmentInfo(EquipmentModel equipment)
        {
            return this.UpdateEquipment(equipment, OFFLINE);
        }

        /// <summary>
        /// オフライン機器とカメラを削除する
        /// </summary>
        public void DeleteOffLineEquipmentInfo(EquipmentModel equipment)
        {
            this.DeleteEquipment(equipment, OFFLINE);
        }

        /// <summary>
        /// 単体カメラ（カメラ1台の機器）を登録する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddIndependentEquipmentInfo(EquipmentModel newEquipment)
        {
            return this.AddEquipment(newEquipment, ONLINE);
        }

        /// <summary>
        /// 単体カメラを登録し、採番されたカメラIDを返す
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddIndependentEquipmentInfo(EquipmentModel newEquipment, out int cameraId)
        {
            // cameraId is read after the add whatever its result. On a non-zero result it is still
            // whichever camera FirstCameraId finds in the model, or 0 when CameraList is empty.
            int result = this.AddEquipment(newEquipment, ONLINE);
            cameraId = FirstCameraId(newEquipment);
            return result;
        }

        /// <summary>
        /// 単体カメラを更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateIndependentEquipmentInfo(EquipmentModel equipment)
        {
            return this.UpdateEquipment(equipment, ONLINE);
        }

        /// <summary>
        /// 単体カメラを更新し、カメラIDを返す
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateIndependentEquipmentInfo(EquipmentModel equipment, out int cameraId)
        {
            // Same ordering as the add overload: the camera ID is read from the model after the
            // update, even when the update failed.
            int result = this.UpdateEquipment(equipment, ONLINE);
            cameraId = FirstCameraId(equipment);
            return result;
        }

        /// <summary>
        /// FMサーバを機器として登録する（サーバーノード情報は取得結果のみで保持するものはない）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddFMServerInfo(EquipmentModel newEquipment, ServerNodeInfoData svrInfo)
        {
            // svrInfo is not used; the server is stored only through the EquipmentModel.
            return this.AddEquipment(newEquipment, ONLINE);
        }

        /// <summary>
        /// FMサーバを更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateFMServerInfo(EquipmentModel equipment, ServerNodeInfoData svrInfo)
        {
            return this.UpdateEquipment(equipment, ONLINE);
        }

        /// <summary>
        /// FMサーバ（eqModel.EquipmentId）をカメラ付きで読み直す
        /// </summary>
        /// <returns>0:正常 1:該当なし -1:異常</returns>
        public int GetFMServerCameraInfo(ref EquipmentModel eqModel, out ServerNodeInfoData svrInfo)
        {
            // svrInfo is always returned as null, whether or not the equipment is found.
            svrInfo = null;
            Collection<EquipmentModel> equipments;
            // Loads every online equipment and searches it in memory rather than querying by ID. A
            // non-zero result is passed back, and eqModel stays as the caller passed it.
            int result = this.GetEquipments(out equipments, ONLINE, -1);
            if (result != 0)
            {
                return result;
            }
            foreach (EquipmentModel equipment in equipments)
            {
                // The first equipment with the same ID wins, and the caller's reference is
                // replaced by the freshly loaded instance, so edits the caller made to its old
                // object are not carried over.
                if (equipment.EquipmentId == eqModel.EquipmentId)
                {
                    eqModel = equipment;
                    return 0;
                }
            }
            // 1 means no online equipment had this ID; eqModel is left unchanged.
            return 1;
        }

        /// <summary>
        /// POS を機器として登録し、POS番号ごとの連動カメラを保存する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddPOSInfo(EquipmentModel newEquipment, Dictionary<int, POSLinkageCameraModel> posLinkCamList)
        {
            // The linkage is saved only after a successful add, using newEquipment.EquipmentId as
            // it stands once AddEquipment returns. That ID must be filled in by then, and
            // SavePOSLinkage runs in its own ExecTransCommand call.
            int result = this.AddEquipment(newEquipment, ONLINE);
            return result == 0 ? SavePOSLinkage(newEquipment.EquipmentId, posLinkCamList) : result;
        }

        /// <summary>
        /// POS と連動カメラを更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdatePOSInfo(EquipmentModel equipment, Dictionary<int, POSLinkageCameraModel> posLinkageCameraInfo)
        {
            // The linkage is rewritten only if the update returned 0; otherwise the update's
            // result is returned and T_MPOS_LINKAGE_CAMERA is not touched.
            int result = this.UpdateEquipment(equipment, ONLINE);
            return result == 0 ? SavePOSLinkage(equipment.EquipmentId, posLinkageCameraInfo) : result;
        }

        /// <summary>
        /// 機器の登録内容（T_MEQUIPMENT の行）をそのまま取得する
        /// </summary>
        /// <returns>0:正常 1:該当なし -1:異常</returns>
        public int GetEquipmentInfoTable(int equipmentId, out DataTable equipmentInfoTable)
        {
            DataTable table = null;
            try
            {
                // table is assigned inside the delegate, so it stays null if the call fails before
                // ExecLoadTable returns.
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MEQUIPMENT WHERE EQUIPMENT_ID = @id");
                    command.Parameters.AddWithValue("@id", equipmentId);
                    table = connection.ExecLoadTable("T_MEQUIPMENT", command).Tables[0];
                });
                equipmentInfoTable = table;
                // Zero rows, as for an unknown equipmentId, give 1 with an empty table rather than
                // null.
                return table.Rows.Count > 0 ? 0 : 1;
            }
            catch (Exception ex)
            {
                APLog.Print("EquipmentSetting.GetEquipmentInfoTable", APLog.LogLevel.ERROR, ex.ToString());
                // The out value may be null here, or a loaded table if the failure came after
                // ExecLoadTable returned, so callers check the result code before using it.
                equipmentInfoTable = table;
                return -1;
            }
        }

        /// <summary>
        /// POS の連動カメラを POS番号ごとに取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetPOSInfo(int eqID, out Dictionary<int, POSLinkageCameraModel> posLinkCamList)
        {
            Dictionary<int, POSLinkageCameraModel> list = new Dictionary<int, POSLinkageCameraModel>();
            // The out dictionary is assigned before the query, so callers always get a non-null
            // dictionary; on -1 it may hold the rows read before the failure.
            posLinkCamList = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT POS_NUMBER, CAMERA_ID FROM T_MPOS_LINKAGE_CAMERA WHERE EQUIPMENT_ID = @id ORDER BY POS_NUMBER");
                    command.Parameters.AddWithValue("@id", eqID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MPOS_LINKAGE_CAMERA", command).Tables[0].Rows)
                    {
                        POSLinkageCameraModel model = new POSLinkageCameraModel();
                        // Convert.ToInt32 throws on a DBNull value, which reaches the catch and
                        // gives -1. A repeated POS_NUMBER overwrites the earlier entry, so the
                        // last row for that number wins.
                        model.POSNumber = Convert.ToInt32(row["POS_NUMBER"]);
                        model.CameraID = Convert.ToInt32(row["CAMERA_ID"]);
                        list[model.POSNumber] = model;
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("EquipmentSetting.GetPOSInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カメラIDの一覧が、グループ・マップ・POS連動・階層・レベルのいずれかで使われているか
        /// </summary>
        public EquipmentUsageStatus ConfirmCameraIdListUsage(Collection<int> colCameraId)
        {
            // NotUse is returned for an empty collection or when no listed table holds any of the
            // IDs.
            EquipmentUsageStatus status = EquipmentUsageStatus.NotUse;
            // Unlike the int-returning methods, this one has no try/catch of its own.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int cameraId in colCameraId)
                {
                    foreach (KeyValuePair<string, EquipmentUsageStatus> reference in CAMERA_REFERENCES)
                    {
                        SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS CNT FROM " + reference.Key + " WHERE CAMERA_ID = @id");
                        command.Parameters.AddWithValue("@id", cameraId);
                        // Because && short-circuits, the COUNT query stops running once status is
                        // set, so the result is the first hit in camera order, then
                        // CAMERA_REFERENCES order. Example: camera 5 referenced in
                        // T_MCAMERA_ARRANGE and T_MLEVEL_CAMERA gives UsedByMap. Table names are
                        // concatenated into the SQL, so only the fixed names in CAMERA_REFERENCES
                        // reach it.
                        if (status == EquipmentUsageStatus.NotUse && Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0)
                        {
                            status = reference.Value;
                        }
                    }
                }
            });
            return status;
        }

        /// <summary>
        /// 機器のカメラがユーザーレベルのカメラ範囲（T_MLEVEL_CAMERA）で使われているか
        /// </summary>
        public EquipmentUsageStatus ConfirmEquipmentInfoUsageFromPart(EquipmentModel equipment)
        {
            EquipmentUsageStatus status = EquipmentUsageStatus.NotUse;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // Matches on EQUIPMENT_ID, not CAMERA_ID, so any T_MLEVEL_CAMERA row carrying this
                // equipment's ID counts, whatever camera it names.
                SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS CNT FROM T_MLEVEL_CAMERA WHERE EQUIPMENT_ID = @id");
                command.Parameters.AddWithValue("@id", equipment.EquipmentId);
                if (Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0)
                {
                    status = EquipmentUsageStatus.UsedByCameraPart;
                }
            });
            return status;
        }

        /// <summary>
        /// カメラIDの参照（グループ・マップ・POS連動・階層・レベル）を削除する
        /// </summary>
        public void DeleteCameraIdListUsageFromTable(Collection<int> colCameraId)
        {
            // All deletes run inside one ExecTransCommand call, one per camera per
            // CAMERA_REFERENCES table; three camera IDs issue 15 DELETE statements.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int cameraId in colCameraId)
                {
                    foreach (KeyValuePair<string, EquipmentUsageStatus> reference in CAMERA_REFERENCES)
                    {
                        SQLiteCommand command = new SQLiteCommand("DELETE FROM " + reference.Key + " WHERE CAMERA_ID = @id");
                        command.Parameters.AddWithValue("@id", cameraId);
                        connection.ExecCommand(command);
                    }
                }
            });
        }

        /// <summary>
        /// Returns the CameraId of whichever camera CameraList.Values enumerates first, or 0 when
        /// there is none; for a single-camera equipment that is its only ID.
        /// </summary>
        private static int FirstCameraId(EquipmentModel equipment)
        {
            foreach (CameraModel camera in equipment.CameraList.Values)
            {
                return camera.CameraId;
            }
            return 0;
        }

        /// <summary>
        /// Replaces one equipment's POS linkage inside one ExecTransCommand call: deletes every
        /// existing row for equipmentId, then inserts one row per dictionary entry. The dictionary
        /// key, not POSLinkageCameraModel.POSNumber, is written as POS_NUMBER. Example: {1: camera
        /// 10, 2: camera 12} leaves exactly rows (id,1,10) and (id,2,12), while an empty dictionary
        /// just clears the linkage.
        /// </summary>
        private static int SavePOSLinkage(int equipmentId, Dictionary<int, POSLinkageCameraModel> posLinkCamList)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Clearing first is what removes POS numbers the caller dropped from the
                    // dictionary; without it those rows would stay in the table.
                    SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MPOS_LINKAGE_CAMERA WHERE EQUIPMENT_ID = @id");
                    clear.Parameters.AddWithValue("@id", equipmentId);
                    connection.ExecCommand(clear);
                    foreach (KeyValuePair<int, POSLinkageCameraModel> pos in posLinkCamList)
                    {
                        SQLiteCommand insert = new SQLiteCommand("INSERT INTO T_MPOS_LINKAGE_CAMERA (EQUIPMENT_ID, POS_NUMBER, CAMERA_ID) VALUES (@id, @pos, @camera)");
                        insert.Parameters.AddWithValue("@id", equipmentId);
                        insert.Parameters.AddWithValue("@pos", pos.Key);
                        insert.Parameters.AddWithValue("@camera", pos.Value.CameraID);
                        connection.ExecCommand(insert);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                // Any failure in the delete or the inserts is logged and reported as -1 to
                // AddPOSInfo or UpdatePOSInfo, which return it unchanged.
                APLog.Print("EquipmentSetting.SavePOSLinkage", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
