/*
 * Exercises RecorderBinFileComponent against a DeviceServer and an FtpResponder built on that same
 * DeviceServer, following the recorder settings file in both directions. One test downloads the
 * file over HTTP, reads it into a RecorderBinModel, changes one property, uploads it by FTP and
 * downloads it again to see the change. Another test logs on for a UID, reads the file by FTP and
 * then releases the UID. The last test first points the FTP read at a server that drops the data
 * connection partway through, then repeats the read against the working responder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Catalog and registration, and the recorder settings file, against the stand-in recorder.</summary>
    public class DeviceCatalogSettingsFileTests
    {
        /// <summary>
        /// Builds a new SecureString by appending one character at a time, so each call that passes
        /// a password gets its own instance.
        /// </summary>
        private static SecureString Secure(string text)
        {
            var s = new SecureString();
            foreach (char c in text) s.AppendChar(c);
            return s;
        }

        /// <summary>The settings .BIN is downloaded by setbindl.cgi, changed, and uploaded back by FTP.</summary>
        [Fact]
        public void SettingsFileIsDownloadedAndUploadedBack()
        {
            using (var device = new DeviceServer())
            using (var ftp = new FtpResponder(device))
            {
                // State is set before Start, so the first request already finds the account and
                // the model name that the calls below pass.
                device.State.Users["admin"] = "pw-1234";
                device.State.Model = "NX300";
                device.Start();
                ftp.Start();
                var component = new RecorderBinFileComponent();
                // The same property id is written before the upload and read back after the second
                // download.
                int id = (int)RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH;

                bool ok;
                // The result is reported through ok, not by an exception, and the method returns
                // the local path of the saved .BIN.
                string path = component.GetRecBinFileHttp("127.0.0.1", device.Port, "admin", Secure("pw-1234"), "NX300", false, false, "", 0, out ok);
                Assert.True(ok);
                Assert.True(File.Exists(path));
                RecorderBinModel model = component.ReadBinFile("NX300", "2.10", path, out ok);
                Assert.True(ok);

                // Only the parsed model changes here; nothing reaches the recorder until
                // SendRecBinFile.
                model.BinProperties.SetValue(id, 12);
                // The upload goes to the FTP responder's port, not the HTTP port, and the returned
                // bool is the upload result.
                Assert.True(component.SendRecBinFile(model, "127.0.0.1", (int)ConstantManager.RecorderModelID.HDD20070, ftp.Port, "admin", Secure("pw-1234")));
                // The responder keys uploads by remote path, so this checks the folder and name
                // the component chose for the NX300 file.
                Assert.Contains("/user/HDR/USER_DATA/nx300save.bin", ftp.Files.Keys);

                // Reading 12 back after a fresh HTTP download shows that the FTP upload changed
                // the file setbindl.cgi serves, not just the local copy.
                path = component.GetRecBinFileHttp("127.0.0.1", device.Port, "admin", Secure("pw-1234"), "NX300", false, false, "", 0, out ok);
                model = component.ReadBinFile("NX300", "2.10", path, out ok);
                int value = 0;
                model.BinProperties.GetValue(id, ref value);
                Assert.Equal(12, value);

                // A wrong password must turn ok false; the returned path is ignored.
                component.GetRecBinFileHttp("127.0.0.1", device.Port, "admin", Secure("wrong"), "NX300", false, false, "", 0, out ok);
                Assert.False(ok);
            }
        }

        /// <summary>The FTP download path: the recorder's UID from the log on CGI opens its FTP service before the file is read.</summary>
        [Fact]
        public void SettingsFileIsReadByFtpAfterLogOn()
        {
            using (var device = new DeviceServer())
            using (var ftp = new FtpResponder(device))
            {
                device.State.Users["admin"] = "pw-1234";
                device.Start();
                ftp.Start();
                var component = new RecorderBinFileComponent();
                // The log on, the FTP read and the release all share this one digest-authenticated
                // connection.
                var conn = new HttpConnection("127.0.0.1", device.Port, "", 0, false, "admin", Secure("pw-1234"), false, HttpConnection.AuthenticationType.Digest);

                string uid;
                LogOnResult logOn = component.GetRecorderUid(conn, "admin", Secure("pw-1234"), out uid);
                bool ok;
                string path = component.GetRecBinFile("127.0.0.1", "admin", Secure("pw-1234"), "NX300", logOn, conn, uid, out ok, ftp.Port);
                // The UID is released before the asserts run, so a failed file check still frees
                // the session.
                component.ReleaseRecorderUId(conn, uid);

                Assert.True(ok);
                // The saved bytes must equal SettingsFile exactly, so a truncated or padded file
                // fails.
                Assert.Equal(device.State.SettingsFile, File.ReadAllBytes(path));
                Assert.False(device.State.HasSession(uid));
            }
        }
            /// <summary>
        /// The FTP download path when the recorder's connection breaks off in the middle of the file: the download
        /// fails, and the next download of the same recorder's file succeeds.
        /// </summary>
        [Fact]
        public void FtpDownloadSucceedsAfterAnEarlierOneBrokeOff()
        {
            // a recorder's FTP service that ends the data connection with half the file sent
            var broken = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint
            // when the component is pointed at it.
            broken.Start();
            // One background thread serves a single control connection and swallows every error,
            // so a socket that closes at test end cannot fail the run.
            new Thread(() =>
            {
                try
                {
                    using (TcpClient client = broken.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        TcpListener passive = null;
                        Action<string> send = reply => { byte[] b = Encoding.ASCII.GetBytes(reply + "\r\n"); stream.Write(b, 0, b.Length); };
                        send("220 ready");
                        string line;
                        // Any command not matched gets 230 for PASS and 200 otherwise, which is
                        // enough to carry the client through to RETR.
                        while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                        {
                            if (line.StartsWith("USER")) send("331 Password required");
                            else if (line.StartsWith("PWD")) send("257 \"/\"");
                            else if (line.StartsWith("PASV"))
                            {
                                passive = new TcpListener(IPAddress.Loopback, 0);
                                passive.Start();
                                int p = ((IPEndPoint)passive.LocalEndpoint).Port;
                                // The 227 reply carries the passive port as high and low bytes:
                                // for example, port 50000 gives 195,80, since 195×256+80 = 50000.
                                send(string.Format("227 Entering Passive Mode (127,0,0,1,{0},{1})", p / 256, p % 256));
                            }
                            else if (line.StartsWith("RETR"))
                            {
                                send("150 Opening data connection");
                                using (TcpClient data = passive.AcceptTcpClient())
                                {
                                    // Only 512 zero bytes are sent before the data socket closes,
                                    // and the 426 that follows reports the aborted transfer.
                                    data.GetStream().Write(new byte[512], 0, 512);
                                }
                                send("426 Connection closed; transfer aborted");
                            }
                            else send(line.StartsWith("PASS") ? "230 Logged on" : "200 OK");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();

            using (var device = new DeviceServer())
            using (var ftp = new FtpResponder(device))
            {
                device.State.Users["admin"] = "pw-1234";
                device.State.Model = "NX200";
                device.Start();
                ftp.Start();
                var component = new RecorderBinFileComponent();
                var conn = new HttpConnection("127.0.0.1", device.Port, "", 0, false, "admin", Secure("pw-1234"), false, HttpConnection.AuthenticationType.Digest);
                try
                {
                    string uid;
                    LogOnResult logOn = component.GetRecorderUid(conn, "admin", Secure("pw-1234"), out uid);
                    bool ok;
                    // The first read uses the broken server's port with the real log on and UID,
                    // and it must fail.
                    component.GetRecBinFile("127.0.0.1", "admin", Secure("pw-1234"), "NX200", logOn, conn, uid, out ok, ((IPEndPoint)broken.LocalEndpoint).Port);
                    Assert.False(ok);

                    // The retry reuses the same log on result, connection and UID, so the failed
                    // read must have left them usable; the file must match in full, not stop at
                    // the 512 broken bytes.
                    string path = component.GetRecBinFile("127.0.0.1", "admin", Secure("pw-1234"), "NX200", logOn, conn, uid, out ok, ftp.Port);
                    component.ReleaseRecorderUId(conn, uid);
                    Assert.True(ok);
                    Assert.Equal(device.State.SettingsFile, File.ReadAllBytes(path));
                }
                finally
                {
                    // Stopping the listener in finally frees the port even when an assert throws.
                    broken.Stop();
                }
            }
        }
    }
}
