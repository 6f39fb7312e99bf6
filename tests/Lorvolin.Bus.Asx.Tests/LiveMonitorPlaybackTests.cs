/*
 * Checks that play requests from the operator client's example reach a DeviceServer acting as the
 * recorder, by reading the HTTP requests it keeps. Play and PlayButtonAsksTheRecorderToPlay both
 * go through Run, which seeds the ASDB rows, restarts the service so it rereads them, removes the
 * monitor's log, starts the example, writes its input lines and waits for a play.cgi request
 * holding the awaited command. Only then does the test's check run, with a lookup into the same
 * request list. The log file, read by ReadLog and polled by WaitFor, is the other shared state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Playback of a recorder's recording: the operator client's play notification (the example's "play") or play button
    /// (its "hdd") reaches the live monitor (006), whose area asks the recorder's Play command to play.
    /// </summary>
    [Collection("IPC")]
    public class LiveMonitorPlaybackTests : IClassFixture<AsdbServiceFixture>
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../.."));
        /// <summary>
        /// The 10 and 0 in the name are the MonitorNo and Idx values StartExample passes.
        /// </summary>
        private static readonly string Log = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/log/asm300liveIP_10_0.log";
        /// <summary>
        /// Channel 1's only recording starts here, so a time before it plays and one an hour later
        /// falls after every recording.
        /// </summary>
        private static readonly DateTime Recorded = new DateTime(2026, 12, 13, 12, 0, 0);

        private readonly AsdbServiceFixture _fixture;

        public LiveMonitorPlaybackTests(AsdbServiceFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>The example's play of camera 511 from a minute before its recording: the recorder gets the play request of that date.</summary>
        [Fact]
        public void PlayNotificationAsksTheRecorderToPlayFromTheDate()
        {
            Play(Recorded.AddMinutes(-1), request =>
            {
                // The GOTO request carries the asked time in the yyMMddHHmmss form, two digits per
                // field with no separators.
                Assert.Contains("DATE=" + Recorded.AddMinutes(-1).ToString("yyMMddHHmmss"), request("CMD=GOTO"));
                Assert.NotNull(request("MASK=1000"));
                Assert.True(WaitFor(() => Regex.IsMatch(ReadLog(), "StartPlayEx\\(\\) .*CameraId=511"), 10000), "the area did not start playing");
            });
        }

        /// <summary>A date after every recording: the recorder answers stop, and the area's control is stopped instead of playing.</summary>
        [Fact]
        public void DateAfterTheRecordingsStopsTheArea()
        {
            Play(Recorded.AddHours(1), request =>
            {
                // Only after the stop has been logged is the log checked for the absence of a play
                // start.
                Assert.True(WaitFor(() => ReadLog().Contains("PlayComponent.AxStopPlay() axWebMedia.StopPlay() Start"), 10000), "the area was not stopped");
                Assert.DoesNotContain("StartPlayEx() ", ReadLog());
            });
        }

        /// <summary>The operator client's play button (HddCommandNty Play) on the live camera 511: the recorder gets its play command.</summary>
        [Fact]
        public void PlayButtonAsksTheRecorderToPlay()
        {
            // The image line first puts camera 511 on area 0, so the hdd Play that follows has a
            // live camera to act on.
            Run(new[] { "image 1 0=51:511:1", "hdd Play" }, "CMD=PLAY", request => Assert.NotNull(request("MASK=1000")));
        }

        private void Play(DateTime date, Action<Func<string, string>> check)
        {
            // The play line names equipment, camera and channel as 51:511:1, matching the rows Run
            // inserts.
            Run(new[] { "play 51:511:1 " + date.ToString("yyMMddHHmmss") }, "CMD=GOTO", check);
        }

        /// <summary>
        /// Starts the monitor through the example against a recorder whose channel 1 has a recording at Recorded, sends
        /// the lines and, once a play request with the awaited command reached the recorder, runs the checks.
        /// </summary>
        private void Run(string[] lines, string awaited, Action<Func<string, string>> check)
        {
            // Each run gets its own server, disposed at the end, so recordings and requests do not
            // carry over between tests.
            using (var device = new DeviceServer())
            {
                device.State.Users["admin"] = "admin123";
                device.State.Recordings[1] = new SortedDictionary<DateTime, byte[]> { { Recorded, new byte[] { 1, 2, 3 } } };
                device.Start();
                // The equipment row points at this server's port, and camera 511 sits on channel
                // 1, where the recording was placed.
                AsdbServiceFixture.Execute("asdb.db",
                    "INSERT OR IGNORE INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG) VALUES (40, 'live-user', 'x', 1, 1);" +
                    "INSERT OR REPLACE INTO T_MEQUIPMENT (EQUIPMENT_ID, EQUIPMENT_NAME, CATALOG_NAME, VERSION_NO, IP_ADDRESS, HTTP_PORT_NO, EQUIPMENT_LOGIN_ID, EQUIPMENT_LOGIN_PASS) VALUES (51, 'REC-P', 'NX300', '1.00', '127.0.0.1', " + device.Port + ", 'admin', 'admin123');" +
                    "INSERT OR REPLACE INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID, CHANNEL_ID, CAMERA_NAME, CATALOG_NAME) VALUES (511, 51, 1, 'cam1', 'WV-S0000');" +
                    "UPDATE T_MSYSTEM_SETTING SET LIVE_MONITOR_MAX = 16, OPE_MONITOR_MAX = 16");
                // the service reads its tables when it starts
                foreach (string step in new[] { "Stop", "Start" })
                {
                    typeof(AsdbServiceFixture).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_fixture, null);
                }
                // The log is removed before start so WaitFor cannot match lines left by an earlier
                // run.
                if (File.Exists(Log))
                {
                    File.Delete(Log);
                }
                using (Process example = StartExample())
                {
                    try
                    {
                        Assert.True(WaitFor(() => File.Exists(Log) && ReadLog().Contains("LiveMainFormIP_Shown()"), 90000), "the window was not shown");
                        // The example's output is not redirected here, so lines are written
                        // without waiting for its "sent" echo.
                        Array.ForEach(lines, example.StandardInput.WriteLine);
                        // Each call takes a fresh copy of the requests and returns the first
                        // play.cgi request containing the text, or null.
                        Func<string, string> request = text => Requests(device).FirstOrDefault(r => r.StartsWith("/cgi-bin/play.cgi?") && r.Contains(text));
                        Assert.True(WaitFor(() => request(awaited) != null, 30000), "no play request reached the recorder");
                        check(request);
                    }
                    finally
                    {
                        // The example gets 30 seconds to exit after quit before it is killed.
                        example.StandardInput.WriteLine("quit");
                        if (!example.WaitForExit(30000))
                        {
                            example.Kill();
                        }
                    }
                }
            }
        }

        private Process StartExample()
        {
            int remotePort = FreePort();
            string live = Copy(Path.Combine(Root, "Lorvolin.Bus.Asx.Gui.LiveMonitorIP/bin/Debug"), "playLiveIP", remotePort);
            string folder = Copy(Path.Combine(Root, "Lorvolin.Bus.Asx.Gui.LiveMonitorIP/example/bin/Debug"), "playOperator", remotePort);
            // the monitor finds the operator client's process by its name, asm300ope
            string host = Path.Combine(folder, "asm300ope");
            // The running executable is copied under the process name the monitor looks for.
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, host, true);
            // The copied file needs the execute bit before it can be started.
            Process.Start("chmod", "+x " + host).WaitForExit();
            // Both folders were given the same remote port, and the WCF URL gets another free one.
            var info = new ProcessStartInfo(host, "LiveMonitorOperatorExample.exe live-user " + Path.Combine(live, "asm300liveIP.exe")
                + " Idx=0 MonitorNo=10 Url=net.tcp://127.0.0.1:" + FreePort() + "/asm300liveIP")
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
                RedirectStandardInput = true,
            };
            // This Mono setting lets the programs' Windows-style paths resolve on a case-sensitive
            // file system.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        private static string[] Requests(DeviceServer device)
        {
            lock (device.Requests)
            {
                // The copy is made under the list's lock, so it can be enumerated while the server
                // may still be adding requests.
                return device.Requests.ToArray();
            }
        }

        private static string ReadLog()
        {
            // ReadWrite sharing lets the file be read while the monitor still holds it open for
            // writing.
            using (var stream = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            // The condition is checked before each 500 ms sleep: 10000 ms gives at most 20 checks,
            // an already true condition returns at once, and a timeout of 0 returns false without
            // checking.
            for (int waited = 0; waited < timeoutMs; waited += 500)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>Copies a program's output folder and points its MainAPRemoteObject at the given port.</summary>
        private static string Copy(string source, string name, int remotePort)
        {
            string target = TestPaths.NewFolder(name);
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Adding one to the length skips the separator after the source folder, keeping
                // each file's relative path.
                string to = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            string remoteObjects = Path.Combine(target, "aplxml/remoteobjects.xml");
            // The first group keeps everything from the MainAPRemoteObject name up to the port's
            // opening quote, and only the digits after it are replaced.
            File.WriteAllText(remoteObjects, Regex.Replace(File.ReadAllText(remoteObjects),
                "(name=\"MainAPRemoteObject\"[^>]*port=\")[0-9]+", "${1}" + remotePort));
            return target;
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose an unused loopback port; the listener is stopped at
            // once so a child process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
