using System;
using System.Collections.Generic;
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
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM T_MHIERARCHY_CAMERA; DELETE FROM T_MHIERARCHY"));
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
    }
}
