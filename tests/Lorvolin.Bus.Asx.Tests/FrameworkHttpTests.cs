/*
 * Tests HttpConnection against small HttpListener servers on 127.0.0.1. One server checks Basic or
 * Digest credentials and answers 401 with a challenge otherwise; another replies with a scripted
 * list of status codes while counting requests. The credential tests expect the body back on
 * success and the authentication-error flag when the schemes do not match. The status tests check
 * how retries and the notRetryAtStatusNG switch change the final status and the request count.
 * Further tests cover a refused connection, removal of a UTF-8 byte-order mark by
 * HsSecurity.DecodResponse, and the HsSecurity.IsPassword rule.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>HttpConnection against an HTTP listener on 127.0.0.1 that checks Basic or Digest credentials.</summary>
    public class FrameworkHttpTests
    {
        /// <summary>
        /// These are the only credentials the test servers accept; Send can pass a different
        /// password.
        /// </summary>
        private const string User = "admin";
        private const string Pass = "12345";

        /// <summary>
        /// Lets the OS pick a free loopback port and releases it at once, so a test server or a
        /// refused-connection test can use it.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Returns the lower-case hex MD5 of the UTF-8 text, the form HTTP Digest uses for HA1, HA2
        /// and the response.
        /// </summary>
        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Returns true only when the Authorization header uses the expected scheme and carries the
        /// right credentials; a header of any other scheme counts as unauthorized.
        /// </summary>
        private static bool Authorized(HttpListenerRequest request, string scheme)
        {
            string header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith(scheme + " "))
            {
                return false;
            }
            if (scheme == "Basic")
            {
                // Substring(6) skips "Basic "; the rest must decode from base64 to exactly
                // user:password.
                return Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))) == User + ":" + Pass;
            }
            var fields = new System.Collections.Generic.Dictionary<string, string>();
            // Substring(7) skips "Digest "; each comma-separated name=value item is split at its
            // first = only, and surrounding quotes are trimmed from the value.
            foreach (string part in header.Substring(7).Split(','))
            {
                string[] pair = part.Trim().Split(new[] { '=' }, 2);
                fields[pair[0]] = pair[1].Trim('"');
            }
            // HA1 is MD5(user:realm:password) and HA2 is MD5(method:uri), with the uri taken from
            // the client's header fields.
            string ha1 = Md5(User + ":" + fields["realm"] + ":" + Pass);
            string ha2 = Md5(request.HttpMethod + ":" + fields["uri"]);
            // When qop is present, the response is MD5(HA1:nonce:nc:cnonce:qop:HA2); otherwise it
            // is MD5(HA1:nonce:HA2).
            string expected = fields.ContainsKey("qop")
                ? Md5(ha1 + ":" + fields["nonce"] + ":" + fields["nc"] + ":" + fields["cnonce"] + ":" + fields["qop"] + ":" + ha2)
                : Md5(ha1 + ":" + fields["nonce"] + ":" + ha2);
            return fields["response"] == expected;
        }

        /// <summary>Serves one scheme until stopped; answers 401 with that scheme's challenge to requests without valid credentials.</summary>
        private static HttpListener Serve(int port, string scheme, string body)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Requests are handled one at a time on a background thread, so the test thread can
            // act as the client and the thread does not keep the test process alive.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContext throws once the test's finally block closes the listener, and
                        // returning here ends the thread.
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    if (Authorized(context.Request, scheme))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(body);
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    else
                    {
                        // A 401 carries a challenge for the served scheme only; the Digest
                        // challenge uses a fresh random nonce on every request and asks for
                        // qop=auth.
                        context.Response.StatusCode = 401;
                        context.Response.AddHeader("WWW-Authenticate", scheme == "Basic"
                            ? "Basic realm=\"cgi\""
                            : "Digest realm=\"cgi\", nonce=\"" + Guid.NewGuid().ToString("N") + "\", qop=\"auth\"");
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// Copies the password into a SecureString, the form HttpConnection takes, and sends one
        /// request to a fixed CGI path with a 5000 ms timeout.
        /// </summary>
        private static string Send(int port, HttpConnection.AuthenticationType type, string password, out HttpStatusCode status, out bool authenticationErr)
        {
            var secure = new System.Security.SecureString();
            foreach (char c in password)
            {
                secure.AppendChar(c);
            }
            HttpConnection connection = new HttpConnection("127.0.0.1", port, null, 0, false, User, secure, false, type);
            string body;
            connection.Send("/cgi-bin/status.cgi?x=1", 5000, 0, 0, out status, out body, out authenticationErr);
            return body;
        }

        [Theory]
        [InlineData("Basic", HttpConnection.AuthenticationType.Basic)]
        [InlineData("Digest", HttpConnection.AuthenticationType.Digest)]
        public void SendsWithCredentialsAndReturnsBody(string scheme, HttpConnection.AuthenticationType type)
        {
            int port = FreePort();
            // The body contains CR LF and &, and must come back unchanged.
            HttpListener listener = Serve(port, scheme, "REC=1\r\nUID=7&");
            try
            {
                HttpStatusCode status;
                bool authenticationErr;
                string body = Send(port, type, Pass, out status, out authenticationErr);
                Assert.Equal(HttpStatusCode.OK, status);
                Assert.False(authenticationErr);
                Assert.Equal("REC=1\r\nUID=7&", body);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>A 401 whose challenge is of another scheme than the connection's is reported as an authentication error.</summary>
        [Fact]
        public void ReportsAuthenticationErrorOn401()
        {
            int port = FreePort();
            HttpListener listener = Serve(port, "Basic", "x");
            try
            {
                HttpStatusCode status;
                bool authenticationErr;
                // The server challenges with Basic while the connection uses Digest, so the
                // request can never be authorized.
                Send(port, HttpConnection.AuthenticationType.Digest, Pass, out status, out authenticationErr);
                Assert.Equal(HttpStatusCode.Unauthorized, status);
                Assert.True(authenticationErr);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>Answers the given statuses in turn (the last one repeats) to every request and counts them.</summary>
        private static HttpListener ServeStatuses(int port, int[] statuses, int[] count)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // Interlocked gives a 1-based request number shared with the test through
                    // count[0]. The index is capped at the last entry, so with statuses {503, 200}
                    // request 1 gets 503 and request 2 and every later one get 200.
                    int n = Interlocked.Increment(ref count[0]);
                    context.Response.StatusCode = statuses[Math.Min(n, statuses.Length) - 1];
                    byte[] data = Encoding.UTF8.GetBytes("UID=1&");
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>An error status is retried (retry then success; no retry when asked; the last retry's status kept).</summary>
        [Theory]
        [InlineData(new[] { 503, 200 }, false, HttpStatusCode.OK, 2)]
        [InlineData(new[] { 503, 200 }, true, HttpStatusCode.ServiceUnavailable, 1)]
        [InlineData(new[] { 503 }, false, HttpStatusCode.ServiceUnavailable, 2)]
        public void ErrorStatusIsRetried(int[] statuses, bool notRetryAtStatusNG, HttpStatusCode expected, int requests)
        {
            int port = FreePort();
            // A one-element array lets the test read the server thread's counter after the call.
            int[] count = new int[1];
            HttpListener listener = ServeStatuses(port, statuses, count);
            try
            {
                HttpConnection connection = new HttpConnection("127.0.0.1", port, null, 0, false, false);
                HttpStatusCode status;
                string body;
                bool authenticationErr;
                // Following the inline data, {503, 200} ends on OK after two requests; with
                // notRetryAtStatusNG set it stops after the first 503; {503} alone is tried twice
                // and keeps 503.
                connection.Send("/cgi-bin/status.cgi", 5000, 1, 0, notRetryAtStatusNG, out status, out body, false, out authenticationErr);
                Assert.Equal(expected, status);
                Assert.Equal(requests, count[0]);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>A refused connection is tried again and then thrown to the caller as a WebException.</summary>
        [Fact]
        public void RefusedConnectionThrowsAfterRetries()
        {
            // FreePort returns a port that nothing listens on, so every connection attempt is
            // refused.
            HttpConnection connection = new HttpConnection("127.0.0.1", FreePort(), null, 0, false, false);
            HttpStatusCode status;
            string body;
            bool authenticationErr;
            // The failure must reach the caller as a WebException rather than being reported
            // through status.
            Assert.Throws<WebException>(() => connection.Send("/cgi-bin/status.cgi", 2000, 1, 0, out status, out body, out authenticationErr));
        }


        /// <summary>A reply's UTF-8 byte-order mark is dropped, and a reply of the mark alone reads as empty.</summary>
        [Fact]
        public void ReplyLosesItsByteOrderMark()
        {
            var security = new HsSecurity();
            byte[] bom = { 0xEF, 0xBB, 0xBF };
            byte[] reply = new byte[] { 0xEF, 0xBB, 0xBF }.Concat(Encoding.UTF8.GetBytes("UID=1&")).ToArray();
            // The mark must be dropped both before text and when it is the whole reply, which then
            // reads as an empty string.
            Assert.Equal("UID=1&", security.DecodResponse(reply, "127.0.0.1", Encoding.UTF8));
            Assert.Equal("", security.DecodResponse(bom, "127.0.0.1", Encoding.UTF8));
        }

        /// <summary>A new user password needs 8 to 32 characters with a lower-case letter, an upper-case letter and a digit, and nothing else.</summary>
        [Theory]
        [InlineData("Abcdef12", true)]
        [InlineData("Abcde12", false)]
        [InlineData("abcdefg1", false)]
        [InlineData("Abcdef1!", false)]
        public void PasswordRule(string password, bool accepted)
        {
            // Following the data: eight characters with all three kinds pass, seven characters
            // fail, a password with no upper-case letter fails, and one containing a symbol fails.
            Assert.Equal(accepted, HsSecurity.IsPassword(password));
        }
    }
}
