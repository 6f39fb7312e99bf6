using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Maintenance (auto delete): the auto-delete tab's choice is stored in the system setting row and read back by the next open of the tab.</summary>
    [Collection("ASDB database")]
    public class OperatorSettingsMaintenanceTests
    {
        [Fact]
        public void AutoDeleteChoiceIsStoredAndReadBack()
        {
            SettingTestDatabase.Create();
            SettingSystemSetting setting = new SettingSystemSetting();
            AutoDeleteSettingModel info;
            setting.GetAutoDeleteInfo(out info);
            Assert.True(info.LogAutoDelFlag);

            setting.UpdateAutoDeleteInfo(new AutoDeleteSettingModel { LogAutoDelFlag = false, LogSaveDays = 30 });
            setting.GetAutoDeleteInfo(out info);
            Assert.False(info.LogAutoDelFlag);
            Assert.Equal(30, info.LogSaveDays);
        }
    }
}
