using System;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using Lorvolin.Bus.Asx.Logic.AsServices;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// AutoDelete (013) as the AsService host runs it: Initialize, then Execute on its own thread;
    /// its timer deletes the operation log rows older than the system setting's days.
    /// </summary>
    public class ServicesAutoDeleteTests
    {
        private static readonly string DbFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/db/";
        private static readonly string BackupFolder = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../004_LorvolinBusAsxLogicASDBService/bin/Debug/backup/"));

        private static object Scalar(string dbFile, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + DbFolder + dbFile + ";Version=3;FailIfMissing=True"))
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Adds an old and a recent row, runs AutoDelete until its first timer tick has passed
        /// (or the old row is gone) and returns whether each row is still there.
        /// </summary>
        private static bool[] RunAutoDelete(int logAutoDelFlag)
        {
            Directory.CreateDirectory(DbFolder);
            foreach (string file in new[] { "asdb.db", "asloginfo.db" })
            {
                if (!File.Exists(DbFolder + file) || new FileInfo(DbFolder + file).Length == 0)
                {
                    File.Copy(BackupFolder + file, DbFolder + file, true);
                }
            }
            string mark = Guid.NewGuid().ToString("N");
            Scalar("asdb.db", "UPDATE T_MSYSTEM_SETTING SET LOG_AUTO_DEL_FLG = " + logAutoDelFlag + ", LOG_SAVE_DAYS = 7");
            Scalar("asloginfo.db", "INSERT INTO T_TLOG_INFO (LOG_STATUS, OUTBREAK_DATETIME, SEARCH_DATETIME, LOG_CONTENTS) VALUES"
                + " (4, datetime('now', '-30 days'), datetime('now', 'localtime', '-30 days'), 'old-" + mark + "'),"
                + " (4, datetime('now'), datetime('now', 'localtime'), 'new-" + mark + "')");
            Func<string, bool> exists = name => Convert.ToInt32(Scalar("asloginfo.db", "SELECT COUNT(*) FROM T_TLOG_INFO WHERE LOG_CONTENTS = '" + name + mark + "'")) > 0;

            var executor = new AutoDelete("AutoDeleter");
            executor.Initialize(null);
            var thread = new Thread(executor.Execute) { IsBackground = true };
            thread.Start();
            try
            {
                // The first timer tick comes 10 s after Execute starts.
                for (int i = 0; i < 26 && exists("old-"); i++)
                {
                    Thread.Sleep(500);
                }
            }
            finally
            {
                executor.Stop();
                thread.Join();
            }
            Assert.True(executor.IsEnd());
            return new[] { exists("old-"), exists("new-") };
        }

        [Fact]
        public void OldLogRowsGoRecentOnesStay()
        {
            Assert.Equal(new[] { false, true }, RunAutoDelete(1));
        }

        [Fact]
        public void NothingIsDeletedWhenAutoDeleteIsOff()
        {
            Assert.Equal(new[] { true, true }, RunAutoDelete(0));
        }
    }
}
