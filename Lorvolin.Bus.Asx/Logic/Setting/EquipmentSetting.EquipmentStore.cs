/*
 * Persists equipment records and their cameras in SQLite: a parent table holds the equipment and a
 * child table holds the cameras, linked by EQUIPMENT_ID. The public add, list, update and delete
 * methods pass the ONLINE table pair to private workers that build their SQL from it. Adding and
 * updating write the equipment row first and then go through SaveCameras. SaveCameras updates
 * cameras that have an id, inserts those that do not, and reads each new id with
 * last_insert_rowid. The usage checks count references in T_MCAMERA_GROUP_INFO.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器設定：機器（T_MEQUIPMENT）とその配下のカメラ（T_MCAMERA）の登録・一覧・更新・削除と使用状態の確認
    /// </summary>
    public partial class EquipmentSetting
    {
        /// <summary>登録機器のテーブル（機器、カメラ）</summary>
        private static readonly string[] ONLINE = { "T_MEQUIPMENT", "T_MCAMERA" };
        /// <summary>オフライン機器のテーブル（機器、カメラ）</summary>
        private static readonly string[] OFFLINE = { "T_MOFFLINE_EQUIPMENT", "T_MOFFLINE_CAMERA" };

        /// <summary>
        /// 機器とカメラを登録する（EquipmentId, CameraId は採番される）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddEquipmentInfo(ref EquipmentModel newEquipment)
        {
            return this.AddEquipment(newEquipment, ONLINE);
        }

        private int AddEquipment(EquipmentModel newEquipment, string[] tables)
        {
            // The delegate captures this model and writes the new EquipmentId and camera ids back
            // into it.
            EquipmentModel equipment = newEquipment;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(
                        "INSERT INTO " + tables[0] + " (EQUIPMENT_NAME, EQUIPMENT_TYPE, CATALOG_NAME, DISP_CATALOG_NAME, VERSION_NO, IP_ADDRESS, HTTP_PORT_NO, MAC_ADDRESS, EQUIPMENT_LOGIN_ID, EQUIPMENT_LOGIN_PASS) " +
                        "VALUES (@name, @type, @catalog, @dispCatalog, @version, @ip, @port, @mac, @loginId, @loginPass)");
                    // SetEquipmentParameters is shared with UpdateEquipment, so both statements
                    // bind the same parameter names and both store null strings as empty strings.
                    SetEquipmentParameters(command, equipment);
                    connection.ExecCommand(command);
                    // The id must be read right after the equipment INSERT and before SaveCameras.
                    // Each camera INSERT changes last_insert_rowid, and the cameras need this id
                    // as their EQUIPMENT_ID.
                    equipment.EquipmentId = LastId(connection);
                    // New cameras are expected with a CameraId of 0 or less so that SaveCameras
                    // inserts them. A positive id is treated as an existing camera and only
                    // updated.
                    SaveCameras(connection, equipment, tables);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("EquipmentSetting.AddEquipmentInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 登録されている全機器をカメラ付きで取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetEquipmentInfoAllList(out Collection<EquipmentModel> equipments)
        {
            return this.GetEquipments(out equipments, ONLINE, -1);
        }

        private int GetEquipments(out Collection<EquipmentModel> equipments, string[] tables, int equipmentType)
        {
            Collection<EquipmentModel> list = new Collection<EquipmentModel>();
            equipments = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // A negative @type makes the first condition true for every row, so -1 returns
                    // all equipment. A value such as 3 returns only rows with EQUIPMENT_TYPE 3.
                    // Rows come in EQUIPMENT_ID order.
                    SQLiteCommand command = new SQLiteCommand("SELECT * FROM " + tables[0] + " WHERE @type < 0 OR EQUIPMENT_TYPE = @type ORDER BY EQUIPMENT_ID");
                    command.Parameters.AddWithValue("@type", equipmentType);
                    foreach (DataRow row in connection.ExecLoadTable(tables[0], command).Tables[0].Rows)
                    {
                        EquipmentModel equipment = new EquipmentModel();
                        // Convert.ToInt32 throws on a NULL numeric column, which ends the whole
                        // read in -1; the list then holds the equipment finished before it. NULL
                        // text columns become empty strings.
                        equipment.EquipmentId = Convert.ToInt32(row["EQUIPMENT_ID"]);
                        equipment.EquipmentName = Convert.ToString(row["EQUIPMENT_NAME"]);
                        equipment.EquipmentType = Convert.ToInt32(row["EQUIPMENT_TYPE"]);
                        equipment.CatalogName = Convert.ToString(row["CATALOG_NAME"]);
                        equipment.DispCatalogName = Convert.ToString(row["DISP_CATALOG_NAME"]);
                        equipment.VersionNo = Convert.ToString(row["VERSION_NO"]);
                        equipment.IPAddress = Convert.ToString(row["IP_ADDRESS"]);
                        equipment.HttpPortNo = Convert.ToInt32(row["HTTP_PORT_NO"]);
                        equipment.MacAddress = Convert.ToString(row["MAC_ADDRESS"]);
                        equipment.EquipmentLoginId = Convert.ToString(row["EQUIPMENT_LOGIN_ID"]);
                        equipment.EquipmentLoginPass = Convert.ToString(row["EQUIPMENT_LOGIN_PASS"]);

                        // One camera query runs per equipment row, on the same connection, in
                        // CHANNEL_ID order. Only cameras whose EQUIPMENT_ID matches are attached.
                        SQLiteCommand cameras = new SQLiteCommand("SELECT CAMERA_ID, CHANNEL_ID, CAMERA_NAME, CATALOG_NAME, ALLOC_ID, IP_ADDRESS, COMPRESS_TYPE, HTTP_PORT_NO, STREAM_TYPE FROM " + tables[1] + " WHERE EQUIPMENT_ID = @id ORDER BY CHANNEL_ID");
                        cameras.Parameters.AddWithValue("@id", equipment.EquipmentId);
                        foreach (DataRow cam in connection.ExecLoadTable(tables[1], cameras).Tables[0].Rows)
                        {
                            CameraModel camera = new CameraModel();
                            camera.CameraId = Convert.ToInt32(cam["CAMERA_ID"]);
                            camera.EquipmentId = equipment.EquipmentId;
                            camera.ChannelId = Convert.ToInt32(cam["CHANNEL_ID"]);
                            camera.CameraName = Convert.ToString(cam["CAMERA_NAME"]);
                            camera.CatalogName = Convert.ToString(cam["CATALOG_NAME"]);
                            camera.AllocID = Convert.ToInt32(cam["ALLOC_ID"]);
                            camera.IPAddress = Convert.ToString(cam["IP_ADDRESS"]);
                            camera.CompressType = Convert.ToInt32(cam["COMPRESS_TYPE"]);
                            camera.HttpPortNo = Convert.ToInt32(cam["HTTP_PORT_NO"]);
                            camera.StreamType = Convert.ToInt32(cam["STREAM_TYPE"]);
                            // CameraList is keyed by CHANNEL_ID, the same key
                            // Const.CAMERA_NO_MASTER refers to, so the camera on channel 1 is the
                            // master camera.
                            equipment.CameraList.Add(camera.ChannelId, camera);
                        }
                        list.Add(equipment);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("EquipmentSetting.GetEquipmentInfoAllList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 機器とカメラを更新する（一覧にないカメラは削除し、CameraId 0 のカメラは登録する）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateEquipmentInfo(ref EquipmentModel equipment)
        {
            return this.UpdateEquipment(equipment, ONLINE);
        }

        private int UpdateEquipment(EquipmentModel equipment, string[] tables)
        {
            // As in AddEquipment, the delegate works on this reference, so new camera ids are
            // written back into the given model.
            EquipmentModel target = equipment;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(
                        "UPDATE " + tables[0] + " SET EQUIPMENT_NAME = @name, EQUIPMENT_TYPE = @type, CATALOG_NAME = @catalog, DISP_CATALOG_NAME = @dispCatalog, VERSION_NO = @version, " +
                        "IP_ADDRESS = @ip, HTTP_PORT_NO = @port, MAC_ADDRESS = @mac, EQUIPMENT_LOGIN_ID = @loginId, EQUIPMENT_LOGIN_PASS = @loginPass WHERE EQUIPMENT_ID = @id");
                    // @id is added after the shared parameters because only the UPDATE needs it.
                    SetEquipmentParameters(command, target);
                    command.Parameters.AddWithValue("@id", target.EquipmentId);
                    connection.ExecCommand(command);

                    // The stored camera ids are read before SaveCameras inserts anything, so only
                    // cameras that existed before this call can be deleted.
                    SQLiteCommand stored = new SQLiteCommand("SELECT CAMERA_ID FROM " + tables[1] + " WHERE EQUIPMENT_ID = @id");
                    stored.Parameters.AddWithValue("@id", target.EquipmentId);
                    foreach (DataRow row in connection.ExecLoadTable(tables[1], stored).Tables[0].Rows)
                    {
                        int cameraId = Convert.ToInt32(row["CAMERA_ID"]);
                        bool listed = false;
                        // A stored camera is kept only if some listed camera has the same
                        // CameraId. For example, take stored ids 10 and 11 and a list holding 10
                        // plus a new camera with id 0: camera 11 is deleted, 10 is updated and the
                        // new one is inserted.
                        foreach (CameraModel camera in target.CameraList.Values)
                        {
                            listed |= camera.CameraId == cameraId;
                        }
                        if (!listed)
                        {
                            SQLiteCommand delete = new SQLiteCommand("DELETE FROM " + tables[1] + " WHERE CAMERA_ID = @camera");
                            delete.Parameters.AddWithValue("@camera", cameraId);
                            connection.ExecCommand(delete);
                        }
                    }
                    SaveCameras(connection, target, tables);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("EquipmentSetting.UpdateEquipmentInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 機器とその配下のカメラを削除する
        /// </summary>
        public void DeleteEquipmentInfo(EquipmentModel equipment)
        {
            this.DeleteEquipment(equipment, ONLINE);
        }

        private void DeleteEquipment(EquipmentModel equipment, string[] tables)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("DELETE FROM " + tables[1] + " WHERE EQUIPMENT_ID = @id; DELETE FROM " + tables[0] + " WHERE EQUIPMENT_ID = @id");
                command.Parameters.AddWithValue("@id", equipment.EquipmentId);
                connection.ExecCommand(command);
            });
        }

        /// <summary>
        /// カメラの使用状態を確認する
        /// </summary>
        public EquipmentUsageStatus ConfirmCameraInfoUsage(CameraModel camera)
        {
            return this.Usage("SELECT COUNT(*) AS CNT FROM T_MCAMERA_GROUP_INFO WHERE CAMERA_ID = @id", camera.CameraId);
        }

        /// <summary>
        /// 機器（配下のカメラ）の使用状態を確認する
        /// </summary>
        public EquipmentUsageStatus ConfirmEquipmentInfoUsage(EquipmentModel equipment)
        {
            return this.Usage("SELECT COUNT(*) AS CNT FROM T_MCAMERA_GROUP_INFO WHERE EQUIPMENT_ID = @id", equipment.EquipmentId);
        }

        /// <summary>
        /// COUNT(*) always yields exactly one row, so Rows[0] is present. Any count above 0, for
        /// example 2 group entries, gives UsedByCameraGroup, and 0 gives NotUse. Errors are not
        /// caught in this method.
        /// </summary>
        private EquipmentUsageStatus Usage(string sql, int id)
        {
            EquipmentUsageStatus status = EquipmentUsageStatus.NotUse;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand(sql);
                command.Parameters.AddWithValue("@id", id);
                if (Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0)
                {
                    status = EquipmentUsageStatus.UsedByCameraGroup;
                }
            });
            return status;
        }

        /// <summary>
        /// Binds the ten equipment columns shared by the INSERT and the UPDATE. Null strings become
        /// empty strings, while EquipmentType and HttpPortNo are bound as they are.
        /// </summary>
        private static void SetEquipmentParameters(SQLiteCommand command, EquipmentModel equipment)
        {
            command.Parameters.AddWithValue("@name", equipment.EquipmentName ?? string.Empty);
            command.Parameters.AddWithValue("@type", equipment.EquipmentType);
            command.Parameters.AddWithValue("@catalog", equipment.CatalogName ?? string.Empty);
            command.Parameters.AddWithValue("@dispCatalog", equipment.DispCatalogName ?? string.Empty);
            command.Parameters.AddWithValue("@version", equipment.VersionNo ?? string.Empty);
            command.Parameters.AddWithValue("@ip", equipment.IPAddress ?? string.Empty);
            command.Parameters.AddWithValue("@port", equipment.HttpPortNo);
            command.Parameters.AddWithValue("@mac", equipment.MacAddress ?? string.Empty);
            command.Parameters.AddWithValue("@loginId", equipment.EquipmentLoginId ?? string.Empty);
            command.Parameters.AddWithValue("@loginPass", equipment.EquipmentLoginPass ?? string.Empty);
        }

        /// <summary>
        /// Both statements write only the channel, name, catalog name, allocation id and IP.
        /// COMPRESS_TYPE, HTTP_PORT_NO and STREAM_TYPE, which GetEquipments reads, are not written
        /// here.
        /// </summary>
        private static void SaveCameras(SQLiteDBConnection connection, EquipmentModel equipment, string[] tables)
        {
            foreach (CameraModel camera in equipment.CameraList.Values)
            {
                SQLiteCommand command;
                // A positive CameraId marks an existing camera. The UPDATE also requires the
                // current EQUIPMENT_ID, so an id that belongs to another equipment, or has no row,
                // changes nothing.
                if (camera.CameraId > 0)
                {
                    command = new SQLiteCommand("UPDATE " + tables[1] + " SET CHANNEL_ID = @channel, CAMERA_NAME = @name, CATALOG_NAME = @catalog, ALLOC_ID = @alloc, IP_ADDRESS = @ip WHERE CAMERA_ID = @id AND EQUIPMENT_ID = @equipment");
                    command.Parameters.AddWithValue("@id", camera.CameraId);
                }
                else
                {
                    command = new SQLiteCommand("INSERT INTO " + tables[1] + " (EQUIPMENT_ID, CHANNEL_ID, CAMERA_NAME, CATALOG_NAME, ALLOC_ID, IP_ADDRESS) VALUES (@equipment, @channel, @name, @catalog, @alloc, @ip)");
                }
                command.Parameters.AddWithValue("@equipment", equipment.EquipmentId);
                command.Parameters.AddWithValue("@channel", camera.ChannelId);
                command.Parameters.AddWithValue("@name", camera.CameraName ?? string.Empty);
                command.Parameters.AddWithValue("@catalog", camera.CatalogName ?? string.Empty);
                command.Parameters.AddWithValue("@alloc", camera.AllocID);
                command.Parameters.AddWithValue("@ip", camera.IPAddress ?? string.Empty);
                connection.ExecCommand(command);
                // The new id is read right after this camera's INSERT, before the next INSERT
                // changes last_insert_rowid. The camera's CameraId then becomes positive, so a
                // later save updates it instead of inserting a copy.
                if (camera.CameraId <= 0)
                {
                    camera.CameraId = LastId(connection);
                }
                // EquipmentId is copied onto every camera. This matters for new equipment, whose
                // id was only just assigned.
                camera.EquipmentId = equipment.EquipmentId;
            }
        }

        /// <summary>
        /// last_insert_rowid is kept per SQLite connection, so this must run on the same connection
        /// as the INSERT it follows. It returns the rowid of that inserted row.
        /// </summary>
        private static int LastId(SQLiteDBConnection connection)
        {
            return Convert.ToInt32(connection.ExecLoadTable("ID", new SQLiteCommand("SELECT last_insert_rowid() AS ID")).Tables[0].Rows[0]["ID"]);
        }
    }
}
