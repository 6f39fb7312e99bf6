/*
 * Persists and queries a tree of hierarchy nodes (T_MHIERARCHY, linked by PARENT_ID) and the
 * cameras placed on each node (T_MHIERARCHY_CAMERA, linked by HIERARCHY_ID). SetHierarchyInfo
 * replaces both tables wholesale. GetHierarchyInfo reads one level: the children of a given node
 * plus the cameras on that node itself. Both methods catch every exception, log it through APLog
 * and return -1, and they return 0 on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器階層設定（階層ノード T_MHIERARCHY と各ノードのカメラ T_MHIERARCHY_CAMERA）
    /// </summary>
    public class HierarchySetting
    {
        /// <summary>
        /// 階層とカメラの配置を保存する（全体を置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyCameraModel> hierarchyCamera)
        {
            // The try covers the whole ExecTransCommand call, so a failure in any delete or insert
            // is reported as -1 rather than thrown.
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Both tables are emptied before inserting, so the saved content is exactly
                    // the two lists passed in, and empty lists leave both tables empty. Camera
                    // rows are deleted first, before the nodes whose HIERARCHY_ID they carry.
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM T_MHIERARCHY_CAMERA; DELETE FROM T_MHIERARCHY"));
                    // Nodes are inserted before cameras, so within one save every node row is
                    // written before any camera row.
                    foreach (HierarchySettingModel node in hierarchySetting)
                    {
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MHIERARCHY (HIERARCHY_ID, PARENT_ID, NODE_NAME, NODE_DETAIL, LIST_OF_ORDER) VALUES (@id, @parent, @name, @detail, @order)");
                        command.Parameters.AddWithValue("@id", node.HierarchyID);
                        command.Parameters.AddWithValue("@parent", node.ParentID);
                        command.Parameters.AddWithValue("@name", node.NodeName ?? string.Empty);
                        command.Parameters.AddWithValue("@detail", node.NodeDetail ?? string.Empty);
                        command.Parameters.AddWithValue("@order", node.ListOfOrder);
                        connection.ExecCommand(command);
                    }
                    foreach (HierarchyCameraModel camera in hierarchyCamera)
                    {
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MHIERARCHY_CAMERA (HIERARCHY_ID, CAMERA_ID, LIST_OF_ORDER) VALUES (@id, @camera, @order)");
                        command.Parameters.AddWithValue("@id", camera.HierarchyID);
                        command.Parameters.AddWithValue("@camera", camera.CameraID);
                        command.Parameters.AddWithValue("@order", camera.ListOfOrder);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HierarchySetting.SetHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 階層ノード targetID の子ノードと、そのノードに置かれたカメラを取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetHierarchyInfo(int targetID, out List<HierarchySettingModel> hierarchySetting, out List<HierarchyCameraModel> hierarchyCamera)
        {
            // The out lists are assigned before the try, so a -1 result still gives non-null lists
            // that may hold rows read before the failure.
            List<HierarchySettingModel> nodes = new List<HierarchySettingModel>();
            List<HierarchyCameraModel> cameras = new List<HierarchyCameraModel>();
            hierarchySetting = nodes;
            hierarchyCamera = cameras;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Selects direct children only: for targetID 5 it returns nodes whose
                    // PARENT_ID is 5, not their descendants, sorted by LIST_OF_ORDER.
                    SQLiteCommand command = new SQLiteCommand("SELECT HIERARCHY_ID, PARENT_ID, NODE_NAME, NODE_DETAIL, LIST_OF_ORDER FROM T_MHIERARCHY WHERE PARENT_ID = @id ORDER BY LIST_OF_ORDER");
                    command.Parameters.AddWithValue("@id", targetID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MHIERARCHY", command).Tables[0].Rows)
                    {
                        nodes.Add(new HierarchySettingModel
                        {
                            HierarchyID = Convert.ToInt32(row["HIERARCHY_ID"]),
                            ParentID = Convert.ToInt32(row["PARENT_ID"]),
                            NodeName = Convert.ToString(row["NODE_NAME"]),
                            NodeDetail = Convert.ToString(row["NODE_DETAIL"]),
                            ListOfOrder = Convert.ToInt32(row["LIST_OF_ORDER"]),
                        });
                    }
                    // Unlike the node query, this matches HIERARCHY_ID, so for targetID 5 it
                    // returns the cameras placed on node 5 itself, sorted by LIST_OF_ORDER.
                    SQLiteCommand cameraCommand = new SQLiteCommand("SELECT HIERARCHY_ID, CAMERA_ID, LIST_OF_ORDER FROM T_MHIERARCHY_CAMERA WHERE HIERARCHY_ID = @id ORDER BY LIST_OF_ORDER");
                    cameraCommand.Parameters.AddWithValue("@id", targetID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MHIERARCHY_CAMERA", cameraCommand).Tables[0].Rows)
                    {
                        cameras.Add(new HierarchyCameraModel
                        {
                            HierarchyID = Convert.ToInt32(row["HIERARCHY_ID"]),
                            CameraID = Convert.ToInt32(row["CAMERA_ID"]),
                            ListOfOrder = Convert.ToInt32(row["LIST_OF_ORDER"]),
                        });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("HierarchySetting.GetHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
