using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>A camera group, a sequence and a hierarchy are created, read back and deleted.</summary>
    [Collection("ASDB database")]
    public class SettingGroupSequenceTests
    {
        [Fact]
        public void GroupInUserGroupRangeIsReportedInUse()
        {
            SettingTestDatabase.Create();
            SettingTestDatabase.Execute(
                "INSERT INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, GROUP_PART_SEQ) VALUES (5, 'guard', 'x', 3);" +
                "INSERT INTO T_MGROUP_PART (GROUP_PART_SEQ, CAMERA_GROUP_SEQ) VALUES (3, 7), (4, 8);");
            GroupSetting groups = new GroupSetting();
            Assert.Equal(1, groups.ConfirmUserUsage(new Collection<int> { 7 }));
            Assert.Equal(0, groups.ConfirmUserUsage(new Collection<int> { 8 }));
        }


        /// <summary>A group counts as in use by the system setting when it is a start group of any monitor, or else when a controller starts with it.</summary>
        [Theory]
        [InlineData("UPDATE T_MSYSTEM_SETTING SET START_GROUP_SEQ2 = 7", 1)]
        [InlineData("INSERT INTO T_MCONTROLLER_GROUP (CONTROLLER_ID, CAMERA_GROUP_SEQ) VALUES (1, 7)", 1)]
        [InlineData("INSERT INTO T_MCONTROLLER_GROUP (CONTROLLER_ID, CAMERA_GROUP_SEQ) VALUES (1, 8)", 0)]
        public void GroupInUseBySystemSettingOrController(string sql, int used)
        {
            SettingTestDatabase.Create();
            SettingTestDatabase.Execute(sql);
            Assert.Equal(used, new GroupSetting().ConfirmSystemSettingUsage(new Collection<int> { 7 }));
        }

        /// <summary>A sequence is made only of groups of its screen count.</summary>
        [Fact]
        public void SequenceOffersOnlyGroupsOfItsScreenCount()
        {
            SettingTestDatabase.Create();
            GroupSetting groups = new GroupSetting();
            Assert.Equal(0, groups.AddGroupSetting(new GroupSettingModel { GroupName = "four", ScreenCount = 4 }));
            Assert.Equal(0, groups.AddGroupSetting(new GroupSettingModel { GroupName = "nine", ScreenCount = 9 }));
            Collection<GroupSettingModel> offered;
            Assert.Equal(0, new SequenceSetting().GetSequenceSettingGroupList((SettingScreenCount)9, out offered));
            Assert.Equal("nine", Assert.Single(offered).GroupName);
        }
    }
}
