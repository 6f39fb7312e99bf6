using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The external-control HTTP listener (025) as 007's OperationContent starts it.</summary>
    public class FrameworkHttpCommandTests
    {
        [Fact]
        public void CommandArrivesAsEventAndUnknownCommandIsRefused()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpCommandListener();
            listener.ListeningUri = @"http://+";
            HttpCommandEventArgs received = null;
            var arrived = new ManualResetEvent(false);
            listener.HttpCommandArrval += (sender, e) => { received = e; arrived.Set(); };
            Assert.True(listener.CheckUsableListenePort(port));
            listener.ListeningPort = port;
            listener.Start();
            try
            {
                string url = "http://127.0.0.1:" + port + "/";
                string reply = null;
                for (int i = 0; i < 50 && reply == null; i++)
                {
                    try { reply = new WebClient().DownloadString(url + "?command=CHANGE_AREA&pos=1:5,2:7"); }
                    catch (WebException) { Thread.Sleep(100); }
                }
                Assert.Equal("OK", reply);
                Assert.True(arrived.WaitOne(5000));
                Assert.Equal(HttpCommandType.CHANGE_AREA, received.CommandType);
                Assert.Equal(2, received.PosInfo.Count);
                Assert.Equal(7, received.PosInfo[1].camereNo);

                var refused = Assert.Throws<WebException>(() => new WebClient().DownloadString(url + "?command=NoSuchCommand"));
                Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)refused.Response).StatusCode);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
