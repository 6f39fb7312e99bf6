/*
 * Queries and clears recorded timeline spans kept in the database reached through the named
 * connection TimeLineLocal. GetTimeLineInfo finds the records of one recorder address and port
 * whose channel is in a given list and whose span touches a time window; GetLifeTimeInfo returns
 * the earliest recorded start; the three delete methods each empty one table through DeleteAll.
 * Every method reports 0 or -1 and logs exceptions, and out values are assigned on both paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// タイムライン連続記録情報DB(astldb.db)の問い合わせ
    /// </summary>
    public class TimeLineInfo
    {
        /// <summary>タイムライン情報DBの接続名</summary>
        private const string CONNECTION_NAME = "TimeLineLocal";

        /// <summary>
        /// 指定レコーダー・チャンネルの、期間に掛かるタイムラインを取得する
        /// </summary>
        /// <param name="server">サーバー名（未使用）</param>
        /// <param name="ipAddress">レコーダーIPアドレス</param>
        /// <param name="port">レコーダーポート</param>
        /// <param name="chList">チャンネル一覧</param>
        /// <param name="start">開始日時</param>
        /// <param name="fin">終了日時</param>
        /// <param name="timeLineInfoColl">タイムライン（カメラ・開始日時順）</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetTimeLineInfo(string server, string ipAddress, int port, List<int> chList, DateTime start, DateTime fin,
            out Collection<TimeLineInfoResult> timeLineInfoColl)
        {
            // The out collection is bound first so the early return and the error path both hand
            // back a collection; after an exception it holds the rows read before it.
            Collection<TimeLineInfoResult> result = new Collection<TimeLineInfoResult>();
            timeLineInfoColl = result;
            // A null or empty channel list returns 0 with no rows and runs no query.
            if (chList == null || chList.Count == 0)
            {
                return 0;
            }
            try
            {
                SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand();
                    StringBuilder inList = new StringBuilder();
                    // One placeholder per channel keeps every value bound: chList [4, 7] gives 'CH
                    // IN (@ch0, @ch1)' with @ch0 = 4 and @ch1 = 7.
                    for (int i = 0; i < chList.Count; i++)
                    {
                        inList.Append(i == 0 ? "@ch" : ", @ch").Append(i);
                        command.Parameters.AddWithValue("@ch" + i, chList[i]);
                    }
                    // The two date tests select every record overlapping the window, boundaries
                    // included: for a window 10:00 to 11:00, a record from 09:30 to 10:00 matches,
                    // one ending at 09:59 does not.
                    command.CommandText = "SELECT * FROM T_TTIMELINE_INFO WHERE IP_ADDRESS = @ipAddress AND PORT = @port"
                        + " AND CH IN (" + inList + ") AND FIN_DATETIME >= @start AND START_DATETIME <= @fin"
                        + " ORDER BY CAMERA_ID, START_DATETIME";
                    command.Parameters.AddWithValue("@ipAddress", ipAddress);
                    command.Parameters.AddWithValue("@port", port);
                    command.Parameters.AddWithValue("@start", start);
                    command.Parameters.AddWithValue("@fin", fin);
                    // The using block disposes the reader after all rows are consumed, and also
                    // when a conversion throws.
                    using (SQLiteDataReader reader = connection.ExecQuery(command))
                    {
                        while (reader.Read())
                        {
                            // Each row becomes one result; DST is true for any nonzero value and
                            // EVENT is cast to EventType from its stored integer.
                            result.Add(new TimeLineInfoResult
                            {
                                IpAddress = Convert.ToString(reader["IP_ADDRESS"]),
                                Port = Convert.ToInt32(reader["PORT"]),
                                Ch = Convert.ToInt32(reader["CH"]),
                                CameraId = Convert.ToInt32(reader["CAMERA_ID"]),
                                Start = Convert.ToDateTime(reader["START_DATETIME"]),
                                Fin = Convert.ToDateTime(reader["FIN_DATETIME"]),
                                Tzn = Convert.ToInt32(reader["TZN"]),
                                Interval = Convert.ToInt32(reader["INTERVAL"]),
                                Dst = Convert.ToInt32(reader["DST"]) != 0,
                                Event = (EventType)Convert.ToInt32(reader["EVENT"]),
                            });
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                APLog.PrintEx("TimeLineInfo", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// タイムライン情報を全て削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteAllTimeLineInfo()
        {
            return DeleteAll("T_TTIMELINE_INFO");
        }

        /// <summary>
        /// タイムライン収集エラー情報を全て削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteAllTimeLineColError()
        {
            return DeleteAll("T_TTIMELINE_COL_ERROR");
        }

        /// <summary>
        /// タイムライン収集範囲情報を全て削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteAllTimeLineColRangeInfo()
        {
            return DeleteAll("T_TTIMELINE_COL_RANGE");
        }

        /// <summary>
        /// テーブルの行を全て削除する
        /// </summary>
        private int DeleteAll(string tableName)
        {
            try
            {
                // tableName is concatenated into the SQL because table names cannot be bound as
                // parameters; the three callers above pass fixed names.
                SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    // DELETE without WHERE removes every row but keeps the table.
                    connection.ExecCommand(new SQLiteCommand("DELETE FROM " + tableName));
                });
            }
            catch (Exception ex)
            {
                APLog.PrintEx("TimeLineInfo", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 最も古いタイムラインの開始日時を取得する
        /// </summary>
        /// <param name="server">サーバー名（未使用）</param>
        /// <param name="lifeTime">最古の開始日時（記録なしは DateTime.MinValue）</param>
        /// <returns>0:正常 -1:異常</returns>
        public int GetLifeTimeInfo(string server, out DateTime lifeTime)
        {
            // MinValue stands for no record and is also what lifeTime receives on the error path.
            DateTime oldest = DateTime.MinValue;
            try
            {
                SQLiteDBConnection.ExecTransCommand(CONNECTION_NAME, delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT MIN(START_DATETIME) FROM T_TTIMELINE_INFO");
                    using (SQLiteDataReader reader = connection.ExecQuery(command))
                    {
                        // MIN over an empty table still returns one row whose value is NULL, so
                        // the IsDBNull test leaves oldest at MinValue and the method returns 0.
                        if (reader.Read() && !reader.IsDBNull(0))
                        {
                            oldest = Convert.ToDateTime(reader[0]);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                APLog.PrintEx("TimeLineInfo", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                lifeTime = oldest;
                return -1;
            }
            lifeTime = oldest;
            return 0;
        }
    }
}
