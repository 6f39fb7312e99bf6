/*
 * Loads map records from T_MMAP together with the camera icons placed on each map from
 * T_MCAMERA_ARRANGE, and reads single map or icon images as streams. GetMapList runs one query for
 * the maps and then one arrangement query per map, all inside a single ExecTransCommand call, and
 * attaches each map's cameras before adding the map to the result. GetMapImage and GetIconImage
 * only build a parameterised query and hand it to ReadImage, which depends on both queries naming
 * their blob column IMAGE. Results come back through out parameters, with 0 for success and -1
 * otherwise.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// マップ監視用のマップ情報（T_MMAP, T_MCAMERA_ARRANGE）
    /// </summary>
    public class MapMonitorInfo
    {
        /// <summary>
        /// マップ一覧をカメラアイコン付きで取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetMapList(out Collection<MapMonitorInfoModel> mapData)
        {
            Collection<MapMonitorInfoModel> list = new Collection<MapMonitorInfoModel>();
            // The out parameter is bound before the try, so callers get a collection even on -1;
            // it then holds the maps completed before the failure, since a map is added only after
            // all its cameras are read.
            mapData = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // MAP_SEQ breaks ties: two maps with MAP_ORDER 1 and sequences 8 and 3 come
                    // out as 3 before 8.
                    SQLiteCommand maps = new SQLiteCommand("SELECT MAP_SEQ, MAP_NAME, MAP_DETAIL, MAP_ORDER, CAMERA_SCALE FROM T_MMAP ORDER BY MAP_ORDER, MAP_SEQ");
                    foreach (DataRow row in connection.ExecLoadTable("T_MMAP", maps).Tables[0].Rows)
                    {
                        MapMonitorInfoModel map = new MapMonitorInfoModel();
                        map.MapSequence = Convert.ToInt32(row["MAP_SEQ"]);
                        // MapId carries the same value as MapSequence.
                        map.MapId = map.MapSequence;
                        map.MapName = Convert.ToString(row["MAP_NAME"]);
                        map.MapDetail = Convert.ToString(row["MAP_DETAIL"]);
                        map.MapOrder = Convert.ToInt32(row["MAP_ORDER"]);
                        // Convert throws on a DBNull in any numeric column, which ends the whole
                        // read with -1 through the catch below.
                        map.CameraScale = Convert.ToDouble(row["CAMERA_SCALE"]);
                        // LEFT JOIN keeps an arrangement whose camera is missing from T_MCAMERA,
                        // and IFNULL turns that camera's name into an empty string.
                        SQLiteCommand arranges = new SQLiteCommand(
                            "SELECT A.CAMERA_ARRANGE_SEQ, A.EQUIPMENT_ID, A.CAMERA_ID, A.CAMERA_X_COORDINATES, A.CAMERA_Y_COORDINATES, A.CAMERA_ICON, A.PAN_TILT_TYPE, A.CAMERA_DISPLAY_ORDER, " +
                            "IFNULL(C.CAMERA_NAME, '') AS CAMERA_NAME FROM T_MCAMERA_ARRANGE A LEFT JOIN T_MCAMERA C ON C.CAMERA_ID = A.CAMERA_ID " +
                            "WHERE A.MAP_SEQ = @seq ORDER BY A.CAMERA_DISPLAY_ORDER, A.CAMERA_ARRANGE_SEQ");
                        arranges.Parameters.AddWithValue("@seq", map.MapSequence);
                        foreach (DataRow arrange in connection.ExecLoadTable("T_MCAMERA_ARRANGE", arranges).Tables[0].Rows)
                        {
                            map.MapCameraData.Add(new MapMonitorInfoCameraModel
                            {
                                CameraArrangeSeq = Convert.ToInt32(arrange["CAMERA_ARRANGE_SEQ"]),
                                EquipmentId = Convert.ToInt32(arrange["EQUIPMENT_ID"]),
                                CameraId = Convert.ToInt32(arrange["CAMERA_ID"]),
                                CameraName = Convert.ToString(arrange["CAMERA_NAME"]),
                                XPosition = Convert.ToDouble(arrange["CAMERA_X_COORDINATES"]),
                                YPosition = Convert.ToDouble(arrange["CAMERA_Y_COORDINATES"]),
                                CameraIcon = Convert.ToInt32(arrange["CAMERA_ICON"]),
                                PanTiltType = Convert.ToInt32(arrange["PAN_TILT_TYPE"]),
                                CameraDisplayOrder = Convert.ToInt32(arrange["CAMERA_DISPLAY_ORDER"]),
                            });
                        }
                        list.Add(map);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("MapMonitorInfo.GetMapList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// マップ画像を取得する
        /// </summary>
        /// <returns>0:正常 -1:該当なし・異常</returns>
        public int GetMapImage(int mapSeq, out MemoryStream mapImage)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT MAP_IMAGE AS IMAGE FROM T_MMAP WHERE MAP_SEQ = @seq");
            command.Parameters.AddWithValue("@seq", mapSeq);
            return ReadImage(command, out mapImage);
        }

        /// <summary>
        /// カメラアイコン画像を取得する
        /// </summary>
        /// <returns>0:正常 -1:該当なし・異常</returns>
        public int GetIconImage(int arrangeSeq, out MemoryStream iconImage)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT ICON_IMAGE AS IMAGE FROM T_MCAMERA_ARRANGE WHERE CAMERA_ARRANGE_SEQ = @arrange");
            command.Parameters.AddWithValue("@arrange", arrangeSeq);
            return ReadImage(command, out iconImage);
        }

        /// <summary>
        /// The caller's query must return its blob in a column named IMAGE. Only the first row is
        /// used, and a missing row, a NULL value or a value that is not a byte array all leave
        /// found null.
        /// </summary>
        private static int ReadImage(SQLiteCommand command, out MemoryStream image)
        {
            MemoryStream found = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    DataRowCollection rows = connection.ExecLoadTable("IMAGE", command).Tables[0].Rows;
                    if (rows.Count > 0 && rows[0]["IMAGE"] is byte[])
                    {
                        // The stream wraps the stored byte array and passes to the caller through
                        // the out parameter.
                        found = new MemoryStream((byte[])rows[0]["IMAGE"]);
                    }
                });
            }
            catch (Exception ex)
            {
                APLog.Print("MapMonitorInfo.ReadImage", APLog.LogLevel.ERROR, ex.ToString());
            }
            image = found;
            // -1 covers both a missing image and a logged exception, so callers can tell them
            // apart only through the log.
            return found == null ? -1 : 0;
        }
    }
}
