/*
 * Exercises the ASDB service's user, equipment, group, sequence, hierarchy, map, setting, level,
 * HDD, image-deletion and capability handlers by calling ASDBRemoteObjectWrapper from the test
 * process against the service that AsdbServiceFixture keeps running. Most cases write through the
 * wrapper and then read the data back through it, so each assertion covers a round trip through
 * the service. The helpers AddUser, AddRecorder and AddGroup create a record, assert a 0 result,
 * then list all records and pick the new one by name, so later steps get the ids the service
 * assigned. All cases share one service and its databases, so each uses its own "handler-…" names
 * and looks records up by name or id rather than by count.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Each case is a client of the running ASDB service through ASDBRemoteObjectWrapper,
    /// so each call goes over IPC to its msg_* handler (ASDBService(.EquipmentAndGroups,.SystemSettings).cs) in the service process.
    /// </summary>
    [Collection("IPC")]
    public class AsdbHandlerTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>
        /// Adds a user with the given password and level, then returns the stored copy from the
        /// user list. Single throws if the list holds no user with this id, or more than one.
        /// </summary>
        private static UserSettingDataModel AddUser(string userId, string password, int level)
        {
            var user = new UserSettingDataModel { UserId = userId, NewPassword = password, OperateLevel = level };
            // A 0 result is what every helper and case here treats as success.
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddUserInfo(user));
            var users = new Collection<UserSettingDataModel>();
            ASDBRemoteObjectWrapper.GetUserList(ref users, 100);
            return users.Single(u => u.UserId == userId);
        }

        /// <summary>
        /// Returns only the authentication result code; the admin flag, status, group and sequence
        /// that come back through the ref arguments are thrown away.
        /// </summary>
        private static int Authenticate(string userId, string password)
        {
            int adminFlag = 0, status = 0, group = 0, sequence = 0;
            return ASDBRemoteObjectWrapper.UserAuthentication(userId, password, ref adminFlag, ref status, ref group, ref sequence);
        }

        /// <summary>A registered user logs on; a wrong password is refused.</summary>
        [Fact]
        public void UserAuthenticationRefusesWrongPassword()
        {
            AddUser("handler-auth", "right-pass", 1);
            Assert.Equal(0, Authenticate("handler-auth", "right-pass"));
            // The same user and call with another password must give a nonzero code, so a 0 here
            // cannot come from the call simply accepting anyone.
            Assert.NotEqual(0, Authenticate("handler-auth", "wrong-pass"));
        }

        /// <summary>A user is added with a level, listed, given a new password and deleted.</summary>
        [Fact]
        public void UserAddListChangePasswordDelete()
        {
            // The level read back from the service's list must be the 3 that was sent, so the
            // level is stored and not defaulted.
            UserSettingDataModel user = AddUser("handler-user", "old-pass", 3);
            Assert.Equal(3, user.OperateLevel);
            // Logging on with the new password afterwards proves that the change was written, not
            // only that the call returned 0.
            Assert.Equal(0, ASDBRemoteObjectWrapper.UpdatePassword("handler-user", "old-pass", "new-pass"));
            Assert.Equal(0, Authenticate("handler-user", "new-pass"));
            // Deletion is checked only by the user's absence from the next listing.
            ASDBRemoteObjectWrapper.DeleteUserInfo(new Collection<UserSettingDataModel> { user });
            var users = new Collection<UserSettingDataModel>();
            ASDBRemoteObjectWrapper.GetUserList(ref users, 100);
            Assert.DoesNotContain(users, u => u.UserId == "handler-user");
        }

        /// <summary>
        /// Registers a recorder with two cameras keyed by channel, 1 and 2, and named name-1 and
        /// name-2, and returns the listed copy. That copy carries the EquipmentId and CameraIds the
        /// service assigned. Later cases index CameraList by these channel keys.
        /// </summary>
        private static EquipmentModel AddRecorder(string name)
        {
            var recorder = new EquipmentModel { EquipmentName = name, IPAddress = "127.0.0.1", HttpPortNo = 80 };
            recorder.CameraList.Add(1, new CameraModel { ChannelId = 1, CameraName = name + "-1" });
            recorder.CameraList.Add(2, new CameraModel { ChannelId = 2, CameraName = name + "-2" });
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddEquipmentInfo(ref recorder));
            var all = new Collection<EquipmentModel>();
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref all);
            return all.Single(e => e.EquipmentName == name);
        }

        /// <summary>
        /// Creates a four-screen group with one area (AreaNo 1) showing the given camera, and
        /// returns the listed copy so CameraGroupSeq is the service's value.
        /// </summary>
        private static GroupSettingModel AddGroup(string name, EquipmentModel recorder, CameraModel camera)
        {
            var group = new GroupSettingModel { GroupName = name, ScreenCount = 4 };
            group.SettingInfoCollection.Add(new GroupSettingInfoModel { AreaNo = 1, EquipmentId = recorder.EquipmentId, CameraId = camera.CameraId });
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddGroupSetting(group));
            var groups = new Collection<GroupSettingModel>();
            ASDBRemoteObjectWrapper.GetGroupSetting(ref groups);
            return groups.Single(g => g.GroupName == name);
        }

        /// <summary>A recorder with cameras is registered, listed, updated and deleted; a camera in a group is in use.</summary>
        [Fact]
        public void EquipmentRegisterListUpdateDeleteAndCameraInUse()
        {
            EquipmentModel recorder = AddRecorder("handler-recorder");
            // Both cameras added in AddRecorder must come back in the listing.
            Assert.Equal(2, recorder.CameraList.Count);

            recorder.EquipmentName = "handler-recorder-renamed";
            // Removes channel 2 locally so that the update sends a recorder with one camera. The
            // Single check after the update then shows that the service dropped the missing
            // camera.
            recorder.CameraList.Remove(2);
            Assert.Equal(0, ASDBRemoteObjectWrapper.UpdateEquipmentInfo(ref recorder));
            var all = new Collection<EquipmentModel>();
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref all);
            // Looked up by id, because the name has just changed.
            EquipmentModel updated = all.Single(e => e.EquipmentId == recorder.EquipmentId);
            Assert.Equal("handler-recorder-renamed", updated.EquipmentName);
            Assert.Single(updated.CameraList);

            // Key 1 is channel 1, the only camera left.
            CameraModel camera = updated.CameraList[1];
            // The same camera is checked before and after it is placed in a group, so the change
            // from NotUse to UsedByCameraGroup comes from the group alone.
            Assert.Equal((int)EquipmentUsageStatus.NotUse, ASDBRemoteObjectWrapper.ConfirmCameraInfoUsage(camera));
            GroupSettingModel group = AddGroup("handler-in-use", updated, camera);
            Assert.Equal((int)EquipmentUsageStatus.UsedByCameraGroup, ASDBRemoteObjectWrapper.ConfirmCameraInfoUsage(camera));

            // The group that refers to the camera is deleted before the recorder.
            ASDBRemoteObjectWrapper.DeleteGroupSetting(new Collection<int> { group.CameraGroupSeq });
            ASDBRemoteObjectWrapper.DeleteEquipmentInfo(updated);
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref all);
            Assert.DoesNotContain(all, e => e.EquipmentId == recorder.EquipmentId);
        }

        /// <summary>A camera group, a sequence of it and a group hierarchy are made, read back and deleted.</summary>
        [Fact]
        public void GroupSequenceHierarchyCreateReadDelete()
        {
            EquipmentModel recorder = AddRecorder("handler-seq-recorder");
            GroupSettingModel group = AddGroup("handler-group", recorder, recorder.CameraList[1]);
            // The group's single area must point at the camera given to AddGroup.
            Assert.Equal(recorder.CameraList[1].CameraId, group.SettingInfoCollection.Single().CameraId);

            var sequence = new SequenceSettingModel { SequenceName = "handler-sequence" };
            // The sequence has one step, order 1, that shows the group by its service-assigned
            // CameraGroupSeq.
            sequence.ColSequenceSetting.Add(new SequenceSettingInfoModel { OrderSeq = 1, CameraGroupSeq = group.CameraGroupSeq });
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddSequenceInfo(sequence));
            var sequences = new Collection<SequenceSettingModel>();
            ASDBRemoteObjectWrapper.GetSequenceListSetting(ref sequences);
            SequenceSettingModel stored = sequences.Single(s => s.SequenceName == "handler-sequence");
            Assert.Equal(group.CameraGroupSeq, stored.ColSequenceSetting.Single().CameraGroupSeq);

            // One top-level node: id 10 under parent 0, with the group placed in it.
            var nodes = new List<HierarchySettingModel> { new HierarchySettingModel { HierarchyID = 10, ParentID = 0, NodeName = "floor" } };
            var placed = new List<HierarchyGroupModel> { new HierarchyGroupModel { HierarchyID = 10, GroupID = group.CameraGroupSeq } };
            Assert.Equal(0, ASDBRemoteObjectWrapper.SetGroupHierarchyInfo(nodes, placed));
            var readNodes = new List<HierarchySettingModel>();
            var readGroups = new List<HierarchyGroupModel>();
            // Asking for parent 0 returns the nodes under it; the only one must be "floor".
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetGroupHierarchyInfo(0, ref readNodes, ref readGroups));
            Assert.Equal("floor", readNodes.Single().NodeName);
            // Asking for node 10 returns the groups placed in it. The group's name comes back
            // although only its id was sent.
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetGroupHierarchyInfo(10, ref readNodes, ref readGroups));
            Assert.Equal("handler-group", readGroups.Single().GroupName);

            // The sequence that refers to the group is deleted first, then the group.
            ASDBRemoteObjectWrapper.DeleteSequenceInfo(new Collection<SequenceSettingModel> { stored });
            ASDBRemoteObjectWrapper.DeleteGroupSetting(new Collection<int> { group.CameraGroupSeq });
            ASDBRemoteObjectWrapper.GetSequenceListSetting(ref sequences);
            Assert.DoesNotContain(sequences, s => s.SequenceName == "handler-sequence");
            var groups = new Collection<GroupSettingModel>();
            ASDBRemoteObjectWrapper.GetGroupSetting(ref groups);
            Assert.DoesNotContain(groups, g => g.CameraGroupSeq == group.CameraGroupSeq);
        }

        /// <summary>A layout and a map with a camera icon are saved and read back (setting and monitor side).</summary>
        [Fact]
        public void LayoutAndMapWithCameraIcon()
        {
            // Sets layout 1 to nine screens and reads the layout list back to check it.
            ASDBRemoteObjectWrapper.UpdateLayoutSetting(new List<LayoutSettingModel> { new LayoutSettingModel { LayoutSeq = 1, ScreenCount = 9 } });
            var layouts = new List<LayoutSettingModel>();
            ASDBRemoteObjectWrapper.GetLayoutSetting(ref layouts);
            Assert.Equal(9, layouts.Single(l => l.LayoutSeq == 1).ScreenCount);

            EquipmentModel recorder = AddRecorder("handler-map-recorder");
            // The map image is bytes 1, 2, 3 and the icon image a single byte 9, so the image
            // calls below can be matched byte for byte.
            var map = new MapSettingModel { MapName = "handler-map", MapImage = new byte[] { 1, 2, 3 } };
            map.CameraArrangeList.Add(new MapCameraArrangeModel
            {
                EquipmentId = recorder.EquipmentId, CameraId = recorder.CameraList[2].CameraId, XPosition = 0.25, YPosition = 0.5, IconImage = new byte[] { 9 },
            });
            // The icon is placed on the recorder's channel-2 camera, so the monitor-side name
            // checked at the end must be "handler-map-recorder-2".
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddMapSetting(map));

            var maps = new Collection<MapSettingModel>();
            // The listing gives the map's MapSeq and the icon's CameraArrangeSeq, which the image
            // calls need.
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetMapSetting(ref maps));
            MapSettingModel stored = maps.Single(m => m.MapName == "handler-map");
            MapCameraArrangeModel icon = stored.CameraArrangeList.Single();
            Assert.Equal(0.25, icon.XPosition);
            // The same array is reused: each image call replaces it through ref.
            byte[] image = null;
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetMapImageSetting(stored.MapSeq, ref image));
            Assert.Equal(new byte[] { 1, 2, 3 }, image);
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetIconImageSetting(stored.MapSeq, icon.CameraArrangeSeq, ref image));
            Assert.Equal(new byte[] { 9 }, image);

            // The monitor-side listing gives, for each map camera, the camera name found from the
            // stored ids.
            var monitorMaps = new Collection<MapMonitorInfoModel>();
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetMapList(ref monitorMaps));
            Assert.Equal("handler-map-recorder-2", monitorMaps.Single(m => m.MapName == "handler-map").MapCameraData.Single().CameraName);
        }

        /// <summary>A map updated without images (a rename, an icon moved) keeps the stored map and icon images.</summary>
        [Fact]
        public void MapUpdateWithoutImagesKeepsStoredImages()
        {
            var map = new MapSettingModel { MapName = "handler-map-keep", MapImage = new byte[] { 4, 5 } };
            // Only CameraId 1 and a position are set for the icon; no recorder is registered for
            // this map.
            map.CameraArrangeList.Add(new MapCameraArrangeModel { CameraId = 1, XPosition = 0.1, IconImage = new byte[] { 6 } });
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddMapSetting(map));
            var maps = new Collection<MapSettingModel>();
            ASDBRemoteObjectWrapper.GetMapSetting(ref maps);
            MapSettingModel stored = maps.Single(m => m.MapName == "handler-map-keep");

            // stored is the copy read back by GetMapSetting, and the update sends that copy after
            // the rename and the move from 0.1 to 0.9.
            stored.MapName = "handler-map-kept";
            stored.CameraArrangeList[0].XPosition = 0.9;
            Assert.Equal(0, ASDBRemoteObjectWrapper.UpdateMapSetting(new List<MapSettingModel> { stored }));
            ASDBRemoteObjectWrapper.GetMapSetting(ref maps);
            // Found by MapSeq, because the name has changed.
            MapCameraArrangeModel icon = maps.Single(m => m.MapSeq == stored.MapSeq).CameraArrangeList.Single();
            Assert.Equal(0.9, icon.XPosition);
            byte[] image = null;
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetMapImageSetting(stored.MapSeq, ref image));
            // The images from AddMapSetting, bytes 4, 5 and 6, must still be there after the
            // update.
            Assert.Equal(new byte[] { 4, 5 }, image);
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetIconImageSetting(stored.MapSeq, icon.CameraArrangeSeq, ref image));
            Assert.Equal(new byte[] { 6 }, image);
        }

        /// <summary>Alarm, error, network, mail, secure and display settings are read, changed and read again.</summary>
        [Fact]
        public void NotificationSettingsReadChangeRead()
        {
            var alarm = new AlarmSettingModel();
            ASDBRemoteObjectWrapper.GetAlarmInfoSetting(ref alarm);
            // Each value is changed relative to what was read, for example a period P becomes P +
            // 7 and a flag is flipped, so the second read shows a write and not a default.
            alarm.AlarmLinkMaskingPeriod = alarm.AlarmLinkMaskingPeriod + 7;
            ASDBRemoteObjectWrapper.UpdateAlarmInfo(alarm);
            var error = new ErrorSettingModel();
            ASDBRemoteObjectWrapper.GetErrorInfoSetting(ref error);
            error.TroubleDispFlag = !error.TroubleDispFlag;
            ASDBRemoteObjectWrapper.UpdateErrorInfo(error);
            var network = new NetworkSettingModel();
            ASDBRemoteObjectWrapper.GetNetworkInfoSetting(ref network);
            // The proxy address and port are compared below as one "address:port" string; the mail
            // server is checked the same way.
            network.HttpProxyAddress = "127.0.0.1";
            network.HttpProxyPortNo = 8081;
            ASDBRemoteObjectWrapper.UpdateNetworkInfo(network);
            var mail = new MailServerSettingModel();
            ASDBRemoteObjectWrapper.GetMailServerSetting(ref mail);
            mail.MailServerIpAddress = "127.0.0.1";
            mail.MailServerPort = 2525;
            // Of the six updates, only the mail server and display updates have their result
            // asserted.
            Assert.Equal(0, ASDBRemoteObjectWrapper.UpdateMailServerSetting(mail));
            var secure = new SecureSettingModel();
            ASDBRemoteObjectWrapper.GetSecureInfo(ref secure);
            secure.FqdnConfirmation = !secure.FqdnConfirmation;
            ASDBRemoteObjectWrapper.UpdateSecureInfo(secure);
            var display = new DispTextSettingModel();
            ASDBRemoteObjectWrapper.GetDispTextSetting(ref display);
            display.DispTextFontSize = display.DispTextFontSize + 2;
            Assert.Equal(0, ASDBRemoteObjectWrapper.UpdateDispTextSetting(display));

            // New models are read so that nothing left over from the first read can match by
            // accident.
            var alarm2 = new AlarmSettingModel();
            ASDBRemoteObjectWrapper.GetAlarmInfoSetting(ref alarm2);
            Assert.Equal(alarm.AlarmLinkMaskingPeriod, alarm2.AlarmLinkMaskingPeriod);
            var error2 = new ErrorSettingModel();
            ASDBRemoteObjectWrapper.GetErrorInfoSetting(ref error2);
            Assert.Equal(error.TroubleDispFlag, error2.TroubleDispFlag);
            var network2 = new NetworkSettingModel();
            ASDBRemoteObjectWrapper.GetNetworkInfoSetting(ref network2);
            Assert.Equal("127.0.0.1:8081", network2.HttpProxyAddress + ":" + network2.HttpProxyPortNo);
            var mail2 = new MailServerSettingModel();
            ASDBRemoteObjectWrapper.GetMailServerSetting(ref mail2);
            Assert.Equal("127.0.0.1:2525", mail2.MailServerIpAddress + ":" + mail2.MailServerPort);
            var secure2 = new SecureSettingModel();
            ASDBRemoteObjectWrapper.GetSecureInfo(ref secure2);
            Assert.Equal(secure.FqdnConfirmation, secure2.FqdnConfirmation);
            var display2 = new DispTextSettingModel();
            ASDBRemoteObjectWrapper.GetDispTextSetting(ref display2);
            Assert.Equal(display.DispTextFontSize, display2.DispTextFontSize);
        }

        /// <summary>
        /// A level and a user of it are set through the service; the level's cameras (T_MLEVEL_CAMERA)
        /// limit what the logged-on user may reach.
        /// </summary>
        [Fact]
        public void LevelLimitsCamerasOfUser()
        {
            EquipmentModel recorder = AddRecorder("handler-level-recorder");
            var level = new LevelSettingModel();
            level.CategoryCollection.Add("play");
            // The dictionary key 4 is the level number; its allowed command categories are only
            // "play".
            ASDBRemoteObjectWrapper.UpdateLevelSetting(new Dictionary<int, LevelSettingModel> { { 4, level } });
            AddUser("handler-level-user", "pass", 4);
            // Allows the level's channel-1 camera, and no other, by writing a T_MLEVEL_CAMERA row
            // with SQL straight into asdb.db.
            AsdbServiceFixture.Execute("asdb.db", "INSERT INTO T_MLEVEL_CAMERA (OPERATE_LEVEL, EQUIPMENT_ID, CAMERA_ID) VALUES (4, "
                + recorder.EquipmentId + ", " + recorder.CameraList[1].CameraId + ")");
            // The provider is disposed once LoadUserInfo has read from it; the permission data
            // stays in the PermissionController singleton.
            using (var provider = new LogOnUserInfoProvider { UserId = "handler-level-user" })
            {
                PermissionController.Instance.LoadUserInfo(provider);
            }
            // The finally block unloads the user, so the shared PermissionController does not
            // carry this log-on into other cases even when an assertion fails.
            try
            {
                CameraPartition cameras = PermissionController.Instance.LogOnUserInfo.CameraPartition;
                Assert.True(PermissionController.Instance.QueryCommandCategory("play"));
                // The channel-1 camera has a T_MLEVEL_CAMERA row, so it must be enabled; the
                // channel-2 camera has none and must not be.
                Assert.True(cameras.EnableCameras.Contains(1, recorder.CameraList[1].CameraId));
                Assert.False(cameras.EnableCameras.Contains(1, recorder.CameraList[2].CameraId));
            }
            finally
            {
                PermissionController.Instance.UnloadUserInfo();
            }
        }

        /// <summary>The HDD information setting and the threshold messages are saved and read back.</summary>
        [Fact]
        public void HddSettingsAndThresholdMessages()
        {
            // Retention is set to 30 and read back through the out parameter.
            ASDBRemoteObjectWrapper.UpdateHDDGetInfoSetting(new HDDGetInfoSettingModel { HDDGetInfo = 1, HDDRetentionPeriod = 30 });
            HDDGetInfoSettingModel getInfo;
            ASDBRemoteObjectWrapper.GetHDDGetInfoSetting(out getInfo);
            Assert.Equal(30, getInfo.HDDRetentionPeriod);

            // One message row with ID 5 is saved, then found again by that ID among all rows read
            // back.
            ASDBRemoteObjectWrapper.SetHDDThresholdMessageSetting(new List<HDDThresholdMessageSettingModel>
            {
                new HDDThresholdMessageSettingModel { ID = 5, ItemName = "Reallocated", ThresholdMessage1 = "check the disk", ThresholdMessage2 = "replace the disk" },
            });
            List<HDDThresholdMessageSettingModel> messages;
            ASDBRemoteObjectWrapper.GetHDDThresholdMessageSetting(out messages);
            Assert.Equal("replace the disk", messages.Single(m => m.ID == 5).ThresholdMessage2);
        }

        /// <summary>
        /// Image deletion in the service: a folder is emptied and its subfolders removed but the folder itself kept;
        /// one file is deleted alone; a folder that is not there is reported as a failure; a folder or a file outside
        /// the image folder is refused and the file stays.
        /// </summary>
        [Fact]
        public void DeleteImageFilesKeepsTopFolderAndFailsOnMissingFolder()
        {
            // This folder is the service's FtpStillPictureSavePath, which the fixture writes into
            // the copied constant.xml.
            string dir = AsdbServiceFixture.ImageFolder;
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "sub"));
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "a.jpg"), "x");
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "sub", "b.jpg"), "x");
            // A file in a folder of its own, outside the image folder.
            string outside = System.IO.Path.Combine(TestPaths.NewFolder("asdb-image"), "c.jpg");
            System.IO.File.WriteAllText(outside, "x");

            // The refusals are checked while the outside file still exists, so File.Exists below
            // shows that neither the folder call nor the file call deleted it.
            Assert.False(ASDBRemoteObjectWrapper.DeleteImageFiles(System.IO.Path.GetDirectoryName(outside), true, false));
            Assert.False(ASDBRemoteObjectWrapper.DeleteImageFiles(outside, false, true));
            Assert.True(System.IO.File.Exists(outside));
            // The folder form (true, false): a.jpg and sub with b.jpg go, but the image folder
            // itself stays.
            Assert.True(ASDBRemoteObjectWrapper.DeleteImageFiles(dir, true, false));
            Assert.True(System.IO.Directory.Exists(dir));
            Assert.Empty(System.IO.Directory.GetFileSystemEntries(dir));
            string single = System.IO.Path.Combine(dir, "c.jpg");
            System.IO.File.WriteAllText(single, "x");
            // The single-file form (false, true) on a file inside the image folder succeeds and
            // removes it.
            Assert.True(ASDBRemoteObjectWrapper.DeleteImageFiles(single, false, true));
            Assert.False(System.IO.File.Exists(single));
            // A path under the image folder that does not exist gives false.
            Assert.False(ASDBRemoteObjectWrapper.DeleteImageFiles(System.IO.Path.Combine(dir, "none"), true, false));
        }

        /// <summary>An empty capability set is refused and writes nothing; an empty recording set (no recorder) is accepted.</summary>
        [Fact]
        public void EmptyCapabilitySetIsRefusedEmptyRecordingSetAccepted()
        {
            string file = System.IO.Path.Combine(TestPaths.NewFolder("asdb-capability"), "capabilityinfo.xml");
            // An empty capability dictionary is refused.
            Assert.False(ASDBRemoteObjectWrapper.WriteCapabilityInfo(file, new Dictionary<string, Lorvolin.Bus.Asx.FW.Equipments.CapabilityInfoItem>()));
            // An empty recording dictionary is accepted.
            Assert.True(ASDBRemoteObjectWrapper.WriteRecCapabilityInfo(file, new Dictionary<string, Lorvolin.Bus.Asx.FW.Equipments.RecCapabilityInfoItem>()));
            // After both calls the file is still absent, so neither call wrote it.
            Assert.False(System.IO.File.Exists(file));
        }
    }
}
