/*
 * Rebuilds asdb.db from the asdb.db section of the schema file in the test output folder, then
 * lets tests run extra SQL on it. The path is the common application data folder plus the relative
 * path that RegistryMove returns. Create and Execute each work out that path separately, and
 * Create must run first.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Makes a fresh asdb.db from the shipped schema (ASDBSchema.sql) where SQLiteDBConnection opens it.</summary>
    internal static class SettingTestDatabase
    {
        public static void Create()
        {
            string schema = File.ReadAllText(Path.Combine(TestPaths.OutputFolder, "ASDBSchema.sql"));
            // Singleline lets the lazy .*? cross newlines and stop at the next "-- @file " marker
            // or at the end of the text, so only this file's statements are taken.
            Match section = Regex.Match(schema, @"-- @file asdb\.db\r?\n(.*?)(?=-- @file |\z)", RegexOptions.Singleline);
            string relative = RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asdb.db", "\\garsaVik\\ASM300\\db\\asdb.db");
            // Backslashes become forward slashes so the combined path also resolves where "/" is
            // the separator.
            string file = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + relative.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // a journal left by a stopped service would be taken as the new file's hot journal
            foreach (string suffix in new[] { "", "-journal", "-wal", "-shm" })
            {
                // File.Delete does nothing for a missing file, so a first run with none of the
                // four files present still works.
                File.Delete(file + suffix);
            }
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file + ";Version=3"))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(section.Groups[1].Value, connection))
                {
                    // The whole section, with its many statements, runs as one command text.
                    command.ExecuteNonQuery();
                }
            }
        }

        public static void Execute(string sql)
        {
            string relative = RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asdb.db", "\\garsaVik\\ASM300\\db\\asdb.db");
            string file = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + relative.Replace('\\', '/');
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file + ";Version=3"))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
