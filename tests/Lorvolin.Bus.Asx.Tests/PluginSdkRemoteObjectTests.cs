using System.Collections.ObjectModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Messaging;
using System.IO;
using ASM300PluginSDK;
using Lorvolin.Bus.Asx.FW.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    [Collection("IPC")]
    public class PluginSdkRemoteObjectTests
    {
        /// <summary>A plug-in's registry read goes over IPC to the ASDB plug-in object ("ipc://ASDBRemote/messagePlugin") and returns the host's answer.</summary>
        [Fact]
        public void RegistryReadReachesHostOverIpc()
        {
            if (ChannelServices.GetChannel("ipc client") == null)
            {
                ChannelServices.RegisterChannel(new MonoIpcClientChannel(), false);
            }
            IpcServerChannel channel = new IpcServerChannel("ASDBRemote");
            ChannelServices.RegisterChannel(channel, false);
            ASDBPluginRemoteObject host = new ASDBPluginRemoteObject();
            host.GetStringRegistryRemote = (keyName, valueName) => keyName + "/" + valueName;
            RemotingServices.Marshal(host, "messagePlugin");
            try
            {
                Assert.Equal("ASM300_Setting/LanguageSetting",
                    ASDBPluginRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting"));
            }
            finally
            {
                RemotingServices.Disconnect(host);
                ChannelServices.UnregisterChannel(channel);
            }
        }

        /// <summary>
        /// Mono names every IPC channel "unix" and refuses ensureSecurity=true, so the managers' own
        /// registration of "ipc client" fails there; this is Mono's IPC client under the name they look for.
        /// </summary>
        private sealed class MonoIpcClientChannel : IChannelSender
        {
            private readonly IpcClientChannel _inner = new IpcClientChannel();

            public string ChannelName { get { return "ipc client"; } }

            public int ChannelPriority { get { return _inner.ChannelPriority; } }

            public string Parse(string url, out string objectURI)
            {
                return _inner.Parse(url, out objectURI);
            }

            public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
            {
                return _inner.CreateMessageSink(url, remoteChannelData, out objectURI);
            }
        }


        /// <summary>The plug-in API's equipment list takes each equipment's cameras keyed by channel; an equipment whose
        /// camera lookup fails keeps none. With no ASDB service, the list gives -1 instead of an exception.</summary>
        [Fact]
        public void EquipmentListGetsCamerasByChannelAndNoServiceGivesMinusOne()
        {
            if (ChannelServices.GetChannel("ipc client") == null)
            {
                ChannelServices.RegisterChannel(new MonoIpcClientChannel(), false);
            }
            IpcServerChannel channel = new IpcServerChannel("ASDBRemote");
            ChannelServices.RegisterChannel(channel, false);
            ASDBPluginRemoteObject host = new ASDBPluginRemoteObject();
            host.GetEquipmentListRemote = (out Collection<PluginSDKEquipmentModel> equipmentData) =>
            {
                equipmentData = new Collection<PluginSDKEquipmentModel> { new PluginSDKEquipmentModel { EquipmentId = 1 }, new PluginSDKEquipmentModel { EquipmentId = 2 } };
                return 0;
            };
            host.GetCameraListRemote = (int equipmentId, out Collection<PluginSDKCameraModel> cameraData) =>
            {
                cameraData = new Collection<PluginSDKCameraModel> { new PluginSDKCameraModel { ChannelId = 3 } };
                return equipmentId == 1 ? 0 : -1;
            };
            RemotingServices.Marshal(host, "messagePlugin");
            Collection<PluginSDKEquipmentModel> equipments;
            try
            {
                Assert.Equal(0, new PluginSDKAPI().GetEquipmentList(out equipments));
                Assert.Equal(new[] { 3 }, equipments[0].CameraList.Keys);
                Assert.Empty(equipments[1].CameraList);
            }
            finally
            {
                RemotingServices.Disconnect(host);
                ChannelServices.UnregisterChannel(channel);
            }
            Assert.Equal(-1, new PluginSDKAPI().GetEquipmentList(out equipments));
        }

        /// <summary>The example plug-in placed under Plugin/&lt;maker&gt;/ beside the program is listed by the operator client's AddOnManager; running it stays locked without the licence's Plugin option.</summary>
        [Fact]
        public void ExamplePluginIsListedFromThePluginFolder()
        {
            string maker = Path.Combine(TestPaths.OutputFolder, "Plugin", "Example");
            Directory.CreateDirectory(maker);
            File.Copy(Path.Combine(TestPaths.OutputFolder, "../../../../ASM300PluginSDK/example/bin/Debug/ExamplePlugin.dll"), Path.Combine(maker, "ExamplePlugin.dll"), true);
            AddOnManager.Instance.Load();
            int index = AddOnManager.Instance.Name.IndexOf("Example_ExamplePlugin");
            Assert.Equal("Example plug-in", AddOnManager.Instance.DisplayName[index]);
            Assert.Equal(1, AddOnManager.Instance.SDKVersion[index]);
            Assert.False(AddOnManager.IsAvailablePluginFunction());
        }
    }
}
