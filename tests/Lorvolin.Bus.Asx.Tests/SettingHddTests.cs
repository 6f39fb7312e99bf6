/*
 * Checks that HDD advanced settings are stored per model name and item ID. A delete call keeps
 * only the IDs listed for each model. Saving an item again overwrites that model's stored values.
 * Each test rebuilds the database, writes through HDDAdvancedSetting and reads the result back
 * grouped by model.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>HDD SMART settings and threshold messages are saved and read.</summary>
    [Collection("ASDB database")]
    public class SettingHddTests
    {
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
            // Only HD1 is listed, with ID 9, so HD1's item 5 and every row of the unlisted model
            // HD2 are expected to go.
            advanced.DeleteNotInXmlHDDAvdancedSetting(new Dictionary<string, List<int>> { { "HD1", new List<int> { 9 } } });
            Dictionary<string, List<HDDAdvancedSettingModel>> byModel;
            advanced.GetHDDAdvancedSetting(out byModel);
            // After the delete, exactly one model with exactly one item is left.
            Assert.Equal(9, Assert.Single(Assert.Single(byModel).Value).ID);
        }


        /// <summary>Saving an item again replaces its thresholds for that model only; the same item of another model stays.</summary>
        [Fact]
        public void SavingAgainReplacesOnlyThatModelsItem()
        {
            SettingTestDatabase.Create();
            HDDAdvancedSetting advanced = new HDDAdvancedSetting();
            advanced.SetHDDAdvancedSetting(new List<HDDAdvancedSettingModel>
            {
                new HDDAdvancedSettingModel { ModelName = "HD1", ID = 5, Threshold1 = 10, Warning1 = true },
                new HDDAdvancedSettingModel { ModelName = "HD2", ID = 5, Threshold1 = 20 },
            });
            // The second save for HD1 item 5 leaves Warning1 unset, so the false expected below
            // shows the stored row is replaced rather than merged with the earlier true.
            advanced.SetHDDAdvancedSetting(new List<HDDAdvancedSettingModel> { new HDDAdvancedSettingModel { ModelName = "HD1", ID = 5, Threshold1 = 30 } });
            Dictionary<string, List<HDDAdvancedSettingModel>> byModel;
            advanced.GetHDDAdvancedSetting(out byModel);
            HDDAdvancedSettingModel hd1 = Assert.Single(byModel["HD1"]);
            Assert.Equal(30, hd1.Threshold1);
            Assert.False(hd1.Warning1);
            // HD2 shares item ID 5 with HD1, yet its threshold of 20 survives the HD1 save.
            Assert.Equal(20, Assert.Single(byModel["HD2"]).Threshold1);
        }
    }
}
