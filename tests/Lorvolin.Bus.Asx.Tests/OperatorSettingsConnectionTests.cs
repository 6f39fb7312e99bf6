using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// External connection, controller settings and plug-in registration: what the settings screen saves
    /// through the ASDB service's remote objects is what the next reader finds.
    /// </summary>
    [Collection("IPC")]
    public class OperatorSettingsConnectionTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>External connection: the saved port, SSL and user are read back (the tab's SetDataBaseExternalConnInfo).</summary>
        [Fact]
        public void ExternalConnectionSettingIsStoredAndReadBack()
        {
            var saved = new ExternalConnInfoSettingModel { ExternalConnectionFlg = 1, Ssl = 1, Port = 8443, UserId = "ext-user", Password = "ext-pass", Authentication = 1, UserAuthenticationFlg = 1 };
            ASDBRemoteObjectWrapper.SetExternalConnectionInfo(saved);

            var read = new ExternalConnInfoSettingModel();
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetExternalConnectionInfo(ref read));
            Assert.Equal("1 1 8443 ext-user", read.ExternalConnectionFlg + " " + read.Ssl + " " + read.Port + " " + read.UserId);
        }

        /// <summary>Controller settings: the ASM300 controller's connection mode, address and key are read back.</summary>
        [Fact]
        public void ControllerBasicSettingIsStoredAndReadBack()
        {
            Assert.Equal(0, ASDBRemoteObjectWrapper.SetControllerBasicSetting(new ControllerBasicSettingModel { ConnectionMode = 1, IPAddress = "127.0.0.1", ConnectionKey = "key-1" }));

            var read = new ControllerBasicSettingModel();
            Assert.Equal(0, ASDBRemoteObjectWrapper.GetControllerBasicSetting(ref read));
            Assert.Equal("1 127.0.0.1 key-1", read.ConnectionMode + " " + read.IPAddress + " " + read.ConnectionKey);
        }

        /// <summary>Plug-in registration: the install tab registers the plug-in under its vendor (messageRegistry); uninstall removes it.</summary>
        [Fact]
        public void InstalledPluginIsRegisteredAndUninstallRemovesIt()
        {
            Assert.True(RegistryRemoteObjectWrapper.SetPluginRegistry("TestVendor", "TestPlugin"));
            Dictionary<string, string> plugins;
            RegistryPlugin.GetPluginInfo(out plugins);
            // Registry names are case-insensitive (Mono's registry keeps them in lower case).
            Assert.Contains(plugins, p => string.Equals(p.Key + "/" + p.Value, "TestPlugin/TestVendor", StringComparison.OrdinalIgnoreCase));

            Assert.True(RegistryRemoteObjectWrapper.DelPluginRegistry("TestVendor", "TestPlugin"));
            RegistryPlugin.GetPluginInfo(out plugins);
            Assert.DoesNotContain(plugins, p => string.Equals(p.Key, "TestPlugin", StringComparison.OrdinalIgnoreCase));
        }
    }
}
