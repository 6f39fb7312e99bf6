/*
 * Maps external numbers to camera groups, sequences and cameras, kept in three SQLite tables. Each
 * Get method creates its result collection, hands it to the out parameter, then passes a SELECT
 * and a row-to-model delegate to Read. Read runs the query inside
 * SQLiteDBConnection.ExecTransCommand and turns any exception into a logged -1. Each Update method
 * passes a table name and an insert delegate to Write. Write deletes every row of that table and
 * then runs the inserts in the same callback, so each call replaces the whole table with the given
 * entries.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 外部連携番号設定：外部機器から指定する番号とグループ・シーケンス・カメラの対応
    /// （T_MEXTERNAL_GROUP, T_MEXTERNAL_SEQUENCE, T_MEXTERNAL_CAMERA）
    /// </summary>
    public class ExternalNumberSetting
    {
        /// <summary>
        /// 番号とグループの対応を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetExternalGroup(out Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel)
        {
            // The out parameter is set before the query runs, so callers always get a non-null
            // collection. On -1 it may hold only the rows added before the failure.
            Collection<ExternalGroupNumberSettingModel> list = new Collection<ExternalGroupNumberSettingModel>();
            colExternalGroupSettingModel = list;
            // Because of the LEFT JOIN and IFNULL, a number whose group row is gone still comes
            // back, with an empty name and ScreenCount 0. Rows are sorted by EXTERNAL_ID.
            return this.Read(
                "SELECT E.EXTERNAL_ID, E.CAMERA_GROUP_SEQ, IFNULL(G.GROUP_NAME, '') AS GROUP_NAME, IFNULL(G.SCREEN_COUNT, 0) AS SCREEN_COUNT " +
                "FROM T_MEXTERNAL_GROUP E LEFT JOIN T_MCAMERA_GROUP G ON G.CAMERA_GROUP_SEQ = E.CAMERA_GROUP_SEQ ORDER BY E.EXTERNAL_ID",
                delegate (DataRow row)
                {
                    // A NULL EXTERNAL_ID or CAMERA_GROUP_SEQ makes Convert.ToInt32 throw. Read
                    // catches that and the whole call returns -1.
                    list.Add(new ExternalGroupNumberSettingModel
                    {
                        ExternalGroupId = Convert.ToInt32(row["EXTERNAL_ID"]),
                        GroupId = Convert.ToInt32(row["CAMERA_GROUP_SEQ"]),
                        GroupName = Convert.ToString(row["GROUP_NAME"]),
                        ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]),
                    });
                });
        }

        /// <summary>
        /// 番号とシーケンスの対応を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetExternalSequence(out Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel)
        {
            Collection<ExternalSequenceNumberSettingModel> list = new Collection<ExternalSequenceNumberSettingModel>();
            colExternalSequenceSettingModel = list;
            // A number whose sequence row is missing still comes back, with an empty SequenceName.
            return this.Read(
                "SELECT E.EXTERNAL_ID, E.SEQUENCE_SEQ, IFNULL(S.SEQUENCE_NAME, '') AS SEQUENCE_NAME " +
                "FROM T_MEXTERNAL_SEQUENCE E LEFT JOIN T_MSEQUENCE_GRP S ON S.SEQUENCE_SEQ = E.SEQUENCE_SEQ ORDER BY E.EXTERNAL_ID",
                delegate (DataRow row)
                {
                    list.Add(new ExternalSequenceNumberSettingModel
                    {
                        ExternalSequenceId = Convert.ToInt32(row["EXTERNAL_ID"]),
                        SequenceSeq = Convert.ToInt32(row["SEQUENCE_SEQ"]),
                        SequenceName = Convert.ToString(row["SEQUENCE_NAME"]),
                    });
                });
        }

        /// <summary>
        /// 番号とカメラの対応を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetExternalCamera(out Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel)
        {
            Collection<ExternalCameraNumberSettingModel> list = new Collection<ExternalCameraNumberSettingModel>();
            colExternalCameraSettingModel = list;
            // The camera and equipment joins are independent. If only one of the two referenced
            // rows exists, only that side's names and version are filled, and the other side
            // becomes empty strings.
            return this.Read(
                "SELECT E.EXTERNAL_ID, E.EQUIPMENT_ID, E.CAMERA_ID, IFNULL(C.CAMERA_NAME, '') AS CAMERA_NAME, IFNULL(C.CATALOG_NAME, '') AS CAMERA_CATALOG_NAME, " +
                "IFNULL(Q.EQUIPMENT_NAME, '') AS EQUIPMENT_NAME, IFNULL(Q.CATALOG_NAME, '') AS EQUIPMENT_CATALOG_NAME, IFNULL(Q.VERSION_NO, '') AS EQUIPMENT_VERSION " +
                "FROM T_MEXTERNAL_CAMERA E LEFT JOIN T_MCAMERA C ON C.CAMERA_ID = E.CAMERA_ID LEFT JOIN T_MEQUIPMENT Q ON Q.EQUIPMENT_ID = E.EQUIPMENT_ID ORDER BY E.EXTERNAL_ID",
                delegate (DataRow row)
                {
                    list.Add(new ExternalCameraNumberSettingModel
                    {
                        ExternalCameraId = Convert.ToInt32(row["EXTERNAL_ID"]),
                        EquipmentId = Convert.ToInt32(row["EQUIPMENT_ID"]),
                        CameraId = Convert.ToInt32(row["CAMERA_ID"]),
                        CameraName = Convert.ToString(row["CAMERA_NAME"]),
                        CameraCatalogName = Convert.ToString(row["CAMERA_CATALOG_NAME"]),
                        EquipmentName = Convert.ToString(row["EQUIPMENT_NAME"]),
                        EquipmentCatalogName = Convert.ToString(row["EQUIPMENT_CATALOG_NAME"]),
                        EquipmentVersion = Convert.ToString(row["EQUIPMENT_VERSION"]),
                    });
                });
        }

        /// <summary>
        /// 番号とグループの対応を置き換える
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateExternalGroup(Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel)
        {
            // An empty collection leaves T_MEXTERNAL_GROUP empty, because Write always runs its
            // DELETE before this loop.
            return this.Write("T_MEXTERNAL_GROUP", delegate (SQLiteDBConnection connection)
            {
                foreach (ExternalGroupNumberSettingModel model in colExternalGroupSettingModel)
                {
                    // A fresh command is built for each entry so that parameters from one row
                    // never carry over to the next.
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MEXTERNAL_GROUP (EXTERNAL_ID, CAMERA_GROUP_SEQ) VALUES (@id, @group)");
                    command.Parameters.AddWithValue("@id", model.ExternalGroupId);
                    command.Parameters.AddWithValue("@group", model.GroupId);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 番号とシーケンスの対応を置き換える
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateExternalSequence(Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel)
        {
            // The sequence table is replaced in the same way: everything is deleted, then one row
            // is inserted per entry in collection order.
            return this.Write("T_MEXTERNAL_SEQUENCE", delegate (SQLiteDBConnection connection)
            {
                foreach (ExternalSequenceNumberSettingModel model in colExternalSequenceSettingModel)
                {
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MEXTERNAL_SEQUENCE (EXTERNAL_ID, SEQUENCE_SEQ) VALUES (@id, @sequence)");
                    command.Parameters.AddWithValue("@id", model.ExternalSequenceId);
                    command.Parameters.AddWithValue("@sequence", model.SequenceSeq);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 番号とカメラの対応を置き換える
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateExternalCamera(Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel)
        {
            // Camera mappings store both EQUIPMENT_ID and CAMERA_ID, matching the two joins used
            // by GetExternalCamera.
            return this.Write("T_MEXTERNAL_CAMERA", delegate (SQLiteDBConnection connection)
            {
                foreach (ExternalCameraNumberSettingModel model in colExternalCameraSettingModel)
                {
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MEXTERNAL_CAMERA (EXTERNAL_ID, EQUIPMENT_ID, CAMERA_ID) VALUES (@id, @equipment, @camera)");
                    command.Parameters.AddWithValue("@id", model.ExternalCameraId);
                    command.Parameters.AddWithValue("@equipment", model.EquipmentId);
                    command.Parameters.AddWithValue("@camera", model.CameraId);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// Shared by the three Get methods. It runs the SQL on the connection given by
        /// ExecTransCommand and feeds each row of Tables[0] to the caller's delegate, which appends
        /// to the caller's collection.
        /// </summary>
        private int Read(string sql, Action<DataRow> add)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (DataRow row in connection.ExecLoadTable("T_MEXTERNAL", new SQLiteCommand(sql)).Tables[0].Rows)
                    {
                        add(row);
                    }
                });
                // Returns 0 only when the query and every add call finish without an exception.
                return 0;
            }
            catch (Exception ex)
            {
                // Errors from the query or from row conversion both end here. The full exception
                // text is logged under this tag and -1 is returned.
                APLog.Print("ExternalNumberSetting.Read", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// The table name is joined straight into the DELETE text. Callers in this class pass only
        /// their fixed table literals.
        /// </summary>
        private int Write(string table, SQLiteDBConnection.ExecTransCommandCallback insert)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // The DELETE runs before the inserts, so afterwards the table holds exactly
                    // what the insert delegate wrote. If the delegate throws, -1 is returned after
                    // the DELETE has already run in this callback.
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM " + table));
                    insert(connection);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ExternalNumberSetting.Write", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
