/*
 * Writes a DeviceModelData.xml that lists recorder NX400 at versions 2.10 and 3.10, reloads
 * RecorderSettingManager from it, and checks that the last listed version and the camera support
 * check match the file. Afterwards it deletes the file and reloads, so the manager holds no test
 * data.
 */
using System.Globalization;
using System.IO;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The advanced camera settings ask which cameras a recorder supports at its newest listed firmware.</summary>
    public class OperatorSettingsDeviceTests
    {
        [Fact]
        public void CameraSupportIsCheckedAtTheRecordersLastListedVersion()
        {
            string file = Path.Combine(ConstantManager.GetAssemblyPath(), "aplxml", "DeviceModelData.xml");
            File.WriteAllText(file, "<DeviceModelData><Recorder Model=\"NX400\" Version=\"2.10\"><Camera Model=\"S1131\"/></Recorder>" +
                "<Recorder Model=\"NX400\" Version=\"3.10\"><Camera Model=\"S1131\"/><Camera Model=\"S2131\"/></Recorder></DeviceModelData>");
            try
            {
                // Initialize runs after the file is written, so the manager reads this test's
                // list.
                RecorderSettingManager.Initialize();
                // As DeviceSettingAssistant.GetCompressType does: the last version, written "0.00", then the support check.
                string serverVer = RecorderSettingManager.Instance.GetRecorderLastVersion("NX400").ToString("0.00", CultureInfo.CreateSpecificCulture("en-US"));
                // The last version formatted as "0.00" in en-US gives "3.10"; a culture with a
                // comma decimal separator would give "3,10".
                Assert.Equal("3.10", serverVer);
                Assert.True(RecorderSettingManager.Instance.IsSupportModel("NX400", serverVer, "S2131"));
                // S2131 is listed only under 3.10, so asking at 2.10 fails.
                Assert.False(RecorderSettingManager.Instance.IsSupportModel("NX400", "2.10", "S2131"));
                Assert.Equal(0, RecorderSettingManager.Instance.GetRecorderLastVersion("NX999"));
            }
            finally
            {
                File.Delete(file);
                RecorderSettingManager.Initialize();
            }
        }
    }
}
