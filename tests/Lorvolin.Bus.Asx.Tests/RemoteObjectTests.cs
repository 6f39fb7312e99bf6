/*
 * Tests the remoting client wrappers against servers that run in separate AppDomains inside the
 * test process. RemoteServerHost is created in each domain through CreateInstanceAndUnwrap, so the
 * test holds a proxy to it. Start registers an IPC server channel under a port name and publishes
 * objects whose handlers write the call into LastCall, which the test reads back across the domain
 * boundary. Stop has to run before its domain is unloaded, so that the published objects are
 * disconnected and the channels unregistered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Shares the IPC collection with the SyteTix service test, which also registers an ASDBRemote
    /// server channel in this process. xUnit runs one collection's tests one after another, so the
    /// port names never clash.
    /// </summary>
    [Collection("IPC")]
    public class RemoteObjectTests
    {
        /// <summary>
        /// Each wrapper's call goes over IPC to the object its server registers (in another AppDomain,
        /// as the services would) and brings back that server's answer.
        /// </summary>
        [Fact]
        public void WrapperCallsReachServerObjectsOverIpc()
        {
            // One AppDomain a server process: each serves its objects under its own IPC port.
            List<AppDomain> domains = new List<AppDomain>();
            List<RemoteServerHost> hosts = new List<RemoteServerHost>();
            // These are the port names the wrappers connect to. hosts keeps this order: hosts[0]
            // serves the ASDB, face and registry objects, hosts[1] the services manager, and
            // hosts[2] the licence object.
            foreach (string port in new[] { "ASDBRemote", "ASMServiceManager", "licenceReg" })
            {
                // Setting ApplicationBase to the test output folder lets the new domain load the
                // assemblies that hold RemoteServerHost and the remote object types.
                AppDomain domain = AppDomain.CreateDomain(port, null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
                // RemoteServerHost derives from MarshalByRefObject, so this returns a proxy. Start
                // and LastCall then run in the other domain.
                RemoteServerHost server = (RemoteServerHost)domain.CreateInstanceAndUnwrap(
                    typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
                server.Start(port);
                domains.Add(domain);
                hosts.Add(server);
            }
            try
            {
                RemoteServerHost host = hosts[0];
                // The test passes no address: the wrapper finds the ASDB server by itself, and the
                // true result comes from the handler registered in Start.
                Assert.True(ASDBRemoteObjectWrapper.AddEnterpriseModeSiteList("http://127.0.0.1/", "IE8", "IE11"));
                Assert.Equal("AddEnterpriseModeSiteList http://127.0.0.1/ IE8 IE11", host.LastCall);

                Collection<LogInfoModel> logData = null;
                // logData starts null and is filled through the ref parameter by the server
                // handler, which brings back a one-item collection. The two dates do not appear in
                // LastCall.
                Assert.Equal(0, FaceRemoteObjectWrapper.GetFaceAlarmLog(false, DateTime.Today, DateTime.Today, 3, 4, ref logData));
                Assert.Equal(1, logData.Count);
                Assert.Equal("GetFaceAlarmLog 3 4", host.LastCall);

                // There is no LastCall check here because the registry handler only joins key and
                // value names with a slash, so the returned string shows that the call went
                // through.
                Assert.Equal("ASM300_Setting/LanguageSetting",
                    RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting"));

                Assert.Equal(0, SMRemoteObjectWrapper.SaveDBData("/tmp/save"));
                Assert.Equal("SaveDBData /tmp/save", hosts[1].LastCall);

                // The licence server refuses every request.
                LicenceRemoteObject licence = (LicenceRemoteObject)Activator.GetObject(typeof(LicenceRemoteObject), "ipc://licenceReg/message");
                string value = "";
                // The licence handler always returns false, so false here is the server's answer
                // and not a failure to connect. LastCall confirms that the request arrived.
                Assert.False(LicenceRemoteObjectWrapper.ReadKey(licence, "pass", "ProductCode", null, ref value, true));
                Assert.Equal("licenceRead ProductCode", hosts[2].LastCall);
            }
            finally
            {
                // Each host is stopped before its domain is unloaded, so its channel and objects
                // are released first. hosts and domains share indices because they were filled
                // together in the loop.
                for (int i = 0; i < hosts.Count; i++)
                {
                    hosts[i].Stop();
                    AppDomain.Unload(domains[i]);
                }
            }
        }

        /// <summary>With no server on the port, the wrapper tries ten times, 100 ms apart, then throws the remoting error.</summary>
        [Fact]
        public void WrapperGivesUpWhenNoServer()
        {
            Stopwatch watch = Stopwatch.StartNew();
            // No server runs in this test. The lower bound on elapsed time checks that the wrapper
            // waited through its retries before it threw.
            Assert.Throws<RemotingException>(() => ASDBRemoteObjectWrapper.AddEnterpriseModeSiteList("http://127.0.0.1/", "IE8", "IE11"));
            Assert.True(watch.ElapsedMilliseconds >= 900, "elapsed " + watch.ElapsedMilliseconds);
        }


        /// <summary>A server that comes up while the wrapper is still retrying is reached, and its answer returned.</summary>
        [Fact]
        public void WrapperReachesServerThatStartsDuringRetries()
        {
            AppDomain domain = null;
            RemoteServerHost server = null;
            // The server starts on a separate thread 300 ms after the call begins, so the wrapper
            // is already retrying when the port appears.
            Thread starter = new Thread(() =>
            {
                Thread.Sleep(300);
                domain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
                server = (RemoteServerHost)domain.CreateInstanceAndUnwrap(typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
                server.Start("ASDBRemote");
            });
            starter.Start();
            try
            {
                Assert.True(ASDBRemoteObjectWrapper.AddEnterpriseModeSiteList("http://127.0.0.1/late", "IE8", "IE11"));
                Assert.Equal("AddEnterpriseModeSiteList http://127.0.0.1/late IE8 IE11", server.LastCall);
            }
            finally
            {
                // Join comes first so that domain and server have been assigned by the starter
                // thread before they are stopped and unloaded.
                starter.Join();
                server.Stop();
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>
    /// The server side, as the ASDB service, the services manager and the licence host register
    /// their objects; runs in its own AppDomain.
    /// </summary>
    public sealed class RemoteServerHost : MarshalByRefObject
    {
        /// <summary>
        /// These lists record what Start registered and published, so that Stop can undo it.
        /// </summary>
        private readonly List<IChannel> _channels = new List<IChannel>();
        private readonly List<MarshalByRefObject> _objects = new List<MarshalByRefObject>();

        /// <summary>
        /// LastCall is set by the handlers in the server's domain. Reading it through the proxy
        /// gives the text of the latest call this host received.
        /// </summary>
        public string LastCall { get; private set; }

        public void Start(string port)
        {
            // Mono names every IPC channel "unix"; the server channel gets a name of its own beside the client's.
            IpcServerChannel channel = new IpcServerChannel(new Hashtable { { "name", port }, { "portName", port } }, null);
            // Passing false registers the channel without security.
            ChannelServices.RegisterChannel(channel, false);
            _channels.Add(channel);
            // The services manager and licence ports each serve a single object under "message"
            // and return early. Any other port name gets the ASDB, face and registry objects.
            if (port == "ASMServiceManager")
            {
                SMRemoteObject sm = new SMRemoteObject();
                sm.SaveDBDataRemote += path =>
                {
                    LastCall = "SaveDBData " + path;
                    return 0;
                };
                Marshal(sm, "message");
                return;
            }
            if (port == "licenceReg")
            {
                LicenceRemoteObject licence = new LicenceRemoteObject();
                licence.licenceRead += (string pass, string name, string key, ref string value, bool selectKey) =>
                {
                    LastCall = "licenceRead " + name;
                    return false;
                };
                Marshal(licence, "message");
                return;
            }

            ASDBRemoteObject asdb = new ASDBRemoteObject();
            asdb.AddEnterpriseModeSiteListRemote += (url, compatMode, openIn) =>
            {
                LastCall = "AddEnterpriseModeSiteList " + url + " " + compatMode + " " + openIn;
                return true;
            };
            Marshal(asdb, "message");

            // The face and registry objects share the ASDB port but take their own URIs,
            // messageFace and messageRegistry, beside the ASDB object's "message".
            FaceRemoteObject face = new FaceRemoteObject();
            face.GetFaceAlarmLog2Remote += (bool logAll, DateTime startDate, DateTime endDate, int equipmentID, int cameraID, ref Collection<LogInfoModel> logData) =>
            {
                LastCall = "GetFaceAlarmLog " + equipmentID + " " + cameraID;
                // Assigning logData replaces the caller's collection, and the ref parameter
                // carries it back over remoting.
                logData = new Collection<LogInfoModel> { new LogInfoModel() };
                return 0;
            };
            Marshal(face, "messageFace");

            RegistryRemoteObject registry = new RegistryRemoteObject();
            registry.GetStringRegistryRemote += (keyName, valueName) => keyName + "/" + valueName;
            Marshal(registry, "messageRegistry");
        }

        /// <summary>
        /// Every published object is disconnected before the channels are unregistered.
        /// </summary>
        public void Stop()
        {
            foreach (MarshalByRefObject obj in _objects)
            {
                RemotingServices.Disconnect(obj);
            }
            foreach (IChannel channel in _channels)
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }

        /// <summary>
        /// Publishes obj under uri on this domain's registered channel and records it so that Stop
        /// can disconnect it.
        /// </summary>
        private void Marshal(MarshalByRefObject obj, string uri)
        {
            RemotingServices.Marshal(obj, uri);
            _objects.Add(obj);
        }
    }
}
