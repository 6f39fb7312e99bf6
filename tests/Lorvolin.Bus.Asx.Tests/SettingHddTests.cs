using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Issue 8 job 6: HDD SMART settings and threshold messages are saved and read.</summary>
    [Collection("ASDB database")]
    public class SettingHddTests
    {
        [Fact]
        public void HddSettingsAndThresholdMessagesSaveAndRead()
        {
            SettingTestDatabase.Create();
            new HDDGetInfoSetting().UpdateHDDGetInfoSetting(new HDDGetInfoSettingModel { HDDGetInfo = 1, HDDRetentionPeriod = 30 });
            HDDGetInfoSettingModel info;
            new HDDGetInfoSetting().GetHDDGetInfoSetting(out info);
            Assert.Equal(1, info.HDDGetInfo);
            Assert.Equal(30, info.HDDRetentionPeriod);

            HDDThresholdMessageSetting messages = new HDDThresholdMessageSetting();
            messages.SetHDDThresholdMessageSetting(new List<HDDThresholdMessageSettingModel>
            {
                new HDDThresholdMessageSettingModel { ID = 5, ItemName = "Reallocated", ThresholdMessage1 = "check", ThresholdMessage2 = "replace" },
            });
            List<HDDThresholdMessageSettingModel> read;
            messages.GetHDDThresholdMessageSetting(out read);
            Assert.Equal("replace", Assert.Single(read).ThresholdMessage2);

            HDDAdvancedSetting advanced = new HDDAdvancedSetting();
            advanced.SetHDDAdvancedSetting(new List<HDDAdvancedSettingModel>
            {
                new HDDAdvancedSettingModel { ModelName = "HD1", ID = 5, Threshold1 = 10, Warning1 = true },
                new HDDAdvancedSettingModel { ModelName = "HD1", ID = 9, Threshold1 = 20 },
                new HDDAdvancedSettingModel { ModelName = "HD2", ID = 5, Threshold1 = 30 },
            });
            Dictionary<string, List<HDDAdvancedSettingModel>> byModel;
            advanced.GetHDDAdvancedSetting(out byModel);
            Assert.Equal(2, byModel["HD1"].Count);
            Assert.True(byModel["HD1"][0].Warning1);
        }

        [Fact]
        public void AdvancedSettingsNotInTheListAreDeleted()
        {
            SettingTestDatabase.Create();
            HDDAdvancedSetting advanced = new HDDAdvancedSetting();
            advanced.SetHDDAdvancedSetting(new List<HDDAdvancedSettingModel>
            {
                new HDDAdvancedSettingModel { ModelName = "HD1", ID = 5 },
                new HDDAdvancedSettingModel { ModelName = "HD1", ID = 9 },
                new HDDAdvancedSettingModel { ModelName = "HD2", ID = 5 },
            });
            advanced.DeleteNotInXmlHDDAvdancedSetting(new Dictionary<string, List<int>> { { "HD1", new List<int> { 9 } } });
            Dictionary<string, List<HDDAdvancedSettingModel>> byModel;
            advanced.GetHDDAdvancedSetting(out byModel);
            Assert.Equal(9, Assert.Single(Assert.Single(byModel).Value).ID);
        }
    }
}
