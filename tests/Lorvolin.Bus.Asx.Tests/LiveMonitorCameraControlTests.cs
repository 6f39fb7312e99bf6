using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Camera control in the live monitor (006, asm300liveIP) as the operator client drives it (the example in a
    /// process named asm300ope, as in LiveMonitorTests): the CU950 controller's pan/tilt and the presets reach the
    /// recorder's camera-control CGI (camctrl.cgi) for the camera of the area named.
    /// </summary>
    [Collection("IPC")]
    public class LiveMonitorCameraControlTests : IClassFixture<AsdbServiceFixture>
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../.."));
        private static readonly string Log = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/log/asm300liveIP_10_0.log";

        /// <summary>Four cameras of the recorder on the 4-way split's areas 0, 1, 8, 9 of the whole screen.</summary>
        private const string FourCameras = "image 37 0=51:511:1,1=51:512:2,8=51:513:3,9=51:514:4";

        private static AsdbServiceFixture _preparedFixture;
        private static DeviceServer _device;

        private readonly string _liveFolder;
        private readonly string _exampleFolder;

        public LiveMonitorCameraControlTests(AsdbServiceFixture fixture)
        {
            int remotePort = FreePort();
            _liveFolder = Copy(Path.Combine(Root, "Lorvolin.Bus.Asx.Gui.LiveMonitorIP/bin/Debug"), "liveIP", remotePort);
            _exampleFolder = Copy(Path.Combine(Root, "Lorvolin.Bus.Asx.Gui.LiveMonitorIP/example/bin/Debug"), "operator", remotePort);
            if (!ReferenceEquals(_preparedFixture, fixture))
            {
                if (_device == null)
                {
                    _device = new DeviceServer();
                    _device.State.Users["admin"] = "admin123";
                    _device.Start();
                }
                // The service reads its user table when it starts, so it is restarted after the rows are added.
                AsdbServiceFixture.Execute("asdb.db",
                    "INSERT OR IGNORE INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG) VALUES (50, 'ptz-user', 'x', 1, 1);" +
                    "INSERT OR REPLACE INTO T_MEQUIPMENT (EQUIPMENT_ID, EQUIPMENT_NAME, CATALOG_NAME, VERSION_NO, IP_ADDRESS, HTTP_PORT_NO, EQUIPMENT_LOGIN_ID, EQUIPMENT_LOGIN_PASS) VALUES (51, 'REC-P', 'NX300', '1.00', '127.0.0.1', " + _device.Port + ", 'admin', 'admin123');" +
                    "INSERT OR REPLACE INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID, CHANNEL_ID, CAMERA_NAME, CATALOG_NAME) VALUES (511, 51, 1, 'p1', 'WV-S0000'), (512, 51, 2, 'p2', 'WV-S0000'), (513, 51, 3, 'p3', 'WV-S0000'), (514, 51, 4, 'p4', 'WV-S0000');" +
                    "UPDATE T_MSYSTEM_SETTING SET LIVE_MONITOR_MAX = 16, OPE_MONITOR_MAX = 16");
                foreach (string step in new[] { "Stop", "Start" })
                {
                    typeof(AsdbServiceFixture).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fixture, null);
                }
                _preparedFixture = fixture;
            }
            File.Delete(Log);
        }

        /// <summary>
        /// PTZ by the controller: START on the split's last area (whole-screen area 9, camera on channel 4) moves its
        /// camera by the joystick's pan and tilt, repeated until END, which stops it.
        /// </summary>
        [Fact]
        public void ControllerPanTiltMovesTheAreasCameraUntilEnd()
        {
            RunMonitor(example =>
            {
                Send(example, "pantilt start 37 9 5 -3 0");
                Assert.True(WaitForCommand("4:PT_PAD&PAN=5&TILT=-3"), "no pan/tilt on channel 4");
                Send(example, "pantilt end 37 9");
                Assert.True(WaitForCommand("4:PT_PAD&PAN=0&TILT=0"), "no stop on channel 4");
                // The operation screen's camera panel pans a live area too (006 is "not playing back" in live).
                Send(example, "campan 37 9 1 0");
                Assert.True(WaitForCommand("4:PT_RIGHT"), "no panel pan on channel 4");
                Send(example, "campan end 37 9");
            });
        }

        /// <summary>Preset of a camera: a preset registered on area 8 (channel 3) is then recalled there.</summary>
        [Fact]
        public void PresetRegisteredOnAnAreaIsRecalled()
        {
            RunMonitor(example =>
            {
                Send(example, "preset register 37 8 6");
                Assert.True(WaitForCommand("3:PRESET_ENTRY&NO=6"), "no preset registration on channel 3");
                Send(example, "preset recall 37 8 6");
                Assert.True(WaitForCommand("3:PRESET_SET&NO=6"), "no preset recall on channel 3");
                Assert.Equal(6, _device.State.CurrentPreset[3]);
            });
        }

        /// <summary>
        /// Preset registration from the camera panel: the judge notice for area 8 (a live camera) comes back to the client
        /// as ClCamCtlJudgeImaegNty with the method type and cu echoed and the image judged operable.
        /// </summary>
        [Fact]
        public void CameraPanelJudgeNoticeComesBackToTheClient()
        {
            RunMonitor(example =>
            {
                example.StandardInput.WriteLine("camjudge Set 37 8 cu");
                string reply = null;
                Task read = Task.Run(() => { while ((reply = example.StandardOutput.ReadLine()) != null && !reply.Contains("camjudged ")) { } });
                Assert.True(read.Wait(20000), "no judge notice came back");
                Assert.EndsWith("camjudged Set True cu", reply);
            });
        }

        /// <summary>
        /// Starts the monitor as the operation screen's live process through the example, shows the four cameras and
        /// runs the job; then quits.
        /// </summary>
        private void RunMonitor(Action<Process> job)
        {
            string host = Path.Combine(_exampleFolder, "asm300ope");
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, host, true);
            Process.Start("chmod", "+x " + host).WaitForExit();
            var info = new ProcessStartInfo(host, "LiveMonitorOperatorExample.exe ptz-user " + Path.Combine(_liveFolder, "asm300liveIP.exe")
                + " Idx=0 MonitorNo=10 Url=net.tcp://127.0.0.1:" + FreePort() + "/asm300liveIP")
            {
                UseShellExecute = false,
                WorkingDirectory = _exampleFolder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process example = Process.Start(info))
            {
                try
                {
                    Assert.True(WaitForLog("LiveMainFormIP_Shown()", 90000), "the window was not shown");
                    Send(example, FourCameras);
                    Assert.True(WaitForLog("CameraId=514 ChannelNo=4 Status=" + Lorvolin.Bus.Asx.FW.Equipments.VideoActiveXStatus.Live, 30000), "no live on the areas");
                    job(example);
                }
                finally
                {
                    example.StandardInput.WriteLine("quit");
                    if (!example.WaitForExit(30000))
                    {
                        example.Kill();
                    }
                }
            }
        }

        private static void Send(Process example, string line)
        {
            example.StandardInput.WriteLine(line);
            string reply;
            // the monitor writes to the same output, so a reply may follow its text on one line
            while ((reply = example.StandardOutput.ReadLine()) != null && !reply.Contains("sent ") && !reply.Contains("error "))
            {
            }
            Assert.EndsWith("sent " + line, reply);
        }

        private static bool WaitForCommand(string command)
        {
            for (int waited = 0; waited < 10000; waited += 200)
            {
                lock (_device.State.CameraCommands)
                {
                    if (_device.State.CameraCommands.Contains(command))
                    {
                        return true;
                    }
                }
                Thread.Sleep(200);
            }
            return false;
        }

        private static bool WaitForLog(string text, int timeoutMs)
        {
            for (int waited = 0; waited < timeoutMs; waited += 500)
            {
                if (File.Exists(Log))
                {
                    using (var reader = new StreamReader(new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        if (reader.ReadToEnd().Contains(text))
                        {
                            return true;
                        }
                    }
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
