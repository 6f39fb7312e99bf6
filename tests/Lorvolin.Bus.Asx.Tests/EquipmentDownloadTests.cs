/*
 * Checks recorder downloads through DownloadComponent and Mp4DownloadComponent against a
 * DeviceServer that holds recordings per channel. Each download test hosts RemoteServerHost under
 * the name ASDBRemote in one AppDomain and creates a DownloadRunner in a second AppDomain, then
 * calls the runner across the domain boundary and checks the files it leaves in a fresh folder.
 * The runner starts the download, pumps WinForms messages until a final DownloadEvent arrives or
 * about 15 seconds pass, and returns the status. One test routes the recorder through a TCP relay
 * that splits a header; another blocks a temporary file name with a folder; the last only computes
 * file names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Recorder download (httpdl.cgi multipart reply saved to files) against the stand-in recorder.</summary>
    [Collection("IPC")]
    public class EquipmentDownloadTests
    {
        /// <summary>
        /// Two recordings on channel 1, five minutes apart, must come back as two files with the
        /// right names and contents, and the recorder must hold no session afterwards.
        /// </summary>
        [Fact]
        public void HttpDownloadSavesEachRecordingToItsFile()
        {
            // The download reads the language setting through the registry remote object.
            AppDomain serverDomain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            // The host is created inside serverDomain, and a proxy comes back to this domain;
            // Start publishes the remote object under the name the download reads it by.
            RemoteServerHost server = (RemoteServerHost)serverDomain.CreateInstanceAndUnwrap(typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
            server.Start("ASDBRemote");
            // The component posts its events through a WinForms control; it runs in its own AppDomain so that
            // its WinForms state does not stay with this test thread.
            AppDomain clientDomain = AppDomain.CreateDomain("download", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            try
            {
                using (var device = new DeviceServer())
                {
                    device.State.Users["operator"] = "pw";
                    // Recordings are keyed by the Gmt value of local 10:00, while the runner asks
                    // for the range by local time, so both name the same instant.
                    DateTime start = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0)).Gmt;
                    device.State.Recordings[1] = new SortedDictionary<DateTime, byte[]>
                    {
                        { start, Encoding.ASCII.GetBytes("first-recording") },
                        { start.AddMinutes(5), Encoding.ASCII.GetBytes("second-recording") },
                    };
                    device.Start();
                    // Each test gets its own new folder, so files from other tests never count.
                    string dir = TestPaths.NewFolder("download");
                    // DownloadRunner derives from MarshalByRefObject, so the call runs inside
                    // clientDomain and only the port, folder and status cross over.
                    DownloadRunner runner = (DownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(DownloadRunner).Assembly.FullName, typeof(DownloadRunner).FullName);

                    Assert.Equal(DownloadStatus.OK, runner.Download(device.Port, dir));
                    // Sorting by full path puts the 10:00 file before the 10:05 file, because the
                    // names differ only in the start time.
                    string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
                    Assert.Equal(2, files.Length);
                    // Each name carries its recording's own start and the end of the requested
                    // range, 10:10.
                    Assert.EndsWith("01_2612131000_2612131010.n3r", files[0]);
                    Assert.EndsWith("01_2612131005_2612131010.n3r", files[1]);
                    // Trailing CR and LF are trimmed, so only the recording text is compared.
                    Assert.Equal("first-recording", File.ReadAllText(files[0]).TrimEnd('\r', '\n'));
                    Assert.Equal("second-recording", File.ReadAllText(files[1]).TrimEnd('\r', '\n'));
                    // No session left open means the download logged off after it ended.
                    Assert.Equal(0, device.State.SessionCount);
                }
            }
            finally
            {
                // Cleanup runs even when an assert fails: the remote server stops before both
                // domains are unloaded.
                server.Stop();
                AppDomain.Unload(serverDomain);
                AppDomain.Unload(clientDomain);
            }
        }

        /// <summary>The closing part's header coming in two reads (as it can after a long recording) still ends OK and keeps
        /// every file. The recorder is reached through a relay that sends that header in two pieces.</summary>
        [Fact]
        public void ClosingPartInTwoReadsKeepsTheFiles()
        {
            AppDomain serverDomain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            RemoteServerHost server = (RemoteServerHost)serverDomain.CreateInstanceAndUnwrap(typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
            server.Start("ASDBRemote");
            AppDomain clientDomain = AppDomain.CreateDomain("download-split", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            // The relay listener is created outside the try so that the finally block can stop it;
            // port 0 picks any free port.
            var relay = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            try
            {
                using (var device = new DeviceServer())
                {
                    device.State.Users["operator"] = "pw";
                    DateTime start = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0)).Gmt;
                    device.State.Recordings[1] = new SortedDictionary<DateTime, byte[]>
                    {
                        { start, Encoding.ASCII.GetBytes("first-recording") },
                        { start.AddMinutes(5), Encoding.ASCII.GetBytes("second-recording") },
                    };
                    device.Start();
                    relay.Start();
                    new Thread(() =>
                    {
                        System.Net.Sockets.TcpClient client;
                        // Accept returns null once relay.Stop makes AcceptTcpClient throw, which
                        // ends this loop.
                        while ((client = Accept(relay)) != null)
                        {
                            // Every client connection gets its own connection to the device, with
                            // one copier thread for each direction.
                            var toDevice = new System.Net.Sockets.TcpClient("127.0.0.1", device.Port);
                            // The client-to-device copy ends quietly on IOException when either
                            // side closes.
                            new Thread(() => { try { client.GetStream().CopyTo(toDevice.GetStream()); } catch (IOException) { } }) { IsBackground = true }.Start();
                            new Thread(() =>
                            {
                                try
                                {
                                    byte[] buffer = new byte[65536];
                                    int n;
                                    while ((n = toDevice.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                                    {
                                        // The closing part names the second file as the previous one; it goes out in two pieces.
                                        int split = Encoding.ASCII.GetString(buffer, 0, n).IndexOf("X-Prev-Filename: filename = \"01_2612131005");
                                        // A marker at offset 0 gives split 0 and is sent in one
                                        // piece.
                                        if (split > 0)
                                        {
                                            client.GetStream().Write(buffer, 0, split);
                                            // The 300 ms pause makes the two pieces reach the
                                            // component as separate reads.
                                            Thread.Sleep(300);
                                            client.GetStream().Write(buffer, split, n - split);
                                        }
                                        else
                                        {
                                            client.GetStream().Write(buffer, 0, n);
                                        }
                                    }
                                }
                                catch (IOException)
                                {
                                }
                                // Both sockets are closed once the device side ends or fails.
                                client.Close();
                                toDevice.Close();
                            }) { IsBackground = true }.Start();
                        }
                    }) { IsBackground = true }.Start();
                    string dir = TestPaths.NewFolder("download-split");
                    DownloadRunner runner = (DownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(DownloadRunner).Assembly.FullName, typeof(DownloadRunner).FullName);

                    // The runner connects to the relay's port instead of the device's port, so
                    // every reply passes through the splitter.
                    Assert.Equal(DownloadStatus.OK, runner.Download(((System.Net.IPEndPoint)relay.LocalEndpoint).Port, dir));
                    string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
                    Assert.Equal(2, files.Length);
                    // Only the second file is checked, since the split header is the one that
                    // names it.
                    Assert.EndsWith("01_2612131005_2612131010.n3r", files[1]);
                    Assert.Equal("second-recording", File.ReadAllText(files[1]).TrimEnd('\r', '\n'));
                }
            }
            finally
            {
                relay.Stop();
                server.Stop();
                AppDomain.Unload(serverDomain);
                AppDomain.Unload(clientDomain);
            }
        }

        /// <summary>
        /// Returns null instead of throwing, because the exception here means the listener has been
        /// stopped.
        /// </summary>
        private static System.Net.Sockets.TcpClient Accept(System.Net.Sockets.TcpListener listener)
        {
            try
            {
                return listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                // The relay has been stopped.
                return null;
            }
        }

        /// <summary>A range the recorder holds nothing of ends NoData and writes no file.</summary>
        [Fact]
        public void RangeWithoutRecordingsGivesNoData()
        {
            AppDomain serverDomain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            RemoteServerHost server = (RemoteServerHost)serverDomain.CreateInstanceAndUnwrap(typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
            server.Start("ASDBRemote");
            AppDomain clientDomain = AppDomain.CreateDomain("download", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            try
            {
                using (var device = new DeviceServer())
                {
                    device.State.Users["operator"] = "pw";
                    device.Start();
                    string dir = TestPaths.NewFolder("download-none");
                    DownloadRunner runner = (DownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(DownloadRunner).Assembly.FullName, typeof(DownloadRunner).FullName);

                    // With no recordings set on the device, the result must be NoData, and the
                    // folder must stay empty.
                    Assert.Equal(DownloadStatus.NoData, runner.Download(device.Port, dir));
                    Assert.Empty(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
                }
            }
            finally
            {
                server.Stop();
                AppDomain.Unload(serverDomain);
                AppDomain.Unload(clientDomain);
            }
        }

        /// <summary>A later file that fails (a folder of its temporary name is in the way) leaves the files already downloaded.</summary>
        [Fact]
        public void FailedLaterFileKeepsTheFilesAlreadyDownloaded()
        {
            AppDomain serverDomain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            RemoteServerHost server = (RemoteServerHost)serverDomain.CreateInstanceAndUnwrap(typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
            server.Start("ASDBRemote");
            AppDomain clientDomain = AppDomain.CreateDomain("download-mp4", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            try
            {
                using (var device = new DeviceServer())
                {
                    device.State.Users["operator"] = "pw";
                    DateTime start = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0)).Gmt;
                    // Channels 1 and 2 each hold one recording from 10:00, so two files are
                    // expected.
                    device.State.Recordings[1] = new SortedDictionary<DateTime, byte[]> { { start, Encoding.ASCII.GetBytes("channel-1") } };
                    device.State.Recordings[2] = new SortedDictionary<DateTime, byte[]> { { start, Encoding.ASCII.GetBytes("channel-2") } };
                    device.Start();
                    string dir = TestPaths.NewFolder("download-mp4");
                    // The folder takes the temporary name of channel 2's file; Directory.GetFiles
                    // lists only files, so this folder is not counted below.
                    Directory.CreateDirectory(Path.Combine(dir, "tmp_02_2612131000_2612131010.n3r"));
                    DownloadRunner runner = (DownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(DownloadRunner).Assembly.FullName, typeof(DownloadRunner).FullName);

                    // Statuses arrive in event order: channel 1 finishes OK, then channel 2 ends
                    // NG.
                    Assert.Equal(new[] { DownloadStatus.OK, DownloadStatus.NG }, runner.DownloadMp4(device.Port, dir));
                    string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
                    Assert.Single(files);
                    Assert.EndsWith("01_2612131000_2612131010.n3r", files[0]);
                }
            }
            finally
            {
                server.Stop();
                AppDomain.Unload(serverDomain);
                AppDomain.Unload(clientDomain);
            }
        }

        /// <summary>File names split the range into pieces of the longest download time (60 minutes): a range of exactly
        /// one piece gives no empty last piece, audio adds an .n3a per piece, and an end before the start is refused.</summary>
        [Fact]
        public void DownloadNamesSplitAtTheLongestDownloadTime()
        {
            // No remote server is started here, because only file names are computed and nothing
            // is downloaded.
            AppDomain clientDomain = AppDomain.CreateDomain("download-names", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            try
            {
                DownloadRunner runner = (DownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(DownloadRunner).Assembly.FullName, typeof(DownloadRunner).FullName);
                // 3600 seconds is exactly one 60-minute piece, so there is one name ending in 6000
                // and no empty second piece.
                Assert.Equal(new[] { "127.0.0.1_002_261213100000_6000.n3r" }, runner.Names(3600, false));
                // 5430 seconds is 90 min 30 s: a 60:00 piece from 10:00, then a 30:30 piece from
                // 11:00, with each .n3r followed by its .n3a because audio is true.
                Assert.Equal(new[]
                {
                    "127.0.0.1_002_261213100000_6000.n3r", "127.0.0.1_002_261213100000_6000.n3a",
                    "127.0.0.1_002_261213110000_3030.n3r", "127.0.0.1_002_261213110000_3030.n3a",
                }, runner.Names(5430, true));
                // A negative duration puts the end before the start, and it must throw
                // ArgumentException.
                Assert.Throws<ArgumentException>(() => runner.Names(-60, false));
            }
            finally
            {
                AppDomain.Unload(clientDomain);
            }
        }
    }

    /// <summary>Downloads channel 1, 10:00-10:10 of the recorder on 127.0.0.1 with the 027 DownloadComponent; runs in its own AppDomain.</summary>
    public sealed class DownloadRunner : MarshalByRefObject
    {
        /// <summary>
        /// Builds a recorder for the loopback host at the given port, asks for channel 1 names over
        /// ten minutes from 10:00, starts the download into dir and waits for the result.
        /// </summary>
        public DownloadStatus Download(int port, string dir)
        {
            var password = new SecureString();
            foreach (char c in "pw") password.AppendChar(c);
            var recorder = new briveBexComponent { HostName = "127.0.0.1", HttpPort = port, UserName = "operator", Password = password, ProxyName = "" };
            recorder.Load(7101, new EquipmentType("NX300", null), "1.00");
            AsDateTime from = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0));
            using (var download = new DownloadComponent(recorder))
            {
                DownloadEventArgs result = null;
                // Start events are skipped, and later events overwrite result, so the loop stops
                // at the first pass that finds a non-Start status.
                download.DownloadEvent += (s, e) => { if (e.ResultDownloadFilesStatus != DownloadStatus.Start) result = e; };
                Collection<string> names = download.GetDownloadFileNames(new[] { 1 }, from, new AsDateTime(from.LocalTime.AddMinutes(10)), false, EXTENSION.N3R);
                download.StartDownloadFiles(names, dir, false, false, false);
                // Up to 300 rounds of 50 ms (about 15 s), with DoEvents pumping messages so the
                // component's posted events can run; if nothing arrives, the result is NG.
                for (int i = 0; i < 300 && result == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                return result == null ? DownloadStatus.NG : result.ResultDownloadFilesStatus;
            }
        }

        /// <summary>Downloads channels 1 and 2, 10:00-10:10, with the Mp4DownloadComponent; gives each file's result once the download has ended.</summary>
        public DownloadStatus[] DownloadMp4(int port, string dir)
        {
            var password = new SecureString();
            foreach (char c in "pw") password.AppendChar(c);
            var recorder = new briveBexComponent { HostName = "127.0.0.1", HttpPort = port, UserName = "operator", Password = password, ProxyName = "" };
            recorder.Load(7103, new EquipmentType("NX300", null), "1.00");
            AsDateTime from = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0));
            using (var download = new Mp4DownloadComponent(recorder))
            {
                var results = new List<DownloadStatus>();
                // Every status other than Running is collected in arrival order, one per finished
                // file.
                download.DownloadEvent += (s, e) => { if (e.ResultDownloadFilesStatus != DownloadStatus.Running) results.Add(e.ResultDownloadFilesStatus); };
                download.StartDownloadFiles(download.GetDownloadFileNames(new[] { 1, 2 }, from, new AsDateTime(from.LocalTime.AddMinutes(10)), false, EXTENSION.N3R), dir, false, false, false);
                // The loop waits for two results or about 15 s, so fewer than two may come back.
                for (int i = 0; i < 300 && results.Count < 2; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // The download is stopped before the component is disposed, whatever state it
                // reached.
                download.StopDownloadFiles();
                return results.ToArray();
            }
        }

        /// <summary>The N3R file names of channel 2 from 10:00 for the given seconds.</summary>
        public string[] Names(int seconds, bool audio)
        {
            // No password is set, and each runner method loads the recorder under its own
            // equipment id.
            var recorder = new briveBexComponent { HostName = "127.0.0.1", HttpPort = 80, UserName = "operator", ProxyName = "" };
            recorder.Load(7102, new EquipmentType("NX300", null), "1.00");
            AsDateTime from = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0));
            using (var download = new DownloadComponent(recorder))
            {
                // The end time is the local start plus the given seconds, so a negative count
                // makes the end earlier than the start.
                return download.GetDownloadFileNames(new[] { 2 }, from, new AsDateTime(from.LocalTime.AddSeconds(seconds)), audio, EXTENSION.N3R).ToArray();
            }
        }
    }
}
