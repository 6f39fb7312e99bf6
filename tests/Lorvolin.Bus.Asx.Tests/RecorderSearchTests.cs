/*
 * Runs a recorder search end to end. A local device server holds one recording per channel, and
 * the recorder is registered with EquipmentManager and pointed at that server. SearchManager then
 * searches both cameras. The Search helper starts a search, polls until the manager is idle,
 * checks the final status and returns the results. Three searches cover a window with both
 * recordings, a window a day earlier with none, and an item limit of one that truncates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security;
using System.Threading;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// The operator client's search (SearchManager) asks the recorder's "VmdSearch" command, which sends the search CGI to
    /// the recorder: the recordings of the channels asked in the range come back; the item limit truncates them.
    /// </summary>
    public class RecorderSearchTests
    {
        /// <summary>
        /// Channel 1 is recorded at this time and channel 2 five minutes later. A two-hour window
        /// starting one hour before therefore covers both.
        /// </summary>
        private static readonly DateTime Recorded = new DateTime(2026, 12, 13, 12, 0, 0);

        [Fact]
        public void SearchReturnsTheRecordingsOfBothChannelsInTheRange()
        {
            using (var device = new DeviceServer())
            {
                // These credentials match the UserName and Password given to the recorder below.
                device.State.Users["admin"] = "admin123";
                device.State.Recordings[1] = new SortedDictionary<DateTime, byte[]> { { Recorded, new byte[1] } };
                device.State.Recordings[2] = new SortedDictionary<DateTime, byte[]> { { Recorded.AddMinutes(5), new byte[1] } };
                device.Start();
                var cameras = new Collection<CameraKey> { new CameraKey(9402, 1, false, 0), new CameraKey(9403, 2, false, 0) };
                // Equipment 9401 has camera 9402 on channel 1 and camera 9403 on channel 2. Load
                // builds the component that the cast below takes as briveBexComponent.
                EquipmentManager.AddEquipmentKey(new EquipmentKey(9401, "NX300", "1.00", null, cameras));
                EquipmentManager.Instance.Load();
                var recorder = (briveBexComponent)EquipmentManager.Instance.Equipments[9401];
                recorder.HostName = "127.0.0.1";
                recorder.HttpPort = device.Port;
                recorder.UserName = "admin";
                recorder.Password = new SecureString();
                foreach (char c in "admin123") recorder.Password.AppendChar(c);
                var target = new SearchTargetEquipmentInfo { EquipmentId = 9401 };
                target.TargetCameraIdList.Add(9402);
                target.TargetCameraIdList.Add(9403);

                SearchResultCollection found = Search(target, Recorded.AddHours(-1), SearchProcessStatus.Complete);
                Assert.Equal(new[] { 9402, 9403 }, found.Select(r => r.CameraId));
                Assert.Equal(Recorded, found[0].RecordDateTime.Gmt);
                // Starting a day earlier, the window ends 22 hours before the first recording, so
                // nothing is found and the search still completes.
                Assert.Empty(Search(target, Recorded.AddDays(-1), SearchProcessStatus.Complete));

                ((IVmdSearch)recorder.QueryCommand("VmdSearch", null).Command).MaxSearchNum = 1;
                // With MaxSearchNum on the recorder's VmdSearch command lowered to 1, the same
                // window gives one result and reports Truncation.
                Assert.Single(Search(target, Recorded.AddHours(-1), SearchProcessStatus.Truncation));
            }
        }

        /// <summary>Searches the two hours from start through SearchManager and returns what it found.</summary>
        private static SearchResultCollection Search(SearchTargetEquipmentInfo target, DateTime start, SearchProcessStatus expected)
        {
            var manager = new SearchManager();
            manager.BeginSearch(new SearchTargetEquipmentInfoCollection { target }, new SearchCondition
            {
                SearchType = SearchCondition.KindOfSearch.RecordSearch,
                StartTime = new AsDateTime(start, 0, false),
                EndTime = new AsDateTime(start.AddHours(2), 0, false),
            });
            // Polls at most 1000 times at 10 ms intervals, roughly ten seconds. After that the
            // status is checked whether or not the search has finished.
            for (int i = 0; i < 1000 && manager.IsBusy; i++)
            {
                Thread.Sleep(10);
            }
            Assert.Equal(expected, manager.GetSearchStatus(target.EquipmentId).Status);
            // Index 0 is the first and only target passed to BeginSearch.
            return manager.GetSearchResult(0);
        }
    }
}
