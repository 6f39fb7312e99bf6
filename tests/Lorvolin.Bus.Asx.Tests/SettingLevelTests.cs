/*
 * Checks two things. PermissionController loads a user through LogOnUserInfoProvider and then
 * answers camera and command-category queries. LevelSetting saves categories per operate level.
 * PermissionController.Instance is one shared object, so each LoadUserInfo call replaces what an
 * earlier load left there.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>A user's level limits the commands and the cameras the user may reach.</summary>
    [Collection("ASDB database")]
    public class SettingLevelTests
    {
        [Fact]
        public void AdministratorReachesEveryCameraAndUnknownUserNothing()
        {
            SettingTestDatabase.Create();
            SettingTestDatabase.Execute(
                "INSERT INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG) VALUES (1, 'admin', 'x', 1, 1);" +
                "INSERT INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID) VALUES (11, 1), (21, 2);");

            // The provider is disposed after the load, yet the information read from it stays
            // available on the controller.
            using (LogOnUserInfoProvider provider = new LogOnUserInfoProvider())
            {
                provider.UserId = "admin";
                PermissionController.Instance.LoadUserInfo(provider);
            }
            Assert.True(PermissionController.Instance.LogOnUserInfo.CameraPartition.IsAllCameraUsage);
            Assert.True(PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, 21));
            // No T_MLEVEL_SETTING rows exist, so the administrator passes the category check
            // without any level configuration.
            Assert.True(PermissionController.Instance.QueryCommandCategory("control"));

            using (LogOnUserInfoProvider provider = new LogOnUserInfoProvider())
            {
                provider.UserId = "nobody";
                // Loading an unknown user id clears the administrator loaded before it instead of
                // keeping it.
                PermissionController.Instance.LoadUserInfo(provider);
            }
            Assert.Null(PermissionController.Instance.LogOnUserInfo);
            // With no user loaded, a category that a level could grant is still refused.
            Assert.False(PermissionController.Instance.QueryCommandCategory("play"));
        }


        /// <summary>Saving levels replaces the categories of the levels given and leaves the other levels as they were.</summary>
        [Fact]
        public void LevelSaveReplacesOnlyTheLevelsGiven()
        {
            SettingTestDatabase.Create();
            // Level 1 starts with two categories and level 2 with one, so the test can tell a
            // replaced level from an untouched one.
            SettingTestDatabase.Execute("INSERT INTO T_MLEVEL_SETTING (OPERATE_LEVEL, CATEGORY) VALUES (1, 'play'), (1, 'control'), (2, 'play');");
            var update = new Dictionary<int, LevelSettingModel> { { 2, new LevelSettingModel() } };
            update[2].CategoryCollection.Add("live");
            // Only level 2 is in the dictionary, and its single category "play" should be swapped
            // for "live".
            new LevelSetting().UpdateLevelSetting(update);

            Dictionary<int, LevelSettingModel> levels;
            new LevelSetting().GetLevelSetting(out levels);
            // The assertion expects "control" before "play", the reverse of the insert order, so
            // the read order does not follow insertion.
            Assert.Equal(new[] { "control", "play" }, levels[1].CategoryCollection);
            Assert.Equal(new[] { "live" }, levels[2].CategoryCollection);
        }
    }
}
