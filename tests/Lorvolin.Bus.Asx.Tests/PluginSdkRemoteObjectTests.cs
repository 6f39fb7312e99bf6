using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Messaging;
using ASM300PluginSDK;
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
    }
}
