/*
 * Manages maps in T_MMAP and the camera icons placed on them in T_MCAMERA_ARRANGE. The list query
 * loads each map and then runs a second query for that map's icons, leaving out the image blobs.
 * GetMapImage and GetIconImage fetch images one at a time through ReadImage. AddMapSetting and
 * UpdateMapSetting share Save. Save writes the map row, then deletes and reinserts all of that
 * map's icon rows, keeping stored icon images for icons sent without one. It also writes the
 * generated sequence numbers back into the caller's models. Deletion removes a map's icons, map
 * parts and map row together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// マップ設定（マップ T_MMAP とマップ上のカメラアイコン T_MCAMERA_ARRANGE）
    /// </summary>
    public class MapSetting
    {
        /// <summary>
        /// マップ一覧をカメラアイコン付きで取得する（画像は GetMapImage / GetIconImage で取得する）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetMapSetting(out Collection<MapSettingModel> mapData)
        {
            Collection<MapSettingModel> list = new Collection<MapSettingModel>();
            // The list is handed out before the query, so after a failure it holds the maps
            // completed before the exception.
            mapData = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Ties in MAP_ORDER are broken by MAP_SEQ. For example, (seq 3, order 1), (seq
                    // 1, order 2) and (seq 2, order 1) come out as 2, 3, 1.
                    SQLiteCommand maps = new SQLiteCommand("SELECT MAP_SEQ, MAP_NAME, MAP_DETAIL, MAP_ORDER, CAMERA_SCALE FROM T_MMAP ORDER BY MAP_ORDER, MAP_SEQ");
                    foreach (DataRow row in connection.ExecLoadTable("T_MMAP", maps).Tables[0].Rows)
                    {
                        MapSettingModel map = new MapSettingModel();
                        map.MapSeq = Convert.ToInt32(row["MAP_SEQ"]);
                        map.MapName = Convert.ToString(row["MAP_NAME"]);
                        map.MapDetail = Convert.ToString(row["MAP_DETAIL"]);
                        map.MapOrder = Convert.ToInt32(row["MAP_ORDER"]);
                        map.CameraScale = Convert.ToDouble(row["CAMERA_SCALE"]);
                        // One extra query runs per map on the same connection, so N maps cost N+1
                        // queries. Image columns are not selected here.
                        SQLiteCommand arranges = new SQLiteCommand(
                            "SELECT CAMERA_ARRANGE_SEQ, EQUIPMENT_ID, CAMERA_ID, CAMERA_X_COORDINATES, CAMERA_Y_COORDINATES, CAMERA_ICON, PAN_TILT_TYPE, CAMERA_DISPLAY_ORDER " +
                            "FROM T_MCAMERA_ARRANGE WHERE MAP_SEQ = @seq ORDER BY CAMERA_DISPLAY_ORDER, CAMERA_ARRANGE_SEQ");
                        arranges.Parameters.AddWithValue("@seq", map.MapSeq);
                        foreach (DataRow arrange in connection.ExecLoadTable("T_MCAMERA_ARRANGE", arranges).Tables[0].Rows)
                        {
                            map.CameraArrangeList.Add(new MapCameraArrangeModel
                            {
                                CameraArrangeSeq = Convert.ToInt32(arrange["CAMERA_ARRANGE_SEQ"]),
                                EquipmentId = Convert.ToInt32(arrange["EQUIPMENT_ID"]),
                                CameraId = Convert.ToInt32(arrange["CAMERA_ID"]),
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
                // A NULL in a numeric column makes Convert throw. The exception is logged and -1
                // is returned.
                APLog.Print("MapSetting.GetMapSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// マップを追加する（MapSeq, CameraArrangeSeq は採番される）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddMapSetting(MapSettingModel mapData)
        {
            // The map is wrapped in a one-element list. On success, mapData.MapSeq and each icon's
            // CameraArrangeSeq hold the newly assigned values.
            return this.Save(new List<MapSettingModel> { mapData }, true);
        }

        /// <summary>
        /// マップを更新する（画像が null のときは保存済みの画像を残し、カメラアイコンは置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateMapSetting(List<MapSettingModel> mapData)
        {
            // The UPDATE matches rows by MapSeq, so the models must carry sequence numbers from
            // GetMapSetting or AddMapSetting.
            return this.Save(mapData, false);
        }

        /// <summary>
        /// マップ画像を取得する
        /// </summary>
        /// <returns>0:正常 -1:該当なし・異常</returns>
        public int GetMapImage(int mapSeq, out byte[] image)
        {
            // The column is aliased as IMAGE so ReadImage can read map and icon blobs under one
            // name.
            SQLiteCommand command = new SQLiteCommand("SELECT MAP_IMAGE AS IMAGE FROM T_MMAP WHERE MAP_SEQ = @seq");
            command.Parameters.AddWithValue("@seq", mapSeq);
            return ReadImage(command, out image);
        }

        /// <summary>
        /// マップ上のカメラアイコン画像を取得する
        /// </summary>
        /// <returns>0:正常 -1:該当なし・異常</returns>
        public int GetIconImage(int mapSeq, int arrangeSeq, out byte[] image)
        {
            // An icon is identified by both its map and its arrange sequence.
            SQLiteCommand command = new SQLiteCommand("SELECT ICON_IMAGE AS IMAGE FROM T_MCAMERA_ARRANGE WHERE MAP_SEQ = @seq AND CAMERA_ARRANGE_SEQ = @arrange");
            command.Parameters.AddWithValue("@seq", mapSeq);
            command.Parameters.AddWithValue("@arrange", arrangeSeq);
            return ReadImage(command, out image);
        }

        /// <summary>
        /// マップがユーザーのマップ範囲（T_MUSER.MAP_PART_SEQ の T_MMAP_PART）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmMapArangeUsage(Collection<int> mapSeq)
        {
            // Starts at 0 and becomes 1 when any map in the collection is referenced. An empty
            // collection gives 0. For example, maps {4, 7} where only 7 is used give 1. Exceptions
            // are not caught here.
            int used = 0;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int seq in mapSeq)
                {
                    // Counts T_MUSER rows whose MAP_PART_SEQ points at a map part that belongs to
                    // this map.
                    SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS CNT FROM T_MUSER U INNER JOIN T_MMAP_PART P ON P.MAP_PART_SEQ = U.MAP_PART_SEQ WHERE P.MAP_SEQ = @seq");
                    command.Parameters.AddWithValue("@seq", seq);
                    // COUNT(*) always yields exactly one row, so Rows[0] exists even when nothing
                    // matches.
                    if (Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0)
                    {
                        used = 1;
                    }
                }
            });
            return used;
        }

        /// <summary>
        /// マップとそのカメラアイコンを削除する
        /// </summary>
        public void DeleteMapSetting(Collection<int> mapSeq)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int seq in mapSeq)
                {
                    // The three DELETE statements share @seq. They remove the child rows (icons,
                    // then map parts) before the map itself.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MCAMERA_ARRANGE WHERE MAP_SEQ = @seq; DELETE FROM T_MMAP_PART WHERE MAP_SEQ = @seq; DELETE FROM T_MMAP WHERE MAP_SEQ = @seq");
                    command.Parameters.AddWithValue("@seq", seq);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// マップの並び順を更新する
        /// </summary>
        public void UpdateMapOrder(List<MapSettingModel> mapData)
        {
            // Only MAP_ORDER is written, so any other changes in the models are ignored here.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (MapSettingModel map in mapData)
                {
                    SQLiteCommand command = new SQLiteCommand("UPDATE T_MMAP SET MAP_ORDER = @order WHERE MAP_SEQ = @seq");
                    command.Parameters.AddWithValue("@order", map.MapOrder);
                    command.Parameters.AddWithValue("@seq", map.MapSeq);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// Runs a command prepared by the caller that selects one column aliased IMAGE. It returns
        /// -1 with a null image when there is no row, when the value is not a blob, or after a
        /// logged exception.
        /// </summary>
        private static int ReadImage(SQLiteCommand command, out byte[] image)
        {
            byte[] found = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    DataRowCollection rows = connection.ExecLoadTable("IMAGE", command).Tables[0].Rows;
                    // A NULL column arrives as DBNull, fails the byte[] test and so yields -1.
                    if (rows.Count > 0 && rows[0]["IMAGE"] is byte[])
                    {
                        found = (byte[])rows[0]["IMAGE"];
                    }
                });
            }
            catch (Exception ex)
            {
                APLog.Print("MapSetting.ReadImage", APLog.LogLevel.ERROR, ex.ToString());
            }
            image = found;
            return found == null ? -1 : 0;
        }

        /// <summary>
        /// add selects between INSERT, which reads back the new MapSeq, and UPDATE, which is keyed
        /// by the existing MapSeq. Both paths then rebuild the icon rows the same way.
        /// </summary>
        private int Save(List<MapSettingModel> mapData, bool add)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (MapSettingModel map in mapData)
                    {
                        SQLiteCommand command;
                        if (add)
                        {
                            command = new SQLiteCommand("INSERT INTO T_MMAP (MAP_NAME, MAP_DETAIL, MAP_ORDER, CAMERA_SCALE, MAP_IMAGE) VALUES (@name, @detail, @order, @scale, @image)");
                            // A null MapImage on insert is stored as NULL, and GetMapImage then
                            // returns -1 for that map.
                            command.Parameters.AddWithValue("@image", map.MapImage);
                        }
                        else
                        {
                            // IFNULL keeps the stored image when MapImage is null and replaces it
                            // otherwise. For example, renaming a map without reloading its picture
                            // leaves the blob intact.
                            command = new SQLiteCommand("UPDATE T_MMAP SET MAP_NAME = @name, MAP_DETAIL = @detail, MAP_ORDER = @order, CAMERA_SCALE = @scale, MAP_IMAGE = IFNULL(@image, MAP_IMAGE) WHERE MAP_SEQ = @seq");
                            command.Parameters.AddWithValue("@image", map.MapImage);
                            command.Parameters.AddWithValue("@seq", map.MapSeq);
                        }
                        // Null texts are stored as empty strings.
                        command.Parameters.AddWithValue("@name", map.MapName ?? string.Empty);
                        command.Parameters.AddWithValue("@detail", map.MapDetail ?? string.Empty);
                        command.Parameters.AddWithValue("@order", map.MapOrder);
                        command.Parameters.AddWithValue("@scale", map.CameraScale);
                        connection.ExecCommand(command);
                        if (add)
                        {
                            // The new id must be read right after this INSERT, before any icon
                            // insert, because the icon rows below need it as their MAP_SEQ.
                            map.MapSeq = LastId(connection);
                        }

                        // 画像が渡されないアイコンは保存済みの画像を引き継ぐ
                        Dictionary<int, byte[]> storedIcons = new Dictionary<int, byte[]>();
                        // Stored icon images are read before the DELETE below, which would
                        // otherwise discard them. A NULL ICON_IMAGE maps to null through the as
                        // cast.
                        SQLiteCommand stored = new SQLiteCommand("SELECT CAMERA_ARRANGE_SEQ, ICON_IMAGE FROM T_MCAMERA_ARRANGE WHERE MAP_SEQ = @seq");
                        stored.Parameters.AddWithValue("@seq", map.MapSeq);
                        foreach (DataRow row in connection.ExecLoadTable("T_MCAMERA_ARRANGE", stored).Tables[0].Rows)
                        {
                            storedIcons[Convert.ToInt32(row["CAMERA_ARRANGE_SEQ"])] = row["ICON_IMAGE"] as byte[];
                        }
                        // Every icon row of the map is removed and rebuilt from CameraArrangeList.
                        // Icons missing from the list are therefore deleted, and an empty list
                        // leaves the map with no icons.
                        SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MCAMERA_ARRANGE WHERE MAP_SEQ = @seq");
                        clear.Parameters.AddWithValue("@seq", map.MapSeq);
                        connection.ExecCommand(clear);
                        foreach (MapCameraArrangeModel arrange in map.CameraArrangeList)
                        {
                            byte[] icon = arrange.IconImage;
                            // The stored image is inherited only when no new image was passed and
                            // the sequence matches a stored row. A new icon with sequence 0 and no
                            // image gets NULL.
                            if (icon == null && storedIcons.ContainsKey(arrange.CameraArrangeSeq))
                            {
                                icon = storedIcons[arrange.CameraArrangeSeq];
                            }
                            SQLiteCommand insert = new SQLiteCommand(
                                "INSERT INTO T_MCAMERA_ARRANGE (CAMERA_ARRANGE_SEQ, MAP_SEQ, EQUIPMENT_ID, CAMERA_ID, CAMERA_X_COORDINATES, CAMERA_Y_COORDINATES, CAMERA_ICON, PAN_TILT_TYPE, CAMERA_DISPLAY_ORDER, ICON_IMAGE) " +
                                "VALUES (@arrange, @seq, @equipment, @camera, @x, @y, @icon, @panTilt, @order, @image)");
                            // A positive sequence is reinserted unchanged. 0 or below binds NULL,
                            // so the table supplies the value. For example, icons 5 and 0 become 5
                            // and a freshly assigned sequence.
                            insert.Parameters.AddWithValue("@arrange", arrange.CameraArrangeSeq > 0 ? (object)arrange.CameraArrangeSeq : null);
                            insert.Parameters.AddWithValue("@seq", map.MapSeq);
                            insert.Parameters.AddWithValue("@equipment", arrange.EquipmentId);
                            insert.Parameters.AddWithValue("@camera", arrange.CameraId);
                            insert.Parameters.AddWithValue("@x", arrange.XPosition);
                            insert.Parameters.AddWithValue("@y", arrange.YPosition);
                            insert.Parameters.AddWithValue("@icon", arrange.CameraIcon);
                            insert.Parameters.AddWithValue("@panTilt", arrange.PanTiltType);
                            insert.Parameters.AddWithValue("@order", arrange.CameraDisplayOrder);
                            insert.Parameters.AddWithValue("@image", icon);
                            connection.ExecCommand(insert);
                            // The caller's model receives the row id of this insert, so a new icon
                            // learns its assigned sequence.
                            arrange.CameraArrangeSeq = LastId(connection);
                        }
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                // Sequence numbers already written into the caller's models before the exception
                // are not reset.
                APLog.Print("MapSetting.Save", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// last_insert_rowid refers to the most recent insert on this connection, so it must run on
        /// the same connection right after the INSERT. An id above int.MaxValue makes
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        private static int LastId(SQLiteDBConnection connection)
        {
            return Convert.ToInt32(connection.ExecLoadTable("ID", new SQLiteCommand("SELECT last_insert_rowid() AS ID")).Tables[0].Rows[0]["ID"]);
        }
    }
}
