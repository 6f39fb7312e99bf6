using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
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

        /// <summary>
        /// Audio files of an AI camera: the tab's save (AudioFileCgiSender.UpdateAudioFileInfo, with the connection
        /// built from the camera and the system setting) sends set_audiofile to the camera and reports 0.
        /// </summary>
        [Fact]
        public void AudioFileInfoUpdateIsSentToTheCamera()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var requests = new List<string>();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        lock (requests) { requests.Add(context.Request.RawUrl); }
                        byte[] data = Encoding.ASCII.GetBytes("OK");
                        context.Response.OutputStream.Write(data, 0, data.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            try
            {
                var camera = new CameraModel { IPAddress = "127.0.0.1", HttpPortNo = port, CameraLogId = "admin", CameraLogPass = "pw", Authentication = HttpConnection.AuthenticationType.Basic };
                var sender = new AudioFileCgiSender(camera, new EquipmentModel { UseHttpFlag = false });

                Assert.Equal(0, sender.UpdateAudioFileInfo(new Dictionary<string, string> { { "audiofile_name1", "chime" } }));
                lock (requests)
                {
                    Assert.Contains("/cgi-bin/set_audiofile?ver=1.0&audiofile_name1=chime", requests);
                }
            }
            finally
            {
                listener.Close();
            }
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
