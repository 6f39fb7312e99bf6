/*
 * Reads, replaces and prunes per-camera audio extraction settings in the T_MEXTRACTION_AUDIO
 * table, keyed by group sequence and camera ID. Reads return a two-level dictionary, outer key
 * group sequence and inner key camera ID. Writes take the same shape and rebuild each listed
 * group's rows. The delete and check methods share the private OutOfGroup helper, which compares a
 * group's stored rows with the cameras in its GroupSettingModel. Each public method passes its
 * database work as a delegate to SQLiteDBConnection.ExecTransCommand, logs any exception that
 * reaches it and returns -1 in that case.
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

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 音声抽出情報（グループのカメラごと T_MEXTRACTION_AUDIO）
    /// </summary>
    public class ExtractionAudioInfo
    {
        /// <summary>
        /// 音声抽出情報をグループSEQ・カメラIDごとに取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetExtractionAudioInfo(out Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            // The out dictionary is assigned before the try block, so the caller always gets a
            // non-null dictionary; if an exception occurs, it keeps whatever rows were added
            // before the failure.
            Dictionary<int, Dictionary<int, ExtractionAudioModel>> all = new Dictionary<int, Dictionary<int, ExtractionAudioModel>>();
            exAudioInfo = all;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // The whole table is loaded, and each row describes one group/camera pair.
                    foreach (DataRow row in connection.ExecLoadTable("T_MEXTRACTION_AUDIO", new SQLiteCommand("SELECT * FROM T_MEXTRACTION_AUDIO")).Tables[0].Rows)
                    {
                        ExtractionAudioModel model = new ExtractionAudioModel();
                        model.GroupSeqID = Convert.ToInt32(row["GROUP_SEQ_ID"]);
                        model.CameraID = Convert.ToInt32(row["CAMERA_ID"]);
                        // Any nonzero stored value counts as enabled; SetExtractionAudioInfo
                        // writes only 1 or 0.
                        model.ExtractionAudioEnable01 = Convert.ToInt32(row["EXTRACTION_AUDIO_ENABLE01"]) != 0;
                        model.ExtractionAudioHorizontal01 = Convert.ToInt32(row["EXTRACTION_AUDIO_HORIZONTAL01"]);
                        model.ExtractionAudioVertical01 = Convert.ToInt32(row["EXTRACTION_AUDIO_VERTICAL01"]);
                        model.ExtractionAudioEnable02 = Convert.ToInt32(row["EXTRACTION_AUDIO_ENABLE02"]) != 0;
                        model.ExtractionAudioHorizontal02 = Convert.ToInt32(row["EXTRACTION_AUDIO_HORIZONTAL02"]);
                        model.ExtractionAudioVertical02 = Convert.ToInt32(row["EXTRACTION_AUDIO_VERTICAL02"]);
                        model.VoiceClear = Convert.ToInt32(row["VOICE_CLEAR"]);
                        model.NoiseReduction = Convert.ToInt32(row["NOISE_REDUCTION"]);
                        model.MicVolume = Convert.ToInt32(row["MIC_VOLUME"]);
                        // The inner dictionary for a group is created on that group's first row.
                        if (!all.ContainsKey(model.GroupSeqID))
                        {
                            all.Add(model.GroupSeqID, new Dictionary<int, ExtractionAudioModel>());
                        }
                        // The indexer is used rather than Add, so if two rows share a group and
                        // camera, the later row overwrites the earlier one instead of throwing.
                        all[model.GroupSeqID][model.CameraID] = model;
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ExtractionAudioInfo.GetExtractionAudioInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 音声抽出情報を保存する（渡されたグループの情報を置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetExtractionAudioInfo(Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Only the groups present in the argument are touched; rows of any other group
                    // in the table stay as they are.
                    foreach (KeyValuePair<int, Dictionary<int, ExtractionAudioModel>> group in exAudioInfo)
                    {
                        // All rows of the group are deleted before its cameras are inserted. A
                        // camera missing from the inner dictionary therefore loses its row, and an
                        // empty inner dictionary clears the whole group.
                        SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MEXTRACTION_AUDIO WHERE GROUP_SEQ_ID = @group");
                        clear.Parameters.AddWithValue("@group", group.Key);
                        connection.ExecCommand(clear);
                        foreach (KeyValuePair<int, ExtractionAudioModel> camera in group.Value)
                        {
                            // The keys decide where the row goes. model.GroupSeqID and
                            // model.CameraID are not written, so a model stored under a different
                            // key is saved under that key.
                            ExtractionAudioModel model = camera.Value;
                            SQLiteCommand insert = new SQLiteCommand(
                                "INSERT INTO T_MEXTRACTION_AUDIO (GROUP_SEQ_ID, CAMERA_ID, EXTRACTION_AUDIO_ENABLE01, EXTRACTION_AUDIO_HORIZONTAL01, EXTRACTION_AUDIO_VERTICAL01, " +
                                "EXTRACTION_AUDIO_ENABLE02, EXTRACTION_AUDIO_HORIZONTAL02, EXTRACTION_AUDIO_VERTICAL02, VOICE_CLEAR, NOISE_REDUCTION, MIC_VOLUME) " +
                                "VALUES (@group, @camera, @enable1, @horizontal1, @vertical1, @enable2, @horizontal2, @vertical2, @voiceClear, @noiseReduction, @micVolume)");
                            insert.Parameters.AddWithValue("@group", group.Key);
                            insert.Parameters.AddWithValue("@camera", camera.Key);
                            // Booleans are stored as 1 or 0, which GetExtractionAudioInfo reads
                            // back through its nonzero test.
                            insert.Parameters.AddWithValue("@enable1", model.ExtractionAudioEnable01 ? 1 : 0);
                            insert.Parameters.AddWithValue("@horizontal1", model.ExtractionAudioHorizontal01);
                            insert.Parameters.AddWithValue("@vertical1", model.ExtractionAudioVertical01);
                            insert.Parameters.AddWithValue("@enable2", model.ExtractionAudioEnable02 ? 1 : 0);
                            insert.Parameters.AddWithValue("@horizontal2", model.ExtractionAudioHorizontal02);
                            insert.Parameters.AddWithValue("@vertical2", model.ExtractionAudioVertical02);
                            insert.Parameters.AddWithValue("@voiceClear", model.VoiceClear);
                            insert.Parameters.AddWithValue("@noiseReduction", model.NoiseReduction);
                            insert.Parameters.AddWithValue("@micVolume", model.MicVolume);
                            connection.ExecCommand(insert);
                        }
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ExtractionAudioInfo.SetExtractionAudioInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 各グループから外れたカメラの音声抽出情報を削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteExtractionAudioInfo(Collection<GroupSettingModel> groupSettingModel)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (GroupSettingModel group in groupSettingModel)
                    {
                        // OutOfGroup reads this group's rows before any of them are deleted, so
                        // the list reflects the stored state at that point.
                        foreach (int cameraId in OutOfGroup(connection, group))
                        {
                            SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MEXTRACTION_AUDIO WHERE GROUP_SEQ_ID = @group AND CAMERA_ID = @camera");
                            // The group sequence comes from group.CameraGroupSeq, the same value
                            // OutOfGroup filtered on.
                            command.Parameters.AddWithValue("@group", group.CameraGroupSeq);
                            command.Parameters.AddWithValue("@camera", cameraId);
                            connection.ExecCommand(command);
                        }
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ExtractionAudioInfo.DeleteExtractionAudioInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// グループ grpSeqId の変更で音声抽出情報が失われるカメラがあるか
        /// </summary>
        /// <returns>0:なし 1:あり -1:異常</returns>
        public int CheckExtractionAudioInfo(int grpSeqId, Collection<GroupSettingModel> groupSettingModel)
        {
            // The result stays 0 when no entry matches grpSeqId, or when every stored camera of
            // the matching group is still in it.
            int result = 0;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (GroupSettingModel group in groupSettingModel)
                    {
                        // Only entries whose CameraGroupSeq equals grpSeqId are checked. If
                        // several entries share that sequence, any one of them with an
                        // out-of-group camera sets 1.
                        if (group.CameraGroupSeq == grpSeqId && OutOfGroup(connection, group).Count > 0)
                        {
                            result = 1;
                        }
                    }
                });
                return result;
            }
            catch (Exception ex)
            {
                APLog.Print("ExtractionAudioInfo.CheckExtractionAudioInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 音声抽出情報のあるカメラのうち、グループの画面位置にないカメラ
        /// </summary>
        private static List<int> OutOfGroup(SQLiteDBConnection connection, GroupSettingModel group)
        {
            // Returns the camera IDs that have a stored audio row for the group but appear in no
            // entry of group.SettingInfoCollection. The connection is supplied by the caller's
            // ExecTransCommand delegate.
            List<int> cameras = new List<int>();
            SQLiteCommand command = new SQLiteCommand("SELECT CAMERA_ID FROM T_MEXTRACTION_AUDIO WHERE GROUP_SEQ_ID = @group");
            command.Parameters.AddWithValue("@group", group.CameraGroupSeq);
            foreach (DataRow row in connection.ExecLoadTable("T_MEXTRACTION_AUDIO", command).Tables[0].Rows)
            {
                int cameraId = Convert.ToInt32(row["CAMERA_ID"]);
                bool inGroup = false;
                // This is a linear scan over every setting entry, with no early exit. For example,
                // stored rows for cameras 3 and 5 against entries for cameras 3 and 7 give inGroup
                // true for 3 and false for 5, so the method returns [5].
                foreach (GroupSettingInfoModel info in group.SettingInfoCollection)
                {
                    inGroup |= info.CameraId == cameraId;
                }
                if (!inGroup)
                {
                    cameras.Add(cameraId);
                }
            }
            return cameras;
        }
    }
}
