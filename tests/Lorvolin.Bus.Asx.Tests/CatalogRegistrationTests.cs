/*
 * Reads a recorder's cameras from a DeviceServer over HTTP with EquipmentCatalogListSetting, then
 * registers them through the ASDB service that the class fixture runs. Read drives the catalog
 * method with a BackgroundWorker. It blocks on a ManualResetEvent that RunWorkerCompleted sets,
 * and keeps the result the callback reports. The tests cover a good read followed by a save, a
 * wrong password, and an offline unit in the setup read, which must still let the worker finish.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>EquipmentCatalogListSetting reads the stand-in recorder's cameras; they are registered through the ASDB service.</summary>
    [Collection("IPC")]
    public class CatalogRegistrationTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>Runs the catalog read of one recorder row and waits for the worker to end.</summary>
        private static EquipmentCatalogListSetting Read(EquipmentSettingDataModel row, out EquipmentCatalogSetting.ResultType result)
        {
            // The operator client sets the destination at start and the installation the default language.
            ConstantManager.Destination = ConstantManager.DestinationType.Recorder;
            // This goes through the registry remote object, so the fixture's ASDB service must
            // already be up.
            RegistryRemoteObjectWrapper.SetStringRegistry("ASM300_Setting", "LanguageDefault", "en");
            var setting = new EquipmentCatalogListSetting();
            var worker = new BackgroundWorker();
            var done = new ManualResetEvent(false);
            // Starts at NG, so if the callback never runs, the result handed back is NG.
            var reported = EquipmentCatalogSetting.ResultType.NG;
            worker.RunWorkerCompleted += (s, e) => done.Set();
            // done is set only from RunWorkerCompleted, so the wait below passes only once the
            // work on this worker has ended. The wait gives up after 60 s.
            setting.GetEquipmentCatalogListSetting(worker, new List<EquipmentSettingDataModel> { row }, false,
                EquipmentCatalogSetting.EditType.AddType, false, (device, r) => reported = r);
            Assert.True(done.WaitOne(60000));
            result = reported;
            return setting;
        }

        /// <summary>
        /// Builds the recorder row the catalog read connects with: the device's port and model,
        /// user admin and Digest authentication. Only the password differs between tests.
        /// </summary>
        private static EquipmentSettingDataModel Row(DeviceServer device, string password)
        {
            return new EquipmentSettingDataModel
            {
                IpAddress = "127.0.0.1",
                HttpPort = device.Port,
                UserName = "admin",
                Password = password,
                EquipmentType = EquipmentSettingType.Recorder,
                ModelName = device.State.Model,
                Authentication = (int)HttpConnection.AuthenticationType.Digest,
            };
        }

        [Fact]
        public void RecorderCamerasAreReadAndRegistered()
        {
            using (var device = new DeviceServer())
            {
                // The device accepts admin with password admin123 and reports model NX400 with
                // three channels, which the read should turn into cameras CAM1 to CAM3.
                device.State.Users["admin"] = "admin123";
                device.State.Model = "NX400";
                device.State.Channels = 3;
                device.Start();

                EquipmentCatalogSetting.ResultType result;
                EquipmentCatalogListSetting setting = Read(Row(device, "admin123"), out result);
                EquipmentSettingDataInfo info = Assert.Single(setting.EqSettingInfoList);
                EquipmentModel recorder = info.RecorderInfo;
                Assert.Equal(new[] { "CAM1", "CAM2", "CAM3" }, recorder.CameraList.Values.Select(c => c.CameraName));

                // SaveRecoderInfo takes the recorder by ref, together with the channel and
                // microphone maps and PcMORInfoList from the read. 0 is the result this test
                // accepts.
                Assert.Equal(0, new EquipmentSettingData().SaveRecoderInfo(ref recorder, EquipmentCatalogSetting.EditType.AddType,
                    info.DicChMicModel, info.DicMicChannelCh, info.PcMORInfoList));
                var registered = new Collection<EquipmentModel>();
                ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref registered);
                // The stored recorder is picked by the device's port, and exactly one row must
                // match, so it is found among any other rows in the service's database.
                EquipmentModel stored = Assert.Single(registered, e => e.HttpPortNo == device.Port);
                Assert.Equal(new[] { "CAM1", "CAM2", "CAM3" }, stored.CameraList.Values.Select(c => c.CameraName));
            }
        }

        [Fact]
        public void WrongPasswordIsReported()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["admin"] = "admin123";
                device.State.Model = "NX400";
                device.Start();

                EquipmentSettingDataModel row = Row(device, "wrong");
                EquipmentCatalogSetting.ResultType result;
                EquipmentCatalogListSetting setting = Read(row, out result);
                Assert.Empty(setting.EqSettingInfoList);
                // The status is written back onto the row object passed in, which is how the
                // caller sees that the failure was authentication.
                Assert.Equal(DeviceStatus.AuthenticationFailed, row.DeviceStatus);
                Assert.Equal(EquipmentCatalogSetting.ResultType.NG, result);
            }
        }

        /// <summary>The setup read skips an offline unit but counts it, so the worker ends.</summary>
        [Fact]
        public void SetupReadOfOfflineUnitEnds()
        {
            ConstantManager.Destination = ConstantManager.DestinationType.Recorder;
            var worker = new BackgroundWorker();
            var done = new ManualResetEvent(false);
            worker.RunWorkerCompleted += (s, e) => done.Set();
            // No DeviceServer is started here; the test only checks that the worker still
            // completes within 10 s.
            var row = new EquipmentSettingDataModel { IpAddress = "127.0.0.1", EquipmentType = EquipmentSettingType.Recorder, OffLineFlag = true };
            new EquipmentCatalogListSetting().GetEquipmentCatalogListSettingForSetup(worker, new List<EquipmentSettingDataModel> { row },
                EquipmentCatalogSetting.EditType.AddType, (device, r) => { }, false, false);
            Assert.True(done.WaitOne(10000));
        }
    }
}
