using System;
using System.IO;
using Lorvolin.Bus.Asx.FW.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Operator client (asm300ope): the links of its jobs that use no WPF type.
    /// </summary>
    public class OperatorClientJobTests
    {
        /// <summary>
        /// Expiry timer: ExpirationTimer's tick asks LicenceKeyManage.CheckRegistKeyPeriod about the
        /// registration date; a registration past its period is expired, one within it has days left.
        /// </summary>
        [Fact]
        public void ExpiryTimerFindsAnExpiredRegistration()
        {
            int remainDays = 0;
            Assert.False(LicenceKeyManage.Instance.CheckRegistKeyPeriod(DateTime.Now.AddDays(-61), ref remainDays));
            Assert.True(LicenceKeyManage.Instance.CheckRegistKeyPeriod(DateTime.Now.AddDays(-10), ref remainDays));
            Assert.Equal(50, remainDays);
        }

        /// <summary>
        /// Plug-in load: AddOnManager.Load reads each dll of the Plugin folder in a sandbox domain and
        /// lists the class that implements the plug-in interface under "vendor_name" (the tab's key).
        /// </summary>
        [Fact]
        public void PluginOfThePluginFolderIsListedByVendorAndName()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(OperatorClientJobTests).Assembly.Location), "Plugin");
            Directory.CreateDirectory(folder);
            File.Copy(typeof(OperatorClientJobTests).Assembly.Location, Path.Combine(folder, "TestPlugin.dll"), true);
            try
            {
                AddOnManager.Instance.Load();
                int index = AddOnManager.Instance.Name.IndexOf("TestVendor_TestPlugin");
                Assert.True(index >= 0);
                Assert.Equal("Test plug-in", AddOnManager.Instance.DisplayName[index]);
                Assert.Equal(1, AddOnManager.Instance.SDKVersion[index]);
            }
            finally
            {
                AddOnManager.Instance.UnLoadAppDomain();
                Directory.Delete(folder, true);
            }
        }
    }

    /// <summary>The SDK's plug-in interface, as AddOnManager knows it (by its name).</summary>
    public interface IASM300Plugin
    {
    }

    /// <summary>A plug-in of SDK version 1.</summary>
    public class TestPlugin : IASM300Plugin
    {
        public string Name { get { return "TestPlugin"; } }
        public string VendorName { get { return "TestVendor"; } }
        public string DisplayName { get { return "Test plug-in"; } }
        public string Data { get { return "M0,0"; } }
        public string ProductCode { get { return "{00000000-0000-0000-0000-000000000001}"; } }
    }
}
