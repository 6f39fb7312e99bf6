using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Issue 8 job 3: a layout is saved and read back.</summary>
    [Collection("ASDB database")]
    public class SettingLayoutTests
    {
        [Fact]
        public void LayoutSaveAndRead()
        {
            SettingTestDatabase.Create();
            LayoutSetting layouts = new LayoutSetting();
            layouts.UpdateLayoutSetting(new List<LayoutSettingModel>
            {
                new LayoutSettingModel { LayoutSeq = 1, ScreenCount = 4 },
                new LayoutSettingModel { LayoutSeq = 2, ScreenCount = 9 },
            });
            layouts.UpdateLayoutSetting(new List<LayoutSettingModel> { new LayoutSettingModel { LayoutSeq = 2, ScreenCount = 16 } });
            List<LayoutSettingModel> read;
            layouts.GetLayoutSetting(out read);
            Assert.Equal(16, Assert.Single(read).ScreenCount);
        }
    }
}
