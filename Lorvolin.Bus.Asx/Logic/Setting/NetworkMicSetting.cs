/*
 * Reads and writes mic-to-camera links in the SQLite table T_MMIC_LINKAGE and reads single cameras
 * from T_MCAMERA. Each query runs in its own SQLiteDBConnection.ExecTransCommand delegate, and
 * results leave the delegate through captured locals. The Get methods catch every exception, log
 * it and return -1. The Check, Set, Update and Initialize methods let exceptions from the private
 * Count, Write and Execute helpers reach the caller. Writing LINKAGE_CAMERA_ID = 0 is how the
 * Initialize methods clear a link, and CheckCamId(0) counts those cleared rows.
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
    /// ネットワーク設定：マイク（ネットワークマイクと連動カメラ T_MMIC_LINKAGE）
    /// </summary>
    public class NetworkMicSetting
    {
        /// <summary>
        /// 撮影カメラの情報を取得する
        /// </summary>
        /// <returns>0:正常 1:該当なし -1:異常</returns>
        public int GetCameraInfo(int cameraId, out CameraModel cameraInfo)
        {
            // Stays null when no row matches, which becomes return code 1 below.
            CameraModel camera = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT CAMERA_ID, EQUIPMENT_ID, CHANNEL_ID, CAMERA_NAME, CATALOG_NAME FROM T_MCAMERA WHERE CAMERA_ID = @id");
                    command.Parameters.AddWithValue("@id", cameraId);
                    // Only rows[0] is read; if several rows share the ID the rest are ignored.
                    DataRowCollection rows = connection.ExecLoadTable("T_MCAMERA", command).Tables[0].Rows;
                    if (rows.Count > 0)
                    {
                        camera = new CameraModel();
                        // Convert.ToInt32 throws on DBNull, landing in the catch with -1, while
                        // Convert.ToString turns DBNull into an empty string.
                        camera.CameraId = Convert.ToInt32(rows[0]["CAMERA_ID"]);
                        camera.EquipmentId = Convert.ToInt32(rows[0]["EQUIPMENT_ID"]);
                        camera.ChannelId = Convert.ToInt32(rows[0]["CHANNEL_ID"]);
                        camera.CameraName = Convert.ToString(rows[0]["CAMERA_NAME"]);
                        camera.CatalogName = Convert.ToString(rows[0]["CATALOG_NAME"]);
                    }
                });
                // The out parameter can't be used inside the anonymous method, so the captured
                // local carries the result out after the transaction returns.
                cameraInfo = camera;
                return camera == null ? 1 : 0;
            }
            catch (Exception ex)
            {
                APLog.Print("NetworkMicSetting.GetCameraInfo", APLog.LogLevel.ERROR, ex.ToString());
                cameraInfo = null;
                return -1;
            }
        }

        /// <summary>
        /// 全マイクの連動情報を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetNetworkMicInfoList(out Collection<NetworkMicModel> networkMicsData)
        {
            Collection<NetworkMicModel> list = new Collection<NetworkMicModel>();
            // Assigned before the query, so even on -1 the caller gets a non-null collection,
            // holding any rows added before the failure.
            networkMicsData = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Ordered by NETWORK_MIC_ID, so the list comes back in ascending mic order; an
                    // empty table gives an empty list and 0.
                    SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MMIC_LINKAGE ORDER BY NETWORK_MIC_ID");
                    foreach (DataRow row in connection.ExecLoadTable("T_MMIC_LINKAGE", command).Tables[0].Rows)
                    {
                        list.Add(ToModel(row));
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("NetworkMicSetting.GetNetworkMicInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 指定マイクの連動情報を取得する
        /// </summary>
        /// <returns>0:正常 1:該当なし -1:異常</returns>
        public int GetSelectNetworkMicSetting(int networkMicId, out NetworkMicModel NetworkMicInfo)
        {
            NetworkMicModel mic = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MMIC_LINKAGE WHERE NETWORK_MIC_ID = @id");
                    command.Parameters.AddWithValue("@id", networkMicId);
                    DataRowCollection rows = connection.ExecLoadTable("T_MMIC_LINKAGE", command).Tables[0].Rows;
                    if (rows.Count > 0)
                    {
                        // ToModel throws on a DBNull in its three columns, which the catch turns
                        // into -1 with NetworkMicInfo null.
                        mic = ToModel(rows[0]);
                    }
                });
                NetworkMicInfo = mic;
                return mic == null ? 1 : 0;
            }
            catch (Exception ex)
            {
                APLog.Print("NetworkMicSetting.GetSelectNetworkMicSetting", APLog.LogLevel.ERROR, ex.ToString());
                NetworkMicInfo = null;
                return -1;
            }
        }

        /// <summary>
        /// マイクIDが登録済みか
        /// </summary>
        /// <returns>0:未登録 1:登録済み</returns>
        public int CheckMicId(int micId)
        {
            // Any count above zero gives 1, so duplicate rows also give 1; database errors are not
            // caught here.
            return this.Count("SELECT COUNT(*) AS CNT FROM T_MMIC_LINKAGE WHERE NETWORK_MIC_ID = @id", micId) > 0 ? 1 : 0;
        }

        /// <summary>
        /// 連動カメラIDが登録済みか
        /// </summary>
        /// <returns>0:未登録 1:登録済み</returns>
        public int CheckCamId(int camId)
        {
            // Tells whether any mic links to camId; passing 0 finds mics whose link was cleared by
            // the Initialize methods.
            return this.Count("SELECT COUNT(*) AS CNT FROM T_MMIC_LINKAGE WHERE LINKAGE_CAMERA_ID = @id", camId) > 0 ? 1 : 0;
        }

        /// <summary>
        /// マイクの連動情報を1件追加する
        /// </summary>
        public void SetNetworkMicSetting(NetworkMicModel networkMic)
        {
            // No existence check is made; CheckMicId tells whether UpdateNetworkMicSetting fits
            // instead.
            this.Write("INSERT INTO T_MMIC_LINKAGE (NETWORK_MIC_ID, LINKAGE_CAMERA_ID, AV_TIMING_REVISION) VALUES (@id, @camera, @revision)", networkMic);
        }

        /// <summary>
        /// マイクの連動情報を1件更新する
        /// </summary>
        public void UpdateNetworkMicSetting(NetworkMicModel networkMic)
        {
            // An UPDATE that matches no row changes nothing, and this method returns no count to
            // show it.
            this.Write("UPDATE T_MMIC_LINKAGE SET LINKAGE_CAMERA_ID = @camera, AV_TIMING_REVISION = @revision WHERE NETWORK_MIC_ID = @id", networkMic);
        }

        /// <summary>
        /// 指定カメラを連動先にしているマイクの連動カメラを初期化する
        /// </summary>
        public void InitializeCameraIdSpecifiedCamera(int cameraId)
        {
            // Clears every link to one camera: mics 3 and 5 linked to camera 7 both get 0 after
            // InitializeCameraIdSpecifiedCamera(7).
            this.Execute("UPDATE T_MMIC_LINKAGE SET LINKAGE_CAMERA_ID = 0 WHERE LINKAGE_CAMERA_ID = @id", cameraId);
        }

        /// <summary>
        /// 指定マイクの連動カメラを初期化する
        /// </summary>
        public void InitializeCameraIdSpecifiedMic(int micId)
        {
            // Clears one mic's link only; its AV_TIMING_REVISION is left as it was.
            this.Execute("UPDATE T_MMIC_LINKAGE SET LINKAGE_CAMERA_ID = 0 WHERE NETWORK_MIC_ID = @id", micId);
        }

        /// <summary>
        /// Any non-zero AV_TIMING_REVISION reads as true, matching Write, which stores 1 or 0; a
        /// DBNull in any of the three columns throws InvalidCastException.
        /// </summary>
        private static NetworkMicModel ToModel(DataRow row)
        {
            return new NetworkMicModel
            {
                NetworkMicId = Convert.ToInt32(row["NETWORK_MIC_ID"]),
                LinkageCameraId = Convert.ToInt32(row["LINKAGE_CAMERA_ID"]),
                AVTimingRevision = Convert.ToInt32(row["AV_TIMING_REVISION"]) != 0,
            };
        }

        private int Count(string sql, int id)
        {
            int count = 0;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand(sql);
                command.Parameters.AddWithValue("@id", id);
                count = Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]);
            });
            return count;
        }

        private void Execute(string sql, int id)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand(sql);
                command.Parameters.AddWithValue("@id", id);
                connection.ExecCommand(command);
            });
        }

        /// <summary>
        /// Both the INSERT and the UPDATE use all three parameters; the bool is stored as 1 or 0 so
        /// ToModel's non-zero test reads it back.
        /// </summary>
        private void Write(string sql, NetworkMicModel networkMic)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand(sql);
                command.Parameters.AddWithValue("@id", networkMic.NetworkMicId);
                command.Parameters.AddWithValue("@camera", networkMic.LinkageCameraId);
                command.Parameters.AddWithValue("@revision", networkMic.AVTimingRevision ? 1 : 0);
                connection.ExecCommand(command);
            });
        }
    }
}
