/*
 * Stores a tree of hierarchy nodes in T_MSEQUENCE_HIERARCHY, each linked to its parent by
 * PARENT_ID, and the sequences placed on each node in T_MSEQUENCE_HIERARCHY_ITEM.
 * SetSequenceHierarchyInfo replaces both tables as a whole with the lists it is given.
 * GetSequenceHierarchyInfo reads one level: the children of a node and the sequences on that node
 * itself. GetAllSequenceHierarchyInfo reads every placed sequence. Both readers use the shared
 * SELECT_ITEM text and ReadItems, which add the sequence name and detail from T_MSEQUENCE_GRP.
 * Each public method returns 0, or logs the exception and returns -1.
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
    /// シーケンス階層設定（階層ノード T_MSEQUENCE_HIERARCHY と各ノードのシーケンス T_MSEQUENCE_HIERARCHY_ITEM）
    /// </summary>
    public class SequenceHierarchySetting
    {
        /// <summary>
        /// The LEFT JOIN keeps an item whose sequence has no T_MSEQUENCE_GRP row, giving it an
        /// empty name and detail. The trailing space lets callers append a WHERE or ORDER BY clause
        /// directly.
        /// </summary>
        private const string SELECT_ITEM =
            "SELECT I.HIERARCHY_ID, I.SEQUENCE_ID, I.LIST_OF_ORDER, IFNULL(S.SEQUENCE_NAME, '') AS SEQUENCE_NAME, IFNULL(S.SEQUENCE_DETAIL, '') AS SEQUENCE_DETAIL " +
            "FROM T_MSEQUENCE_HIERARCHY_ITEM I LEFT JOIN T_MSEQUENCE_GRP S ON S.SEQUENCE_SEQ = I.SEQUENCE_ID ";

        /// <summary>
        /// 階層とシーケンスの配置を保存する（全体を置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetSequenceHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchySequenceModel> hierarchySequence)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Both tables are emptied first, so nodes and items that are missing from the
                    // new lists are removed. An empty pair of lists leaves the hierarchy empty.
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM T_MSEQUENCE_HIERARCHY_ITEM; DELETE FROM T_MSEQUENCE_HIERARCHY"));
                    foreach (HierarchySettingModel node in hierarchySetting)
                    {
                        // HierarchyID and ListOfOrder are written as given and not generated here,
                        // so the caller's IDs must match the ones its items refer to.
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MSEQUENCE_HIERARCHY (HIERARCHY_ID, PARENT_ID, NODE_NAME, NODE_DETAIL, LIST_OF_ORDER) VALUES (@id, @parent, @name, @detail, @order)");
                        command.Parameters.AddWithValue("@id", node.HierarchyID);
                        command.Parameters.AddWithValue("@parent", node.ParentID);
                        // A null name or detail is stored as an empty string rather than NULL.
                        command.Parameters.AddWithValue("@name", node.NodeName ?? string.Empty);
                        command.Parameters.AddWithValue("@detail", node.NodeDetail ?? string.Empty);
                        command.Parameters.AddWithValue("@order", node.ListOfOrder);
                        connection.ExecCommand(command);
                    }
                    foreach (HierarchySequenceModel item in hierarchySequence)
                    {
                        // Each item's ListOfOrder is stored as given; it is not renumbered per
                        // node.
                        SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MSEQUENCE_HIERARCHY_ITEM (HIERARCHY_ID, SEQUENCE_ID, LIST_OF_ORDER) VALUES (@id, @sequence, @order)");
                        command.Parameters.AddWithValue("@id", item.HierarchyID);
                        command.Parameters.AddWithValue("@sequence", item.SequenceID);
                        command.Parameters.AddWithValue("@order", item.ListOfOrder);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("SequenceHierarchySetting.SetSequenceHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 階層ノード targetID の子ノードと、そのノードに置かれたシーケンスを取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetSequenceHierarchyInfo(int targetID, out List<HierarchySettingModel> hierarchySetting, out List<HierarchySequenceModel> hierarchySequence)
        {
            // The out lists are assigned before the query runs, so a failed read still hands back
            // non-null lists holding any rows read before the error.
            List<HierarchySettingModel> nodes = new List<HierarchySettingModel>();
            List<HierarchySequenceModel> items = new List<HierarchySequenceModel>();
            hierarchySetting = nodes;
            hierarchySequence = items;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Only direct children are returned (PARENT_ID equals targetID); nodes further
                    // down need another call with a child's ID.
                    SQLiteCommand command = new SQLiteCommand("SELECT HIERARCHY_ID, PARENT_ID, NODE_NAME, NODE_DETAIL, LIST_OF_ORDER FROM T_MSEQUENCE_HIERARCHY WHERE PARENT_ID = @id ORDER BY LIST_OF_ORDER");
                    command.Parameters.AddWithValue("@id", targetID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MSEQUENCE_HIERARCHY", command).Tables[0].Rows)
                    {
                        // A NULL in an integer column makes Convert.ToInt32 throw, which ends the
                        // read and makes the method return -1. A NULL name or detail becomes an
                        // empty string.
                        nodes.Add(new HierarchySettingModel
                        {
                            HierarchyID = Convert.ToInt32(row["HIERARCHY_ID"]),
                            ParentID = Convert.ToInt32(row["PARENT_ID"]),
                            NodeName = Convert.ToString(row["NODE_NAME"]),
                            NodeDetail = Convert.ToString(row["NODE_DETAIL"]),
                            ListOfOrder = Convert.ToInt32(row["LIST_OF_ORDER"]),
                        });
                    }
                    // The same targetID is used differently here: as the node ID of the items,
                    // whereas the query above used it as the parent ID of the nodes.
                    SQLiteCommand itemCommand = new SQLiteCommand(SELECT_ITEM + "WHERE I.HIERARCHY_ID = @id ORDER BY I.LIST_OF_ORDER");
                    itemCommand.Parameters.AddWithValue("@id", targetID);
                    // ReadItems appends to the list that was already handed to the caller through
                    // the out parameter.
                    this.ReadItems(connection, itemCommand, items);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("SequenceHierarchySetting.GetSequenceHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 全階層に置かれたシーケンスを取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetAllSequenceHierarchyInfo(out List<HierarchySequenceModel> hierarchySequence)
        {
            List<HierarchySequenceModel> items = new List<HierarchySequenceModel>();
            hierarchySequence = items;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // No filter is used, so items of every node are returned, grouped by node and
                    // ordered within each node.
                    this.ReadItems(connection, new SQLiteCommand(SELECT_ITEM + "ORDER BY I.HIERARCHY_ID, I.LIST_OF_ORDER"), items);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("SequenceHierarchySetting.GetAllSequenceHierarchyInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Appends one model per result row to items. The command must select the columns of
        /// SELECT_ITEM, including the aliased SEQUENCE_NAME and SEQUENCE_DETAIL.
        /// </summary>
        private void ReadItems(SQLiteDBConnection connection, SQLiteCommand command, List<HierarchySequenceModel> items)
        {
            foreach (DataRow row in connection.ExecLoadTable("T_MSEQUENCE_HIERARCHY_ITEM", command).Tables[0].Rows)
            {
                items.Add(new HierarchySequenceModel
                {
                    HierarchyID = Convert.ToInt32(row["HIERARCHY_ID"]),
                    SequenceID = Convert.ToInt32(row["SEQUENCE_ID"]),
                    ListOfOrder = Convert.ToInt32(row["LIST_OF_ORDER"]),
                    SequenceName = Convert.ToString(row["SEQUENCE_NAME"]),
                    SequenceDetail = Convert.ToString(row["SEQUENCE_DETAIL"]),
                });
            }
        }
    }
}
