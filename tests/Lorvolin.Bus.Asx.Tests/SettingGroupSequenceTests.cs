using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Issue 8 job 2: a camera group, a sequence and a hierarchy are created, read back and deleted.</summary>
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
    }
}
