using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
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

        private readonly string _liveFolder;
        private readonly string _exampleFolder;
        private readonly int _wcfPort = FreePort();

        public LiveMonitorTests(AsdbServiceFixture fixture)
        {
            int remotePort = FreePort();
            _liveFolder = Copy(Path.Combine(Root, "006_LorvolinBusAsxGuiLiveMonitorIP/bin/Debug"), "liveIP", remotePort);
            _exampleFolder = Copy(Path.Combine(Root, "006_LorvolinBusAsxGuiLiveMonitorIP/example/bin/Debug"), "operator", remotePort);
            if (!ReferenceEquals(_preparedFixture, fixture))
            {
                // The service reads its user table when it starts, so it is restarted after the user is added.
                AsdbServiceFixture.Execute("asdb.db", "INSERT OR IGNORE INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG) VALUES (40, 'live-user', 'x', 1, 1)");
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

        /// <summary>Job 1: started with fewer than three arguments the monitor ends with 0.</summary>
        [Fact]
        public void FewerThanThreeArgumentsExitZero()
        {
            Assert.Equal(0, RunToExit("live-user", "Idx=0 MonitorNo=0"));
        }

        /// <summary>Job 1: with its three arguments but no logged-on user at the operator client, it ends with 1.</summary>
        [Fact]
        public void NoLoggedOnUserExitsOne()
        {
            Assert.Equal(1, RunToExit("-", LiveArguments));
        }

        /// <summary>Job 1: started by the operator client with a logged-on user, the monitor's window opens (title "(1-1)").</summary>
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

        public void Dispose()
        {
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

        private static bool WaitForLog(string text, int timeoutMs)
        {
            string log = LogFolder + "asm300liveIP_0_0.log";
            for (int waited = 0; waited < timeoutMs; waited += 500)
            {
                if (File.Exists(log) && File.ReadAllText(log).Contains(text))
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
