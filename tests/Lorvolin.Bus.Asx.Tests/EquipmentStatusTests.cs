using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Recorder status polling (StatusComponent) against the stand-in recorder on 127.0.0.1.</summary>
    public class EquipmentStatusTests
    {
        /// <summary>
        /// Polls the condition up to 150 times with 100 ms sleeps, about 15 seconds in all, and
        /// returns false on timeout so the caller's Assert.True fails instead of hanging.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 150 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            // Checks once more after the loop, so a condition met during the last sleep still
            // counts.
            return condition();
        }

        [Fact]
        public void StatusComponentReportsStateChangeAndNetworkError()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw";
                // With channel 2 recording on the device, the first status reply should give
                // RecordChannel[2] == 1.
                device.State.Recording[2] = true;
                device.Start();
                var password = new SecureString();
                // The recorder's Password takes a SecureString, so "pw" is appended one character
                // at a time.
                foreach (char c in "pw") password.AppendChar(c);
                var recorder = new briveBexComponent
                {
                    HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "",
                };
                recorder.Load(7001, new EquipmentType("NX300", null), "1.00");
                var errors = new List<NetworkErrorEventArgs>();
                // The handler runs on the polling side while the test reads the list, so both take
                // the same lock.
                EventHandler<NetworkErrorEventArgs> handler = (s, e) => { lock (errors) errors.Add(e); };
                ErrorEventManager.Instance.ConnectNetworkErrorEventHandler(handler);
                try
                {
                    recorder.StartStatus(LogOnResult.NOT);
                    Assert.True(WaitFor(() => recorder.Status.Data.StatusResultInfo == StatusResultInfo.OK));
                    Assert.Equal(1, recorder.Status.Data.RecordChannel[2]);
                    Assert.Equal(0, recorder.Status.Data.Alarm);

                    // Changing the device's state after the first OK reply checks that later
                    // passes update Data, not only the first.
                    device.State.Alarm = true;
                    Assert.True(WaitFor(() => recorder.Status.Data.Alarm == 1));

                    // With the server stopped, polling fails, and an error event for equipment
                    // 7001 is expected; RECORVERED is the enum name as declared.
                    device.Stop();
                    Assert.True(WaitFor(() => { lock (errors) return errors.Exists(e => e.EquipmentId == 7001 && e.NetworkErrorInfo == NetworkErrorStatus.RECORVERED); }));
                }
                finally
                {
                    recorder.Status.StopStatusCgi();
                    // ErrorEventManager.Instance is one shared object, so the handler is removed
                    // even when an assert fails; otherwise it would keep collecting events from
                    // later tests.
                    ErrorEventManager.Instance.DisconnectNetworkErrorEventHandler(handler);
                }
            }
        }

        /// <summary>A status reply the recorder refuses (its session is gone) drops the UID and reports the error; once the
        /// error's handler frees the equipment's flag, as the operator client does, the retry logs on again with a new UID.</summary>
        [Fact]
        public void RefusedStatusLogsOnAgainAfterTheErrorIsHandled()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw";
                device.Start();
                var password = new SecureString();
                foreach (char c in "pw") password.AppendChar(c);
                var recorder = new briveBexComponent
                {
                    HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "",
                };
                recorder.Load(7002, new EquipmentType("NX300", null), "1.00");
                int errors = 0;
                EventHandler<NetworkErrorEventArgs> handler = (s, e) =>
                {
                    if (e.EquipmentId == 7002 && e.NetworkErrorInfo == NetworkErrorStatus.RECORVERED)
                    {
                        Interlocked.Increment(ref errors);
                        // Clearing this equipment's wait flag to 0 is what lets the next polling
                        // pass log on again; without it the wait for a new UID would time out.
                        SharedMemoryComponent.EquipmentIDProcWaitFlgSetInfoShare(SharedMemoryName.NONE, e.EquipmentId, 0);
                    }
                };
                ErrorEventManager.Instance.ConnectNetworkErrorEventHandler(handler);
                try
                {
                    recorder.StartStatus(LogOnResult.NOT);
                    Assert.True(WaitFor(() => recorder.Status.Data.StatusResultInfo == StatusResultInfo.OK && !string.IsNullOrEmpty(recorder.Uid)));
                    string first = recorder.Uid;

                    // Ending the session on the device makes the recorder's next status request be
                    // refused.
                    device.State.CloseSession(first);
                    // A UID that is non-empty, differs from the first one and is a live session on
                    // the device shows that a fresh logon took place.
                    Assert.True(WaitFor(() => !string.IsNullOrEmpty(recorder.Uid) && recorder.Uid != first && device.State.HasSession(recorder.Uid)));
                    // Only one refusal is counted, because the new logon succeeds before any
                    // further error.
                    Assert.Equal(1, errors);
                    Assert.True(WaitFor(() => recorder.Status.Data.StatusResultInfo == StatusResultInfo.OK));
                }
                finally
                {
                    recorder.Status.StopStatusCgi();
                    ErrorEventManager.Instance.DisconnectNetworkErrorEventHandler(handler);
                }
            }
        }

        /// <summary>The shared memory's mutex, left by a holder that ended while owning it, is taken by the polling and
        /// given back after each pass, so another user can take it while the polling goes on.</summary>
        [Fact]
        public void AbandonedSharedMemoryMutexIsGivenBackByThePolling()
        {
            using (var device = new DeviceServer())
            using (var mutex = new Mutex(false))
            {
                device.State.Users["operator"] = "pw";
                device.Start();
                var password = new SecureString();
                foreach (char c in "pw") password.AppendChar(c);
                var recorder = new briveBexComponent
                {
                    HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "",
                };
                recorder.Load(7003, new EquipmentType("NX300", null), "1.00");
                // A thread takes the mutex and then ends without releasing it, which leaves the
                // mutex abandoned.
                Thread holder = new Thread(() => mutex.WaitOne());
                holder.Start();
                // Join makes sure the mutex is abandoned before polling starts.
                holder.Join();
                try
                {
                    recorder.StartStatus(LogOnResult.NOT, SharedMemoryName.NONE, 0, mutex);
                    Assert.True(WaitFor(() => recorder.Status.Data.StatusResultInfo == StatusResultInfo.OK));
                    // The test thread can take the mutex within 3 seconds only if polling gave it
                    // back after a pass; releasing it again keeps the next pass from blocking.
                    Assert.True(mutex.WaitOne(3000));
                    mutex.ReleaseMutex();
                }
                finally
                {
                    recorder.Status.StopStatusCgi();
                }
            }
        }

        /// <summary>A status reply is OK only with every key; one key missing gives NG with none of the values read, while missing channel keys still give OK.</summary>
        [Fact]
        public void StatusReplyNeedsEveryKeyButNotTheChannelKeys()
        {
            // Every key the analyzer needs is present, but there is no REC_nnCH channel line.
            string full = "LIVE_PLAY=1\r\nREC=1\r\nCOPY=0\r\nBUSY=0\r\nDELETE=0\r\nALARM=1\r\nERR=0\r\nALARM_MSGNO=0\r\nPLAY_MODE=0\r\nPLAY_SPEED=0\r\n"
                + "SD_DATA=0\r\nSD_BTN=0\r\nEM_REC=0\r\nALM_SUS=0\r\nPLAY_SDMODE=0\r\n";
            var ok = (StatusInfoData)new StatusCgiRetAnalyzer().Analyze(full, System.Net.HttpStatusCode.OK, false);
            Assert.Equal(StatusResultInfo.STATUS_OK, ok.StatusResultInfo);
            Assert.Equal(1, ok.Alarm);
            // RecordChannel is empty because the reply has no per-channel lines, yet the status is
            // still OK.
            Assert.Empty(ok.RecordChannel);

            // Only the BUSY line is removed. The full reply sets ALARM=1 and LIVE_PLAY=1, so the
            // zero values show that nothing is read on NG.
            var ng = (StatusInfoData)new StatusCgiRetAnalyzer().Analyze(full.Replace("BUSY=0\r\n", ""), System.Net.HttpStatusCode.OK, false);
            Assert.Equal(StatusResultInfo.STATUS_NG, ng.StatusResultInfo);
            Assert.Equal(0, ng.Alarm);
            Assert.Equal(0, ng.LivePlay);
        }

        /// <summary>A key is read from its own line: EM_REC before REC and LIVE_AUDIO_01CH before AUDIO_01CH are not taken for them.</summary>
        [Fact]
        public void StatusKeysAreReadFromTheirOwnLines()
        {
            // EM_REC=1 comes before REC=0 and LIVE_AUDIO_01CH=1 before AUDIO_01CH=0, so a plain
            // substring search for "REC=" or "AUDIO_01CH=" would pick up the wrong line's value
            // first.
            string reply = "LIVE_PLAY=0\r\nEM_REC=1\r\nREC=0\r\nREC_01CH=0\r\nLIVE_AUDIO_01CH=1\r\nAUDIO_01CH=0\r\nCOPY=0\r\nBUSY=0\r\nDELETE=0\r\n"
                + "ALARM=0\r\nERR=0\r\nALARM_MSGNO=0\r\nPLAY_MODE=0\r\nPLAY_SPEED=0\r\nSD_DATA=0\r\nSD_BTN=0\r\nALM_SUS=0\r\nPLAY_SDMODE=0\r\n";
            var info = (StatusInfoData)new StatusCgiRetAnalyzer().Analyze(reply, System.Net.HttpStatusCode.OK, false);
            Assert.Equal(StatusResultInfo.STATUS_OK, info.StatusResultInfo);
            // A result of 0 comes from REC=0; a value of 1 here would mean EM_REC's line was read
            // instead.
            Assert.Equal(0, info.RecordChannelAll);
            Assert.Equal(0, info.AudioCameraChannel[1]);
            // The 01CH keys land at index 1: AUDIO_01CH gives 0 and LIVE_AUDIO_01CH gives 1.
            Assert.Equal(1, info.LiveAudioChannel[1]);
        }
    }
}
