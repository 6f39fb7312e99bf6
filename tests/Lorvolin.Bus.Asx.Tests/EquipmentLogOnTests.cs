using System;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Recorder log on against the stand-in recorder on 127.0.0.1.</summary>
    public class EquipmentLogOnTests
    {
        private static SecureString Secure(string text)
        {
            var s = new SecureString();
            foreach (char c in text) s.AppendChar(c);
            return s;
        }

        [Fact]
        public void RecorderLogOnGivesUidAndReleasesIt()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw-1234";
                device.Start();
                string uid = null;

                LogOnResult ok = RecorderLogOnCgiSender.Instance.AcquireRecorderUId("127.0.0.1", device.Port, "operator", Secure("pw-1234"), false, "", 0, false, ref uid);
                Assert.Equal(LogOnResult.OK, ok);
                // HasSession looks in the device's session table, so the returned UID must be one
                // the device created.
                Assert.True(device.State.HasSession(uid));

                // Release needs only the UID, no credentials; afterwards the device no longer
                // knows that session.
                RecorderLogOnCgiSender.Instance.ReleaseRecorderUId("127.0.0.1", device.Port, false, "", 0, false, uid);
                Assert.False(device.State.HasSession(uid));

                string none = null;
                LogOnResult bad = RecorderLogOnCgiSender.Instance.AcquireRecorderUId("127.0.0.1", device.Port, "operator", Secure("wrong"), false, "", 0, false, ref none);
                Assert.Equal(LogOnResult.USER, bad);
                // A failed log-on overwrites the ref uid with an empty string, even though it
                // started null.
                Assert.Equal(string.Empty, none);
            }
        }

        [Fact]
        public void RecorderFullOfUsersGivesExcess()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw";
                // MaxSessions 0 makes every log-on exceed the limit, so a correct password still
                // gives EXCESS.
                device.State.MaxSessions = 0;
                device.Start();
                string uid = null;
                Assert.Equal(LogOnResult.EXCESS, RecorderLogOnCgiSender.Instance.AcquireRecorderUId("127.0.0.1", device.Port, "operator", Secure("pw"), false, "", 0, false, ref uid));
            }
        }

        [Fact]
        public void CgiNameOutsideTheTableIsRefusedBeforeAnyRequest()
        {
            using (var device = new DeviceServer())
            {
                device.Start();
                // This overload takes no user or password; the call below is expected to fail
                // before the connection is used.
                var connection = new HttpConnection("127.0.0.1", device.Port, "", 0, false, false, true);
                Assert.Throws<ArgumentException>(() => CgiSender.Instance.CallCgi(connection, "briveBex_NoSuch_Cgi", CgiSender.GetRandomValue));
                // An empty Requests list shows the name was checked before any HTTP request went
                // out.
                Assert.Empty(device.Requests);
            }
        }

        /// <summary>The log-on reply is read by its first matching rule: a key (no result), then a UID (-1 counts as none, so the error code is read); a status other than 200 is a network error.</summary>
        [Theory]
        [InlineData("strKey = \"K1\"", 200, LogOnResult.LogAPL_PROCESS_UNKONWN_ERROR)]
        [InlineData("UID=-1&AS60_ERR=\"10\";", 200, LogOnResult.REBOOTING)]
        [InlineData("UID=5&", 503, LogOnResult.NetworkErr)]
        public void LogOnReplyIsReadByItsFirstMatchingRule(string reply, int status, LogOnResult result)
        {
            // Binds port 0 so the OS picks a free port, reads it, then releases it for the
            // HttpListener to use.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread answers every request with the fixed status and body until the
            // listener is closed; GetContext then throws, and the empty catch ends the loop.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        // The status is set before the body is written, because writing sends the
                        // headers and the status can no longer change after that.
                        context.Response.StatusCode = status;
                        byte[] data = Encoding.ASCII.GetBytes(reply);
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
                string uid = null;
                // In every row the uid ends empty, including the 503 row whose body holds UID=5: a
                // non-200 status gives NetworkErr whatever the body says.
                Assert.Equal(result, RecorderLogOnCgiSender.Instance.AcquireRecorderUId("127.0.0.1", port, "operator", Secure("pw"), false, "", 0, false, ref uid));
                Assert.Equal(string.Empty, uid);
            }
            finally
            {
                // Closing the listener also ends the reply thread through the exception it causes
                // in GetContext.
                listener.Close();
            }
        }

        /// <summary>A recorder that cannot be reached gives Unknown and no UID.</summary>
        [Fact]
        public void UnreachableRecorderGivesUnknown()
        {
            // Same free-port probe, but nothing listens on the port afterwards, so the connection
            // attempt fails.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string uid = null;
            // A failed connection maps to Unknown, unlike the 503 reply, which gives NetworkErr.
            Assert.Equal(LogOnResult.Unknown, RecorderLogOnCgiSender.Instance.AcquireRecorderUId("127.0.0.1", port, "operator", Secure("pw"), false, "", 0, false, ref uid));
            Assert.Equal(string.Empty, uid);
        }
    }
}
