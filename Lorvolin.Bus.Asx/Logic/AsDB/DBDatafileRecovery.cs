/*
 * Checks a fixed set of SQLite files in the common application data folder and overwrites each one
 * that fails SQLiteDBConnection.ValidateDB with the same-named file from the backup path. All the
 * work happens in the constructor, which leaves the combined outcome in State. For the ASDB set it
 * also copies that outcome into the static LastASDBState, so other code can read it without the
 * instance.
 */
using System;
using System.IO;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// DBデータファイルリカバリ。
    /// 対象のデータベースファイルが開けない（壊れている・テーブルがない）場合、
    /// インストール先の backup フォルダの初期ファイルで置き換える。
    /// </summary>
    public class DBDatafileRecovery
    {
        /// <summary>
        /// 対象データベース
        /// </summary>
        public enum DBFileType
        {
            /// <summary>ASDBサービスのデータベース(asdb.db, asuserdb.db, astldb.db, asloginfo.db, asalarmlog.db)</summary>
            ASDB,
            /// <summary>HDD情報データベース(ashddInfo.db)</summary>
            HDDSmart,
        }

        /// <summary>
        /// リカバリ状態
        /// </summary>
        public enum RecoveryState
        {
            /// <summary>リカバリ不要</summary>
            Normal = 0,
            /// <summary>リカバリ実施</summary>
            Recovered = 1,
            /// <summary>リカバリ失敗</summary>
            Failed = -1,
        }

        /// <summary>
        /// リカバリ結果
        /// </summary>
        public RecoveryState State { get; private set; }

        /// <summary>
        /// ASDBサービスのデータベースの最後のリカバリ結果
        /// </summary>
        public static RecoveryState LastASDBState { get; private set; }

        /// <summary>
        /// 対象データベースのリカバリを行う
        /// </summary>
        /// <param name="type">対象データベース</param>
        public DBDatafileRecovery(DBFileType type)
        {
            // ASDB checks five files; any other type checks just the HDD information database.
            string[] files = type == DBFileType.ASDB
                ? new[] { "asdb.db", "asuserdb.db", "astldb.db", "asloginfo.db", "asalarmlog.db" }
                : new[] { "ashddInfo.db" };
            // FileMoveInstallPass chooses one of the two relative folders; the path ends in a
            // backslash so file names can be appended directly.
            string dbFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\", "\\garsaVik\\ASM300\\db\\");

            State = RecoveryState.Normal;
            foreach (string file in files)
            {
                string dbPath = dbFolder + file;
                if (SQLiteDBConnection.ValidateDB(dbPath))
                {
                    continue;
                }
                // The backup file must have the same name as the file it replaces.
                string backupPath = ConstantManager.GetBackupPath() + "\\" + file;
                try
                {
                    APLog.Print("DBDatafileRecovery", APLog.LogLevel.ERROR, "Copy(" + backupPath + ", " + dbPath + ")");
                    File.Copy(backupPath, dbPath, true);
                    // Recovered only upgrades from Normal, so a later successful copy never hides
                    // an earlier failure: if the first file fails and the second copies, State
                    // stays Failed.
                    if (State == RecoveryState.Normal)
                    {
                        State = RecoveryState.Recovered;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("DBDatafileRecovery", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                    // One failed copy does not stop the loop; remaining files are still checked
                    // and copied.
                    State = RecoveryState.Failed;
                }
            }
            if (type == DBFileType.ASDB)
            {
                // HDDSmart runs leave LastASDBState untouched.
                LastASDBState = State;
            }
        }
    }
}
