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
        private static readonly string BackupFolder = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../Lorvolin.Bus.Asx.Logic.ASDBService/bin/Debug/backup/"));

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

        /// <summary>
        /// The delete runs once a delete time (AutoDeleteTime1..12 of constant.xml): a row made old after the
        /// first delete stays at the next timer tick within the same delete time.
        /// </summary>
        [Fact]
        public void DeleteRunsOnceADeleteTime()
        {
            Directory.CreateDirectory(DbFolder);
            foreach (string file in new[] { "asdb.db", "asloginfo.db" })
            {
                File.Copy(BackupFolder + file, DbFolder + file, true);
            }
            Scalar("asdb.db", "UPDATE T_MSYSTEM_SETTING SET LOG_AUTO_DEL_FLG = 1, LOG_SAVE_DAYS = 7");
            Func<string, object> addOld = name => Scalar("asloginfo.db", "INSERT INTO T_TLOG_INFO (LOG_STATUS, OUTBREAK_DATETIME, SEARCH_DATETIME, LOG_CONTENTS)"
                + " VALUES (4, datetime('now', '-30 days'), datetime('now', 'localtime', '-30 days'), '" + name + "')");
            Func<string, object> count = name => Scalar("asloginfo.db", "SELECT COUNT(*) FROM T_TLOG_INFO WHERE LOG_CONTENTS = '" + name + "'");
            addOld("first-old");
            // Not across a delete time (on the hour): the two ticks must fall in the same one.
            while (DateTime.Now.Minute == 59)
            {
                Thread.Sleep(1000);
            }
            var executor = new AutoDelete("AutoDeleter");
            executor.Initialize(null);
            var thread = new Thread(executor.Execute) { IsBackground = true };
            thread.Start();
            try
            {
                // Timer ticks come 10 s apart, the first 10 s after Execute starts.
                Thread.Sleep(11000);
                Assert.Equal(0L, count("first-old"));
                addOld("second-old");
                Thread.Sleep(11000);
                Assert.Equal(1L, count("second-old"));
            }
            finally
            {
                executor.Stop();
                thread.Join();
            }
        }
    }
}
