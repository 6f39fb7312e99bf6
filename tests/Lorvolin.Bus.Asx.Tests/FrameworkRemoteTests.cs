/*
 * Registers a small MarshalByRefObject through RemoteObjectManager and calls it over TCP remoting.
 * The test rewrites the remoteobjects.xml beside the test assembly to add an entry for the echo
 * object on a free port, reloads the manager, and registers the object. It then fetches a client
 * proxy, whose call must cross the channel and come back prefixed.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Remote object the test serves through RemoteObjectManager.</summary>
    public class FrameworkEchoRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// Prefixes the argument so the test can tell the reply came from the served object.
        /// </summary>
        public string Echo(string text)
        {
            return "echo:" + text;
        }
    }

    public class FrameworkRemoteTests
    {
        private const string Name = "FrameworkEchoRemoteObject";

        /// <summary>An object defined in aplxml/remoteobjects.xml is registered on its TCP port and called through the client proxy.</summary>
        [Fact]
        public void RegistersAndServesRemoteObjectOverTcp()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The test's own entry in the output copy of remoteobjects.xml, on a free port.
            string file = Path.Combine(ConstantManager.GetAssemblyPath(), "aplxml", "remoteobjects.xml");
            XDocument document = XDocument.Load(file);
            // Removing any earlier entry with this name keeps repeated runs from leaving duplicate
            // entries with stale ports.
            document.Root.Elements("remote_object").Where(e => (string)e.Attribute("name") == Name).Remove();
            document.Root.Add(new XElement("remote_object",
                new XAttribute("name", Name), new XAttribute("assembly", "Lorvolin.Bus.Asx.Tests.dll"),
                new XAttribute("class", typeof(FrameworkEchoRemoteObject).FullName), new XAttribute("port", port),
                new XAttribute("process_name", ""), new XAttribute("mutex_name", "")));
            document.Save(file);
            // Load rereads the changed file, and the registration below depends on it.
            RemoteObjectManager.Instance.Load();

            RemoteObjectManager.Instance.RegisterRemoteObject(Name);
            // The connection succeeds only once the object's port is listening.
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
            }
            Assert.True(RemoteObjectManager.Instance.CheckRemoteObjectClient(Name));
            var remote = (FrameworkEchoRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(Name);
            // The object must come back as a transparent proxy, so Echo runs across the channel
            // rather than on a local instance.
            Assert.True(System.Runtime.Remoting.RemotingServices.IsTransparentProxy(remote));
            Assert.Equal("echo:x", remote.Echo("x"));
        }
    }
}
