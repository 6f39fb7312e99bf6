/*
 * Drives HttpCommandListener end to end over loopback. Each test borrows a free port, starts the
 * listener on it, sends GET requests carrying a command query, and checks both the HTTP reply and
 * the HttpCommandArrval event. Requests are retried until the listener accepts connections, and
 * Stop runs in a finally block so the port is released even when an assertion fails. The cases
 * cover an accepted command, an unknown command and malformed items answered with 400, a throwing
 * handler answered with 500, and the port check before and after binding.
 */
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
            // Binding a TcpListener to port 0 lets the OS pick a free port, and stopping it at
            // once frees that port for the command listener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpCommandListener();
            // ListeningUri holds only the scheme and host; the port is set separately through
            // ListeningPort.
            listener.ListeningUri = @"http://+";
            HttpCommandEventArgs received = null;
            var arrived = new ManualResetEvent(false);
            // The event may be raised off the test thread, so the handler hands its arguments over
            // through a captured variable and signals arrived for the test to wait on.
            listener.HttpCommandArrval += (sender, e) => { received = e; arrived.Set(); };
            // The freed port must be reported usable before the listener takes it; the second test
            // checks the opposite once it is bound.
            Assert.True(listener.CheckUsableListenePort(port));
            listener.ListeningPort = port;
            listener.Start();
            try
            {
                string url = "http://127.0.0.1:" + port + "/";
                string reply = null;
                // The listener may not accept connections straight after Start, so the request is
                // retried up to 50 times, 100 ms apart (about five seconds), until a reply
                // arrives.
                for (int i = 0; i < 50 && reply == null; i++)
                {
                    try { reply = new WebClient().DownloadString(url + "?command=CHANGE_AREA&pos=1:5,2:7"); }
                    catch (WebException) { Thread.Sleep(100); }
                }
                // OK is the body the listener sends back for an accepted command.
                Assert.Equal("OK", reply);
                // Waits at most five seconds for the event; pos=1:5,2:7 must yield two position
                // entries, the second with camera 7.
                Assert.True(arrived.WaitOne(5000));
                Assert.Equal(HttpCommandType.CHANGE_AREA, received.CommandType);
                Assert.Equal(2, received.PosInfo.Count);
                Assert.Equal(7, received.PosInfo[1].camereNo);

                // WebClient throws WebException for a non-success status, and its Response carries
                // the 400 the listener sends for a command name it does not know.
                var refused = Assert.Throws<WebException>(() => new WebClient().DownloadString(url + "?command=NoSuchCommand"));
                Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)refused.Response).StatusCode);
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>Alarm frames are read as position:colour:on; a malformed item is refused with 400 and raises no event; a port in use is not usable.</summary>
        [Fact]
        public void FramesAreReadAndMalformedItemIsRefused()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpCommandListener { ListeningUri = @"http://+", ListeningPort = port };
            int events = 0;
            HttpCommandEventArgs received = null;
            // events counts every raised event, so the later malformed requests can be shown to
            // raise none.
            listener.HttpCommandArrval += (sender, e) => { received = e; events++; };
            listener.Start();
            try
            {
                string url = "http://127.0.0.1:" + port + "/";
                string reply = null;
                for (int i = 0; i < 50 && reply == null; i++)
                {
                    // frame=2:255:1,4:0:0 lists position:colour:on items, where a 1 in the last
                    // field sets effect true and a 0 sets it false.
                    try { reply = new WebClient().DownloadString(url + "?command=CHANGE_AREA&group=3&frame=2:255:1,4:0:0"); }
                    catch (WebException) { Thread.Sleep(100); }
                }
                Assert.Equal("OK", reply);
                Assert.Equal(3, received.GroupNo);
                Assert.Equal(2, received.AlarmFrame.Count);
                Assert.Equal(255u, received.AlarmFrame[0].color);
                Assert.True(received.AlarmFrame[0].effect);
                Assert.False(received.AlarmFrame[1].effect);

                // pos=1:x has a non-numeric camera and frame=1:2 lacks its third field; both must
                // be answered with 400.
                var refused = Assert.Throws<WebException>(() => new WebClient().DownloadString(url + "?command=CHANGE_AREA&pos=1:x"));
                Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)refused.Response).StatusCode);
                refused = Assert.Throws<WebException>(() => new WebClient().DownloadString(url + "?command=CHANGE_AREA&frame=1:2"));
                Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)refused.Response).StatusCode);
                // Only the first, well-formed command raised the event.
                Assert.Equal(1, events);

                // While the listener holds the port, the check must report it unusable.
                Assert.False(listener.CheckUsableListenePort(port));
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>A handler that fails on one command gets that command a 500 reply, and the next command is still served.</summary>
        [Fact]
        public void FailingHandlerGetsErrorReplyAndNextCommandIsServed()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpCommandListener { ListeningUri = @"http://+", ListeningPort = port };
            int events = 0;
            // The handler throws on its first call only, so the first request exercises the
            // failure path and the second the recovery.
            listener.HttpCommandArrval += (sender, e) => { if (events++ == 0) throw new System.InvalidOperationException("no such area"); };
            listener.Start();
            try
            {
                string url = "http://127.0.0.1:" + port + "/?command=CHANGE_AREA&pos=1:5";
                HttpStatusCode first = 0;
                // first stays 0 until a status arrives. A protocol error such as the 500 ends the
                // loop, while a refused connection sleeps and tries again.
                for (int i = 0; i < 50 && first == 0; i++)
                {
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    request.Timeout = 5000;
                    try { request.GetResponse().Close(); }
                    catch (WebException ex) when (ex.Status == WebExceptionStatus.ProtocolError) { first = ((HttpWebResponse)ex.Response).StatusCode; }
                    catch (WebException ex) when (ex.Status == WebExceptionStatus.ConnectFailure) { Thread.Sleep(100); }
                }
                // The handler's exception must become a 500 reply rather than stopping the
                // listener.
                Assert.Equal(HttpStatusCode.InternalServerError, first);

                var next = (HttpWebRequest)WebRequest.Create(url);
                next.Timeout = 5000;
                using (var response = (HttpWebResponse)next.GetResponse())
                {
                    Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                }
                // Both requests reached the handler, so the listener went on serving after the
                // failure.
                Assert.Equal(2, events);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
