using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.VI;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>VI recorder download through the device SDK: a file too small to hold a recording is reported as no data and removed.</summary>
    [Collection("IPC")]
    public class EquipmentViDownloadTests
    {
        [Fact]
        public void SdkDownloadKeepsRecordingsAndDropsEmptyFiles()
        {
            // The host domain loads from the test output folder, so RemoteServerHost can be
            // created and unwrapped there.
            AppDomain serverDomain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            RemoteServerHost server = (RemoteServerHost)serverDomain.CreateInstanceAndUnwrap(typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
            // The host is started before the client domain and the runner are created.
            server.Start("ASDBRemote");
            // A separate client domain keeps the download's loaded state apart from both the host
            // and the test domain; it is unloaded in finally.
            AppDomain clientDomain = AppDomain.CreateDomain("vidownload", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            try
            {
                using (var device = new DeviceServer())
                {
                    device.Auth.Scheme = "Basic";
                    device.State.Users["operator"] = "pw";
                    // Camera 11 gets one 5000-byte recording and camera 12 a 100-byte one, both
                    // stamped now; the runner maps channels 1 and 2 to these ids.
                    device.State.Recordings[11] = new SortedDictionary<DateTime, byte[]> { { DateTime.UtcNow, new byte[5000] } };
                    device.State.Recordings[12] = new SortedDictionary<DateTime, byte[]> { { DateTime.UtcNow, new byte[100] } };
                    device.Start();
                    // A fresh folder per test, so the file search below sees only this download.
                    string dir = TestPaths.NewFolder("vidownload");
                    ViDownloadRunner runner = (ViDownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(ViDownloadRunner).Assembly.FullName, typeof(ViDownloadRunner).FullName);

                    // Statuses come back in event order, with Start events left out.
                    DownloadStatus[] results = runner.Download(device.Port, dir);
                    // Expected order: channel 1 OK, then channel 2 NoData, driven by its 100-byte
                    // entry.
                    Assert.Equal(new[] { DownloadStatus.OK, DownloadStatus.NoData }, results);
                    // Exactly one file across all subfolders, so channel 2's file must be gone.
                    string file = Assert.Single(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
                    // _01_ in the path identifies channel 1's saved file.
                    Assert.Contains("_01_", file);
                    Assert.Equal(5000, new FileInfo(file).Length);
                }
            }
            finally
            {
                // Runs even when an assert fails, so the next test in the IPC collection, which
                // xUnit does not run in parallel with this one, can host the same name again.
                server.Stop();
                AppDomain.Unload(serverDomain);
                AppDomain.Unload(clientDomain);
            }
        }

        /// <summary>With the language setting Thai, the file's start time is still read and the recording downloaded.</summary>
        [Fact]
        public void SdkDownloadWithThaiLanguageSettingKeepsRecordings()
        {
            AppDomain serverDomain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            // Same layout as the first test, but this host answers LanguageSetting with th.
            ThaiRegistryHost server = (ThaiRegistryHost)serverDomain.CreateInstanceAndUnwrap(typeof(ThaiRegistryHost).Assembly.FullName, typeof(ThaiRegistryHost).FullName);
            server.Start();
            AppDomain clientDomain = AppDomain.CreateDomain("vidownload", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            try
            {
                using (var device = new DeviceServer())
                {
                    device.Auth.Scheme = "Basic";
                    device.State.Users["operator"] = "pw";
                    device.State.Recordings[11] = new SortedDictionary<DateTime, byte[]> { { DateTime.UtcNow, new byte[5000] } };
                    device.State.Recordings[12] = new SortedDictionary<DateTime, byte[]> { { DateTime.UtcNow, new byte[100] } };
                    device.Start();
                    ViDownloadRunner runner = (ViDownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(ViDownloadRunner).Assembly.FullName, typeof(ViDownloadRunner).FullName);

                    // Only the statuses are checked; under the th setting they must match the
                    // default case, OK then NoData.
                    Assert.Equal(new[] { DownloadStatus.OK, DownloadStatus.NoData }, runner.Download(device.Port, TestPaths.NewFolder("vidownload-th")));
                }
            }
            finally
            {
                server.Stop();
                AppDomain.Unload(serverDomain);
                AppDomain.Unload(clientDomain);
            }
        }

        /// <summary>A device that refuses the SDK's log-on gives no file events, no files, and still ends the download.</summary>
        [Fact]
        public void RefusedSdkLogOnEndsWithoutFiles()
        {
            AppDomain serverDomain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            RemoteServerHost server = (RemoteServerHost)serverDomain.CreateInstanceAndUnwrap(typeof(RemoteServerHost).Assembly.FullName, typeof(RemoteServerHost).FullName);
            server.Start("ASDBRemote");
            AppDomain clientDomain = AppDomain.CreateDomain("vidownload", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            try
            {
                using (var device = new DeviceServer())
                {
                    device.Auth.Scheme = "Basic";
                    // The device password differs from the pw the runner always sends, so the
                    // device refuses the SDK log-on.
                    device.State.Users["operator"] = "another-password";
                    device.State.Recordings[11] = new SortedDictionary<DateTime, byte[]> { { DateTime.UtcNow, new byte[5000] } };
                    device.Start();
                    string dir = TestPaths.NewFolder("vidownload-refused");
                    ViDownloadRunner runner = (ViDownloadRunner)clientDomain.CreateInstanceAndUnwrap(typeof(ViDownloadRunner).Assembly.FullName, typeof(ViDownloadRunner).FullName);

                    // The runner reports whether DownloadFinalEvent arrived and how many
                    // DownloadEvents, Start included, came before the wait ended.
                    Assert.Equal("ended, 0 events", runner.DownloadEnding(device.Port, dir));
                    // No file may be left behind after a refused log-on.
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
    }

    /// <summary>The registry object of the ASDB service with LanguageSetting "th"; runs in its own AppDomain.</summary>
    public sealed class ThaiRegistryHost : MarshalByRefObject
    {
        /// <summary>
        /// Kept so Stop can unregister the same channel it registered.
        /// </summary>
        private IpcServerChannel _channel;
        private readonly RegistryRemoteObject _registry = new RegistryRemoteObject();

        public void Start()
        {
            // Both the channel name and portName are ASDBRemote; portName is the IPC port name
            // that clients address.
            _channel = new IpcServerChannel(new Hashtable { { "name", "ASDBRemote" }, { "portName", "ASDBRemote" } }, null);
            // Registered with the second argument false, so the channel does not enforce security.
            ChannelServices.RegisterChannel(_channel, false);
            // The handler answers th for LanguageSetting and an empty string for every other value
            // name, whatever the key.
            _registry.GetStringRegistryRemote += (keyName, valueName) => valueName == "LanguageSetting" ? "th" : "";
            // Published as messageRegistry only after the handler is attached, so no caller sees
            // the object without it.
            RemotingServices.Marshal(_registry, "messageRegistry");
        }

        public void Stop()
        {
            // Undoes Start in reverse order: the object is disconnected, then the channel is
            // unregistered.
            RemotingServices.Disconnect(_registry);
            ChannelServices.UnregisterChannel(_channel);
        }
    }

    /// <summary>Downloads channels 1 and 2 (device cameras 11 and 12) with the 036 DownloadComponent; runs in its own AppDomain.</summary>
    public sealed class ViDownloadRunner : MarshalByRefObject
    {
        /// <summary>
        /// Logs on as operator with pw, maps channels to device camera ids, queries Download, lists
        /// file names for a five-minute window, starts the download and waits for the final event.
        /// It returns every non-Start status in arrival order.
        /// </summary>
        public DownloadStatus[] Download(int port, string dir)
        {
            var password = new SecureString();
            foreach (char c in "pw") password.AppendChar(c);
            var recorder = new VIComponent { HostName = "127.0.0.1", HttpPort = port, UserName = "operator", Password = password };
            // ChannelId 1 maps to AllocID 11 and ChannelId 2 to AllocID 12, the device cameras
            // that the tests fill.
            recorder.CameraList[1] = new CameraModel { ChannelId = 1, AllocID = 11 };
            recorder.CameraList[2] = new CameraModel { ChannelId = 2, AllocID = 12 };
            var results = new List<DownloadStatus>();
            // Set by the DownloadFinalEvent handler and polled by the wait loop below.
            bool done = false;
            // The command is disposed when the using block ends, after the wait, whether or not
            // the final event came.
            using (var download = (DownloadComponent)recorder.QueryCommand("Download", null).Command)
            {
                // Start notices are skipped, so only result statuses are collected.
                download.DownloadEvent += (s, e) => { if (e.ResultDownloadFilesStatus != DownloadStatus.Start) results.Add(e.ResultDownloadFilesStatus); };
                download.DownloadFinalEvent += (s, e) => done = true;
                AsDateTime from = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0));
                // Asks for channels 1 and 2 with the N3R extension; the returned names feed
                // StartDownloadFiles.
                Collection<string> names = download.GetDownloadFileNames(new[] { 1, 2 }, from, new AsDateTime(from.LocalTime.AddMinutes(5)), false, EXTENSION.N3R);
                download.StartDownloadFiles(names, dir, false, false, false);
                // Up to 300 rounds of DoEvents plus a 50 ms sleep, about 15 seconds, ending early
                // once done is set; DoEvents processes queued window messages on this thread while
                // it waits.
                for (int i = 0; i < 300 && !done; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }
            // If the final event never came, the statuses received so far are returned.
            return results.ToArray();
        }


        /// <summary>Downloads channel 1 and tells whether the final event came and how many file events did.</summary>
        public string DownloadEnding(int port, string dir)
        {
            var password = new SecureString();
            foreach (char c in "pw") password.AppendChar(c);
            var recorder = new VIComponent { HostName = "127.0.0.1", HttpPort = port, UserName = "operator", Password = password };
            // Only channel 1 is mapped in this variant.
            recorder.CameraList[1] = new CameraModel { ChannelId = 1, AllocID = 11 };
            int events = 0;
            bool done = false;
            using (var download = (DownloadComponent)recorder.QueryCommand("Download", null).Command)
            {
                // Counts every DownloadEvent, Start included.
                download.DownloadEvent += (s, e) => events++;
                download.DownloadFinalEvent += (s, e) => done = true;
                AsDateTime from = new AsDateTime(new DateTime(2026, 12, 13, 10, 0, 0));
                download.StartDownloadFiles(download.GetDownloadFileNames(new[] { 1 }, from, new AsDateTime(from.LocalTime.AddMinutes(5)), false, EXTENSION.N3R), dir, false, false, false);
                for (int i = 0; i < 300 && !done; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }
            // Produces text such as ended, 0 events, which the refused log-on test compares
            // against.
            return (done ? "ended, " : "not ended, ") + events + " events";
        }
    }
}
