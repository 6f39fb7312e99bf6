using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Issue 8 job 1: a recorder with cameras is registered, listed, updated and deleted; a camera in a group is in use.</summary>
    [Collection("ASDB database")]
    public class SettingEquipmentTests
    {
        [Fact]
        public void RecorderWithCamerasRegisterListUpdateDelete()
        {
            SettingTestDatabase.Create();
            EquipmentSetting setting = new EquipmentSetting();
            EquipmentModel recorder = new EquipmentModel { EquipmentName = "NX1", IPAddress = "127.0.0.1", HttpPortNo = 8080 };
            recorder.CameraList.Add(1, new CameraModel { ChannelId = 1, CameraName = "Gate" });
            recorder.CameraList.Add(2, new CameraModel { ChannelId = 2, CameraName = "Hall" });
            Assert.Equal(0, setting.AddEquipmentInfo(ref recorder));

            Collection<EquipmentModel> list;
            setting.GetEquipmentInfoAllList(out list);
            EquipmentModel read = Assert.Single(list);
            Assert.Equal(2, read.CameraList.Count);
            CameraModel gate = read.CameraList[1];

            // a camera shown by a group is in use; the other is not
            GroupSettingModel group = new GroupSettingModel { GroupName = "G", ScreenCount = 1 };
            group.SettingInfoCollection.Add(new GroupSettingInfoModel { AreaNo = 1, EquipmentId = read.EquipmentId, CameraId = gate.CameraId });
            new GroupSetting().AddGroupSetting(group);
            Assert.Equal(EquipmentUsageStatus.UsedByCameraGroup, setting.ConfirmCameraInfoUsage(gate));
            Assert.Equal(EquipmentUsageStatus.NotUse, setting.ConfirmCameraInfoUsage(read.CameraList[2]));

            read.EquipmentName = "NX1-east";
            read.CameraList.Remove(2);
            read.CameraList.Add(3, new CameraModel { ChannelId = 3, CameraName = "Yard" });
            Assert.Equal(0, setting.UpdateEquipmentInfo(ref read));
            setting.GetEquipmentInfoAllList(out list);
            read = Assert.Single(list);
            Assert.Equal("NX1-east", read.EquipmentName);
            Assert.Equal(new[] { 1, 3 }, read.CameraList.Keys);
            Assert.Equal(gate.CameraId, read.CameraList[1].CameraId);

            setting.DeleteEquipmentInfo(read);
            setting.GetEquipmentInfoAllList(out list);
            Assert.Empty(list);
        }
    }
}
