/*
 * Stores a tree of hierarchy nodes and the camera groups placed on each node, in two SQLite
 * tables. SetGroupHierarchyInfo replaces both tables in one ExecTransCommand callback.
 * GetGroupHierarchyInfo reads one level: the direct children of a node plus the groups placed on
 * that node itself. GetAllGroupHierarchyInfo reads every placement. Both readers use SELECT_ITEM
 * and ReadItems, so placement rows are mapped the same way. Each public method logs exceptions and
 * returns -1.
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
    /// グループ階層設定（階層ノード T_MGROUP_HIERARCHY と各ノードのカメラグループ T_MGROUP_HIERARCHY_ITEM）
    /// </summary>
    public class GroupHierarchySetting
    {
        /// <summary>
        /// The trailing space is needed because callers append WHERE or ORDER BY directly. Because
        /// of the LEFT JOIN, a placement whose group has been deleted is still returned, with an
        /// empty name and ScreenCount 0.
        /// </summary>
        private const string SELECT_ITEM =
            "SELECT I.HIERARCHY_ID, I.GROUP_ID, I.LIST_OF_ORDER, IFNULL(G.GROUP_NAME, '') AS GROUP_NAME, IFNULL(G.SCREEN_COUNT, 0) AS SCREEN_COUNT " +
            "FROM T_MGROUP_HIERARCHY_ITEM I LEFT JOIN T_MCAMERA_GROUP G ON G.CAMERA_GROUP_SEQ = I.GROUP_ID ";

        /// <summary>
        /// 階層とグループの配置を保存する（全体を置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetGroupHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyGroupModel> hierarchyGroup)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Both tables are emptied first, so any node or placement not in the two lists
                    // is removed. Passing two empty lists clears the whole hierarchy.
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM T_MGROUP_HIERARCHY_ITEM; DELETE FROM T_MGROUP_HIERARCHY"));
                    // Nodes are written exactly as given. The code does not check that ParentID
                    // refers to a node in the list.
                    foreach (HierarchySettingModel node in hierarchySetting)
                    {
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MGROUP_HIERARCHY (HIERARCHY_ID, PARENT_ID, NODE_NAME, NODE_DETAIL, LIST_OF_ORDER) VALUES (@id, @parent, @name, @detail, @order)");
                        command.Parameters.AddWithValue("@id", node.HierarchyID);
                        command.Parameters.AddWithValue("@parent", node.ParentID);
                        // Null names and details are stored as empty strings, so reading them back
                        // gives "" rather than null.
                        command.Parameters.AddWithValue("@name", node.NodeName ?? string.Empty);
                        command.Parameters.AddWithValue("@detail", node.NodeDetail ?? string.Empty);
                        command.Parameters.AddWithValue("@order", node.ListOfOrder);
                        connection.ExecCommand(command);
                    }
                    // Placements are inserted after all nodes. No check is made that an item's
                    // HierarchyID matches an inserted node.
                    foreach (HierarchyGroupModel item in hierarchyGroup)
                    {
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MGROUP_HIERARCHY_ITEM (HIERARCHY_ID, GROUP_ID, LIST_OF_ORDER) VALUES (@id, @group, @order)");
                        command.Parameters.AddWithValue("@id", item.HierarchyID);
                        command.Parameters.AddWithValue("@group", item.GroupID);
                        command.Parameters.AddWithValue("@order", item.ListOfOrder);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("GroupHierarchySetting.SetGroupHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 階層ノード targetID の子ノードと、そのノードに置かれたグループを取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetGroupHierarchyInfo(int targetID, out List<HierarchySettingModel> hierarchySetting, out List<HierarchyGroupModel> hierarchyGroup)
        {
            // Both out lists are assigned before the try block. Callers therefore get non-null
            // lists even on -1, possibly partly filled.
            List<HierarchySettingModel> nodes = new List<HierarchySettingModel>();
            List<HierarchyGroupModel> items = new List<HierarchyGroupModel>();
            hierarchySetting = nodes;
            hierarchyGroup = items;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Only direct children are returned. For example, with nodes 1 (parent 0), 2
                    // (parent 1) and 3 (parent 2), targetID 1 returns only node 2, ordered by
                    // LIST_OF_ORDER.
                    SQLiteCommand command = new SQLiteCommand("SELECT HIERARCHY_ID, PARENT_ID, NODE_NAME, NODE_DETAIL, LIST_OF_ORDER FROM T_MGROUP_HIERARCHY WHERE PARENT_ID = @id ORDER BY LIST_OF_ORDER");
                    command.Parameters.AddWithValue("@id", targetID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MGROUP_HIERARCHY", command).Tables[0].Rows)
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
                    // This uses the same targetID, so it returns the groups placed on the node
                    // itself, not the groups on the children just read.
                    SQLiteCommand itemCommand = new SQLiteCommand(SELECT_ITEM + "WHERE I.HIERARCHY_ID = @id ORDER BY I.LIST_OF_ORDER");
                    itemCommand.Parameters.AddWithValue("@id", targetID);
                    // The placement query runs on the same connection and inside the same callback
                    // as the node query.
                    this.ReadItems(connection, itemCommand, items);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("GroupHierarchySetting.GetGroupHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 全階層に置かれたグループを取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetAllGroupHierarchyInfo(out List<HierarchyGroupModel> hierarchyGroup)
        {
            // The out list is set first, so it is non-null even if the read fails.
            List<HierarchyGroupModel> items = new List<HierarchyGroupModel>();
            hierarchyGroup = items;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // There is no WHERE clause, so every placement in every node is returned,
                    // grouped by node and then by LIST_OF_ORDER.
                    this.ReadItems(connection, new SQLiteCommand(SELECT_ITEM + "ORDER BY I.HIERARCHY_ID, I.LIST_OF_ORDER"), items);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("GroupHierarchySetting.GetAllGroupHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Runs on the caller's connection inside the caller's ExecTransCommand callback. It has no
        /// catch of its own, so a NULL in an integer column throws into the caller's catch.
        /// </summary>
        private void ReadItems(SQLiteDBConnection connection, SQLiteCommand command, List<HierarchyGroupModel> items)
        {
            foreach (DataRow row in connection.ExecLoadTable("T_MGROUP_HIERARCHY_ITEM", command).Tables[0].Rows)
            {
                items.Add(new HierarchyGroupModel
                {
                    HierarchyID = Convert.ToInt32(row["HIERARCHY_ID"]),
                    GroupID = Convert.ToInt32(row["GROUP_ID"]),
                    ListOfOrder = Convert.ToInt32(row["LIST_OF_ORDER"]),
                    GroupName = Convert.ToString(row["GROUP_NAME"]),
                    ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]),
                });
            }
        }
    }
}
