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
        public void GroupSequenceAndHierarchyCreateReadDelete()
        {
            SettingTestDatabase.Create();
            SettingTestDatabase.Execute("INSERT INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID, CAMERA_NAME) VALUES (11, 1, 'Gate');");

            GroupSetting groups = new GroupSetting();
            GroupSettingModel group = new GroupSettingModel { GroupName = "Entrance", ScreenCount = 4 };
            group.SettingInfoCollection.Add(new GroupSettingInfoModel { AreaNo = 1, EquipmentId = 1, CameraId = 11 });
            Assert.Equal(0, groups.AddGroupSetting(group));
            Collection<GroupSettingModel> readGroups;
            groups.GetGroupSetting(out readGroups);
            GroupSettingModel read = Assert.Single(readGroups);
            Assert.Equal("Entrance", read.GroupName);
            Assert.Equal("Gate", Assert.Single(read.SettingInfoCollection).CameraName);

            SequenceSetting sequences = new SequenceSetting();
            SequenceSettingModel sequence = new SequenceSettingModel { SequenceName = "Round" };
            sequence.ColSequenceSetting.Add(new SequenceSettingInfoModel { OrderSeq = 1, CameraGroupSeq = read.CameraGroupSeq });
            Assert.Equal(0, sequences.AddSequenceInfo(sequence));
            Collection<SequenceSettingModel> readSequences;
            sequences.GetSequenceList(out readSequences);
            Assert.Equal("Entrance", Assert.Single(Assert.Single(readSequences).ColSequenceSetting).GroupName);

            SequenceHierarchySetting hierarchy = new SequenceHierarchySetting();
            hierarchy.SetSequenceHierarchyInfo(
                new List<HierarchySettingModel> { new HierarchySettingModel { HierarchyID = 1, ParentID = 0, NodeName = "Site" } },
                new List<HierarchySequenceModel> { new HierarchySequenceModel { HierarchyID = 1, SequenceID = sequence.SequenceSeq } });
            List<HierarchySettingModel> nodes;
            List<HierarchySequenceModel> items;
            hierarchy.GetSequenceHierarchyInfo(0, out nodes, out items);
            Assert.Equal("Site", Assert.Single(nodes).NodeName);
            hierarchy.GetSequenceHierarchyInfo(1, out nodes, out items);
            Assert.Equal("Round", Assert.Single(items).SequenceName);

            // a group in a sequence is reported in use until the sequence is deleted
            Collection<int> seqs = new Collection<int> { read.CameraGroupSeq };
            Assert.Equal(1, groups.ConfirmSequenceUsage(seqs));
            sequences.DeleteSequenceInfo(readSequences);
            Assert.Equal(0, groups.ConfirmSequenceUsage(seqs));
            groups.DeleteGroupSetting(seqs);
            groups.GetGroupSetting(out readGroups);
            Assert.Empty(readGroups);
        }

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
