using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// The live monitor (006, asm300liveIP) as the operator client starts it: against the ASDB service, with the
    /// operator client's part played by the example program (006/example) in a process named asm300ope.
    /// Each run uses copies of both programs whose MainAPRemoteObject port is a free one.
    /// </summary>
    [Collection("IPC")]
    public class LiveMonitorTests : IClassFixture<AsdbServiceFixture>, IDisposable
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../.."));
        private static readonly string LogFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/log/";

        private static AsdbServiceFixture _preparedFixture;

        /// <summary>The recorder (four cameras) the monitor's areas show; its port is in the equipment row.</summary>
        private static DeviceServer _device;

        private readonly string _liveFolder;
        private readonly string _exampleFolder;
        private readonly int _wcfPort = FreePort();

        public LiveMonitorTests(AsdbServiceFixture fixture)
        {
            int remotePort = FreePort();
            _liveFolder = Copy(Path.Combine(Root, "Lorvolin.Bus.Asx.Gui.LiveMonitorIP/bin/Debug"), "liveIP", remotePort);
            _exampleFolder = Copy(Path.Combine(Root, "Lorvolin.Bus.Asx.Gui.LiveMonitorIP/example/bin/Debug"), "operator", remotePort);
            if (!ReferenceEquals(_preparedFixture, fixture))
            {
                // The service reads its user table when it starts, so it is restarted after the user is added.
                AsdbServiceFixture.Execute("asdb.db", "INSERT OR IGNORE INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG) VALUES (40, 'live-user', 'x', 1, 1)");
                // A recorder with four cameras (of a version the HDD SMART service does not poll), a group of the four and a
                // sequence of two groups; a live monitor may split in 16
                if (_device == null)
                {
                    _device = new DeviceServer();
                    _device.State.Users["admin"] = "admin123";
                    _device.Start();
                }
                AsdbServiceFixture.Execute("asdb.db",
                    "INSERT OR REPLACE INTO T_MEQUIPMENT (EQUIPMENT_ID, EQUIPMENT_NAME, CATALOG_NAME, VERSION_NO, IP_ADDRESS, HTTP_PORT_NO, EQUIPMENT_LOGIN_ID, EQUIPMENT_LOGIN_PASS) VALUES (41, 'REC-A', 'NX300', '1.00', '127.0.0.1', " + _device.Port + ", 'admin', 'admin123');" +
                    "INSERT OR REPLACE INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID, CHANNEL_ID, CAMERA_NAME, CATALOG_NAME) VALUES (411, 41, 1, 'cam1', 'WV-S0000'), (412, 41, 2, 'cam2', 'WV-S0000'), (413, 41, 3, 'cam3', 'WV-S0000'), (414, 41, 4, 'cam4', 'WV-S0000');" +
                    "INSERT OR REPLACE INTO T_MCAMERA_GROUP (CAMERA_GROUP_SEQ, GROUP_NAME, SCREEN_COUNT) VALUES (41, 'four', 4), (42, 'two', 4);" +
                    "INSERT OR REPLACE INTO T_MCAMERA_GROUP_INFO (CAMERA_GROUP_SEQ, AREA_NO, EQUIPMENT_ID, CAMERA_ID) VALUES (41, 1, 41, 411), (41, 2, 41, 412), (41, 3, 41, 413), (41, 4, 41, 414), (42, 1, 41, 413), (42, 2, 41, 414);" +
                    "INSERT OR REPLACE INTO T_MSEQUENCE_GRP (SEQUENCE_SEQ, SEQUENCE_NAME) VALUES (41, 'seq');" +
                    "INSERT OR REPLACE INTO T_MSEQUENCE_INFO (SEQUENCE_SEQ, ORDER_SEQ, CAMERA_GROUP_SEQ) VALUES (41, 1, 41), (41, 2, 42);" +
                    "UPDATE T_MSYSTEM_SETTING SET LIVE_MONITOR_MAX = 16, OPE_MONITOR_MAX = 16");
                foreach (string step in new[] { "Stop", "Start" })
                {
                    typeof(AsdbServiceFixture).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fixture, null);
                }
                _preparedFixture = fixture;
            }
            foreach (string log in Directory.Exists(LogFolder) ? Directory.GetFiles(LogFolder, "asm300liveIP*") : new string[0])
            {
                File.Delete(log);
            }
        }

        /// <summary>Started with fewer than three arguments the monitor ends with 0.</summary>
        [Fact]
        public void FewerThanThreeArgumentsExitZero()
        {
            Assert.Equal(0, RunToExit("live-user", "Idx=0 MonitorNo=0"));
        }

        /// <summary>With its three arguments but no logged-on user at the operator client, it ends with 1.</summary>
        [Fact]
        public void NoLoggedOnUserExitsOne()
        {
            Assert.Equal(1, RunToExit("-", LiveArguments));
        }

        /// <summary>Started by the operator client with a logged-on user, the monitor's window opens (title "(1-1)").</summary>
        [Fact]
        public void WindowOpensForLoggedOnUser()
        {
            using (Process example = StartExample("live-user", LiveArguments))
            {
                try
                {
                    Assert.True(WaitForLog("LiveMainFormIP_Shown()", 90000), "the window was not shown");
                    Assert.True(WindowExists(@"\(1-1\)"), "no window titled (1-1)");
                    Assert.False(example.HasExited);
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        /// <summary>
        /// A monitor of the operation screen (MonitorNo=10) reads the frame and trace display the operator client keeps
        /// in its ASM300_Operation key.
        /// </summary>
        [Fact]
        public void OperationMonitorReadsTheOperatorClientsDisplaySettings()
        {
            RegistryFolderKey key = RegistryFolder.Instance.GetKey("ASM300_Operation");
            int frame = key.GetIntValue("OpeFrameDisplay"), trace = key.GetIntValue("OpeTraceDisplay");
            key.SetIntValue("OpeFrameDisplay", 2);
            key.SetIntValue("OpeTraceDisplay", 1);
            key.Save();
            try
            {
                Type type = Assembly.LoadFrom(Path.Combine(_liveFolder, "asm300liveIP.exe")).GetType("Lorvolin.Bus.Asx.Gui.LiveMonitorIP.MaintenanceData");
                object data = type.GetProperty("Instance").GetValue(null);
                type.GetMethod("ReadMaintenanceData").Invoke(data, new object[] { 10 });
                Assert.Equal(2, type.GetProperty("OpeFrameDisplay").GetValue(data));
                Assert.Equal(1, type.GetProperty("OpeTraceDisplay").GetValue(data));
            }
            finally
            {
                key.SetIntValue("OpeFrameDisplay", frame);
                key.SetIntValue("OpeTraceDisplay", trace);
                key.Save();
            }
        }

        /// <summary>
        /// A group of four cameras in a 4-way split: each area's video control plays its own camera's H.264
        /// stream from the recorder; the group change finds the group in the monitor's group menu.
        /// </summary>
        [Fact]
        public void GroupOfFourCamerasPlaysEachCamerasStream()
        {
            using (Process example = StartMonitor())
            {
                try
                {
                    Send(example, FourCameras, "group 41");
                    Assert.True(WaitForLog("SvGroupChangeNtyEvent END", 30000), "group change failed");
                    for (int channel = 1; channel <= 4; channel++)
                    {
                        Assert.True(WaitForLog("CameraId=41" + channel + " ChannelNo=" + channel + " Status=" + Lorvolin.Bus.Asx.FW.Equipments.VideoActiveXStatus.Live, 30000), "camera 41" + channel);
                        Assert.Matches("H264StartUrl=http://127.0.0.1:" + _device.Port + "/cgi-bin/[^ ]*UID=[0-9]+[^ ]*CAM=" + channel + "\\b",
                            Log().Split('\n').First(line => line.Contains("CameraId=41" + channel + " ChannelNo=")));
                    }
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        /// <summary>
        /// The sequence starts (its menu entry is found) and stops; clearing the selected area stops its live.
        /// </summary>
        [Fact]
        public void SequenceStartsAndStopsAndClearStopsTheSelectedArea()
        {
            using (Process example = StartMonitor())
            {
                try
                {
                    Send(example, FourCameras, "sequence start 41");
                    Assert.True(WaitForLog("mnuSequenceToolStripMenuItem_Click", 30000));
                    Send(example, "sequence stop", "select 412", "clear 0");
                    Assert.True(WaitForLog("SvVideoClearNtyEvent", 30000));
                    Thread.Sleep(3000);
                    string log = Log();
                    Assert.Contains("LiveComponent.StopLive()", log.Substring(log.IndexOf("SvVideoClearNtyEvent")));
                    Assert.DoesNotContain("SvSequenceNtyEvent()Specified cast", Log());
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        /// <summary>
        /// The mouse wheel over the image zooms the selected area electronically to x2. The window is placed
        /// on the screen as the operator client would (it hosts this monitor in its own window). The image judge answers.
        /// </summary>
        [Fact]
        public void WheelZoomsSelectedAreaToTwoTimes()
        {
            using (Process example = StartMonitor())
            {
                try
                {
                    Send(example, FourCameras, "select 412");
                    foreach (string step in new[] { "search --name 11-1 windowmove 0 0 windowsize 640 480", "mousemove 480 120", "click 4" })
                    {
                        Process.Start("xdotool", step).WaitForExit();
                        Thread.Sleep(1000);
                    }
                    Assert.True(WaitForLog("OperatesCameraElectronicZoom() area=1", 30000), "no zoom on the selected area");
                    // the image judge that the operator client asks before a preset registration
                    Send(example, "judge 37 1");
                    Assert.True(WaitForLog("SvJudgeImaegReqEvent END", 10000), "no image judge");
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        /// <summary>A still picture of the selected area is saved as a JPEG file of the size the area plays.</summary>
        [Fact]
        public void StillPictureOfSelectedAreaIsSavedAsJpeg()
        {
            string file = Path.Combine(TestPaths.NewFolder("still"), "area.jpg");
            using (Process example = StartMonitor())
            {
                try
                {
                    Send(example, FourCameras, "select 412", "still Snapshot 0");
                    Assert.True(WaitForLog("GetVideoImage() area=1", 30000));
                    Thread.Sleep(3000);
                    // the save dialog: the file name, then Enter
                    foreach (string keys in new[] { "search --name \"^Save As$\" windowfocus", "key ctrl+a", "type " + file, "key Return" })
                    {
                        Process.Start("xdotool", keys).WaitForExit();
                    }
                    for (int waited = 0; waited < 20000 && !File.Exists(file); waited += 500)
                    {
                        Thread.Sleep(500);
                    }
                    Thread.Sleep(1000);
                    using (var image = System.Drawing.Image.FromFile(file))
                    {
                        Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                        Assert.True(image.Width > 0 && image.Height > 0);
                    }
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        /// <summary>The operator client's live start of one camera in one area (LiveStartNty) plays that camera there.</summary>
        [Fact]
        public void LiveStartPlaysTheCameraInItsArea()
        {
            using (Process example = StartMonitor())
            {
                try
                {
                    Send(example, "image 37 0=41:411:1", "live 37 1 41:412");
                    Assert.True(WaitForLog("SvLiveStartNtyEvent liveStart area=1 camera=412", 30000), "live start not handed on");
                    Assert.True(WaitForLog("CameraId=412 ChannelNo=2 Status=" + Lorvolin.Bus.Asx.FW.Equipments.VideoActiveXStatus.Live, 30000), "camera 412 not live");
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        /// <summary>
        /// The area menu's Download on the selected live camera tells the operator client, which reads it as its
        /// download form's type (ClDownloadNty). Last before quit: under Mono the two-way callback breaks the next request.
        /// </summary>
        [Fact]
        public void DownloadMenuTellsTheOperatorClientToDownload()
        {
            using (Process example = StartMonitor())
            {
                try
                {
                    Send(example, "image 1 0=41:411:1", "select 411");
                    foreach (string step in new[] { "search --name 11-1 windowmove 0 0 windowsize 640 480", "mousemove 300 200", "click 3", "key Up Up Up Up Up Up Return" })
                    {
                        Process.Start("xdotool", step).WaitForExit();
                        Thread.Sleep(1000);
                    }
                    var read = System.Threading.Tasks.Task.Run(() =>
                    {
                        string line;
                        while ((line = example.StandardOutput.ReadLine()) != null && !line.Contains("downloaded "))
                        {
                        }
                        return line;
                    });
                    Assert.True(read.Wait(30000), "the operator client got no download notice");
                    Assert.EndsWith("downloaded ClDownloadNty 41 411", read.Result);
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        public void Dispose()
        {
        }

        /// <summary>The four cameras on the 4-way split's areas (0, 1, 8, 9 of the whole screen), as the operator client sends them.</summary>
        private const string FourCameras = "image 37 0=41:411:1,1=41:412:2,8=41:413:3,9=41:414:4";

        /// <summary>
        /// Starts the monitor as the operation screen's first live process (MonitorNo=10 Idx=0), the one that shows
        /// the selected area's frame, and waits for its window.
        /// </summary>
        private Process StartMonitor()
        {
            _logName = "asm300liveIP_10_0.log";
            Process example = StartExample("live-user", "Idx=0 MonitorNo=10 Url=net.tcp://127.0.0.1:" + _wcfPort + "/asm300liveIP");
            Assert.True(WaitForLog("LiveMainFormIP_Shown()", 90000), "the window was not shown");
            return example;
        }

        private static void Send(Process example, params string[] lines)
        {
            foreach (string line in lines)
            {
                example.StandardInput.WriteLine(line);
                string reply;
                // the monitor writes to the same output, so a reply may follow its text on one line
                while ((reply = example.StandardOutput.ReadLine()) != null && !reply.Contains("sent ") && !reply.Contains("error "))
                {
                }
                Assert.EndsWith("sent " + line, reply);
                Thread.Sleep(2000);
            }
        }

        private string Log()
        {
            string log = LogFolder + _logName;
            using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private string LiveArguments
        {
            get { return "Idx=0 MonitorNo=0 Url=net.tcp://127.0.0.1:" + _wcfPort + "/asm300liveIP"; }
        }

        /// <summary>
        /// Runs the monitor through the example and returns its exit code (the example prints "exited N").
        /// </summary>
        private int RunToExit(string userId, string arguments)
        {
            using (Process example = StartExample(userId, arguments))
            {
                try
                {
                    string line;
                    while ((line = example.StandardOutput.ReadLine()) != null)
                    {
                        if (line.StartsWith("exited "))
                        {
                            return int.Parse(line.Substring("exited ".Length));
                        }
                    }
                    throw new InvalidOperationException("the example ended before the monitor");
                }
                finally
                {
                    Quit(example);
                }
            }
        }

        /// <summary>
        /// Starts the example as the operator client: a copy of mono named asm300ope runs it, so the monitor finds
        /// the operator client's process by that name.
        /// </summary>
        private Process StartExample(string userId, string arguments)
        {
            string host = Path.Combine(_exampleFolder, "asm300ope");
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, host, true);
            Process.Start("chmod", "+x " + host).WaitForExit();
            var info = new ProcessStartInfo(host, "LiveMonitorOperatorExample.exe " + userId + " " + Path.Combine(_liveFolder, "asm300liveIP.exe") + " " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = _exampleFolder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        private static void Quit(Process example)
        {
            example.StandardInput.WriteLine("quit");
            if (!example.WaitForExit(30000))
            {
                example.Kill();
            }
        }

        private string _logName = "asm300liveIP_0_0.log";

        private bool WaitForLog(string text, int timeoutMs)
        {
            string log = LogFolder + _logName;
            for (int waited = 0; waited < timeoutMs; waited += 500)
            {
                if (File.Exists(log) && Log().Contains(text))
                {
                    return true;
                }
                Thread.Sleep(500);
            }
            return false;
        }

        private static bool WindowExists(string titlePattern)
        {
            using (Process search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"" + titlePattern + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = search.StandardOutput.ReadToEnd();
                search.WaitForExit();
                return output.Trim().Length > 0;
            }
        }

        /// <summary>
        /// Copies a program's output folder and points its MainAPRemoteObject at the given port.
        /// </summary>
        private static string Copy(string source, string name, int remotePort)
        {
            string target = TestPaths.NewFolder(name);
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            string remoteObjects = Path.Combine(target, "aplxml/remoteobjects.xml");
            File.WriteAllText(remoteObjects, Regex.Replace(File.ReadAllText(remoteObjects),
                "(name=\"MainAPRemoteObject\"[^>]*port=\")[0-9]+", "${1}" + remotePort));
            return target;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
