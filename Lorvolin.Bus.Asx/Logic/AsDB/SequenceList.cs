/*
 * Loads sequences from T_MSEQUENCE_GRP with their ordered camera groups and, optionally, each
 * group's cameras per screen area. Both public methods go through Read: GetSequenceList passes -1
 * to get every sequence, while GetSequenceInfo passes one SEQUENCE_SEQ and always loads cameras.
 * Read nests its queries, one per sequence for its steps and one per group for its cameras, all
 * within a single ExecTransCommand call, and builds each model fully before adding it.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 運用画面のシーケンス一覧（T_MSEQUENCE_GRP と順番ごとのカメラグループ T_MSEQUENCE_INFO）
    /// </summary>
    public class SequenceList
    {
        /// <summary>
        /// シーケンス一覧を順番ごとのカメラグループ付きで取得する
        /// </summary>
        /// <param name="sequenceListData">シーケンス一覧</param>
        /// <param name="withCameras">true:各グループの画面位置ごとのカメラも取得する</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetSequenceList(out Collection<SequenceListModel> sequenceListData, bool withCameras = true)
        {
            // -1 satisfies the '@seq < 0' branch in Read's query, so no sequence is filtered out.
            return this.Read(-1, out sequenceListData, withCameras);
        }

        /// <summary>
        /// シーケンスを1件、順番ごとのカメラグループ（カメラ付き）と共に取得する
        /// </summary>
        /// <returns>0:正常 1:該当なし -1:異常</returns>
        public int GetSequenceInfo(int sequenceSeq, out SequenceListModel sequenceListData)
        {
            Collection<SequenceListModel> sequences;
            int result = this.Read(sequenceSeq, out sequences, true);
            // sequences is never null here because Read binds its out collection before anything
            // can fail.
            sequenceListData = sequences.Count > 0 ? sequences[0] : null;
            // Read error gives -1; success with a match gives 0; success without a match gives 1.
            // For an absent SEQUENCE_SEQ 7, Read returns 0 with an empty collection, so the method
            // returns 1 and a null model.
            return result != 0 ? result : (sequences.Count > 0 ? 0 : 1);
        }

        private int Read(int sequenceSeq, out Collection<SequenceListModel> sequenceListData, bool withCameras)
        {
            Collection<SequenceListModel> list = new Collection<SequenceListModel>();
            sequenceListData = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // A non-negative sequenceSeq selects only that sequence; a negative one
                    // selects all, ordered by SEQUENCE_SEQ.
                    SQLiteCommand sequences = new SQLiteCommand("SELECT SEQUENCE_SEQ, SEQUENCE_NAME FROM T_MSEQUENCE_GRP WHERE @seq < 0 OR SEQUENCE_SEQ = @seq ORDER BY SEQUENCE_SEQ");
                    sequences.Parameters.AddWithValue("@seq", sequenceSeq);
                    foreach (DataRow row in connection.ExecLoadTable("T_MSEQUENCE_GRP", sequences).Tables[0].Rows)
                    {
                        SequenceListModel sequence = new SequenceListModel();
                        sequence.SequenceSeq = Convert.ToInt32(row["SEQUENCE_SEQ"]);
                        sequence.SequenceName = Convert.ToString(row["SEQUENCE_NAME"]);
                        // INNER JOIN drops steps whose camera group row no longer exists;
                        // ORDER_SEQ sets the step order, and a group used twice in a sequence
                        // yields two separate models.
                        SQLiteCommand steps = new SQLiteCommand(
                            "SELECT G.CAMERA_GROUP_SEQ, G.GROUP_NAME, G.SCREEN_COUNT FROM T_MSEQUENCE_INFO I " +
                            "INNER JOIN T_MCAMERA_GROUP G ON G.CAMERA_GROUP_SEQ = I.CAMERA_GROUP_SEQ WHERE I.SEQUENCE_SEQ = @seq ORDER BY I.ORDER_SEQ");
                        steps.Parameters.AddWithValue("@seq", sequence.SequenceSeq);
                        foreach (DataRow step in connection.ExecLoadTable("T_MSEQUENCE_INFO", steps).Tables[0].Rows)
                        {
                            CameraGroupModel group = new CameraGroupModel();
                            group.GroupSeq = Convert.ToInt32(step["CAMERA_GROUP_SEQ"]);
                            group.GroupName = Convert.ToString(step["GROUP_NAME"]);
                            group.ScreenCount = Convert.ToInt32(step["SCREEN_COUNT"]);
                            // Skipping the camera query saves one query per group when only group
                            // names and screen counts are needed.
                            if (withCameras)
                            {
                                // LEFT JOIN keeps areas whose camera is missing from T_MCAMERA,
                                // filling CAMERA_NAME with '' and CHANNEL_ID with 0.
                                SQLiteCommand infos = new SQLiteCommand(
                                    "SELECT I.AREA_NO, I.EQUIPMENT_ID, I.CAMERA_ID, IFNULL(C.CAMERA_NAME, '') AS CAMERA_NAME, IFNULL(C.CHANNEL_ID, 0) AS CHANNEL_ID " +
                                    "FROM T_MCAMERA_GROUP_INFO I LEFT JOIN T_MCAMERA C ON C.CAMERA_ID = I.CAMERA_ID WHERE I.CAMERA_GROUP_SEQ = @group ORDER BY I.AREA_NO");
                                infos.Parameters.AddWithValue("@group", group.GroupSeq);
                                foreach (DataRow info in connection.ExecLoadTable("T_MCAMERA_GROUP_INFO", infos).Tables[0].Rows)
                                {
                                    group.CameraGroupData.Add(new CameraGroupDataModel
                                    {
                                        GroupSeq = group.GroupSeq,
                                        AreaNo = Convert.ToInt32(info["AREA_NO"]),
                                        EquipmentId = Convert.ToInt32(info["EQUIPMENT_ID"]),
                                        CameraId = Convert.ToInt32(info["CAMERA_ID"]),
                                        CameraName = Convert.ToString(info["CAMERA_NAME"]),
                                        ChannelId = Convert.ToInt32(info["CHANNEL_ID"]),
                                    });
                                }
                            }
                            sequence.SeqCameraGroupData.Add(group);
                        }
                        list.Add(sequence);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                // The log tag names GetSequenceList even when the call came through
                // GetSequenceInfo.
                APLog.Print("SequenceList.GetSequenceList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
