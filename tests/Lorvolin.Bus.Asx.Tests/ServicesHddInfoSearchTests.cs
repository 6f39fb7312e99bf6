/*
 * Checks the HDD information search against a fresh copy of ashddInfo.db. For equipment 5 it
 * stores six rows: a recent row and one ten days older for each of the MAIN-1, EXT1-1 and EXT2-1
 * slots. Four searches then check how the HDD choice, the period and the equipment list narrow
 * those rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// The HDD information screen's search (through the ASDB service) over what the HDD SMART service
    /// stored: the HDD choice (main / all extensions / one extension) and the period narrow the rows.
    /// </summary>
    public class ServicesHddInfoSearchTests
    {
        private static readonly string DbFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/db/";
        private static readonly string BackupFolder = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../Lorvolin.Bus.Asx.Logic.ASDBService/bin/Debug/backup/"));

        [Fact]
        public void SearchNarrowsByHddAndPeriod()
        {
            Directory.CreateDirectory(DbFolder);
            // Copying the backup over the database on every run means the search sees only the
            // backup's rows plus the six added here.
            File.Copy(BackupFolder + "ashddInfo.db", DbFolder + "ashddInfo.db", true);
            DateTime day = new DateTime(2026, 11, 2, 10, 0, 0);
            var rows = new List<HDDSmartInfoDataModel>();
            foreach (string slot in new[] { "MAIN-1", "EXT1-1", "EXT2-1" })
            {
                rows.Add(new HDDSmartInfoDataModel { EquipmentID = 5, ItemName = slot, GetInfoTime = day, ID194 = 40 });
                rows.Add(new HDDSmartInfoDataModel { EquipmentID = 5, ItemName = slot, GetInfoTime = day.AddDays(-10), ID194 = 30 });
            }
            using (HDDSmartInfo info = new HDDSmartInfo())
            {
                Assert.Equal(0, info.SetHDDSmartInfoDataList(rows));
                List<HDDSmartInfoDataModel> found;
                // HDD choice 1, with a window of one day either side of day, keeps only MAIN-1's
                // recent row, whose ID194 is 40.
                info.GetHDDSmartInfoMatchesTheSearchConditions(new List<int> { 5 }, 1, day.AddDays(-1), day.AddDays(1), out found);
                Assert.Equal(new[] { "MAIN-1" }, found.ConvertAll(r => r.ItemName));
                Assert.Equal(40, found[0].ID194);
                // HDD choice 2 with no period keeps both rows of both extension slots, four in
                // all.
                info.GetHDDSmartInfoMatchesTheSearchConditions(new List<int> { 5 }, 2, null, null, out found);
                Assert.Equal(4, found.Count);
                // HDD choice 4, with only an end date one day before day, keeps EXT2-1's older row
                // and nothing else.
                info.GetHDDSmartInfoMatchesTheSearchConditions(new List<int> { 5 }, 4, null, day.AddDays(-1), out found);
                Assert.Equal(new[] { "EXT2-1" }, found.ConvertAll(r => r.ItemName));
                // Equipment 6 has no rows. Assert.Empty shows the search returns an empty list
                // rather than null.
                info.GetHDDSmartInfoMatchesTheSearchConditions(new List<int> { 6 }, 0, null, null, out found);
                Assert.Empty(found);
            }
        }
    }
}
