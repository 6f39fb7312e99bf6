/*
 * Checks that AsLogicMain's logon fills EquipmentManager from the ASDB remote object and that its
 * logoff empties it again. An ASDBRemoteObject is set up whose events return one recorder and two
 * cameras. It is published over an IPC server channel. The test then runs Initialize and
 * AfterLogOn, checks the equipment tree, and runs AfterLogOff. The channel is taken down in
 * finally, so the port name is free for the next test even after a failed assertion.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run at the same time, and the other classes that
    /// talk to the ASDB service over IPC are in this collection too.
    /// </summary>
    [Collection("IPC")]
    public class AsLogicMainTests
    {
        /// <summary>
        /// Logon takes the recorders and cameras from the ASDB remote object (in multi-screen mode only
        /// the cameras of encoder channel 1); logoff releases them.
        /// </summary>
        [Fact]
        public void LogOnLoadsEquipmentFromAsdbAndLogOffReleasesIt()
        {
            ASDBRemoteObject asdb = new ASDBRemoteObject();
            asdb.GetEquipmentListRemote += (ref Collection<EquipmentModel> data) =>
            {
                data = new Collection<EquipmentModel> { new EquipmentModel { EquipmentId = 7101, CatalogName = "NX300", VersionNo = "1.00", FourStreamMode = 2 } };
                return 0;
            };
            asdb.GetCameraListRemote += (int equipmentId, ref Collection<CameraModel> data) =>
            {
                data = new Collection<CameraModel>
                {
                    new CameraModel { CameraId = 7102, ChannelId = 1, EncChannelId = 1 },
                    new CameraModel { CameraId = 7103, ChannelId = 2, EncChannelId = 2 },
                };
                return 0;
            };
            asdb.GetPerformanceInfoRemote += (ref PerformanceSettingModel info) => info = new PerformanceSettingModel { ReceptionFrameRate = 5 };

            // Port name ASDBRemote with object URI message is where the test expects AsLogicMain
            // to find the ASDB object, so its calls land on the handlers above.
            IpcServerChannel channel = new IpcServerChannel(new Hashtable { { "name", "ASDBRemote" }, { "portName", "ASDBRemote" } }, null);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(asdb, "message");
            try
            {
                AsLogicMain logic = new AsLogicMain(AsLogicMain.AppType.Operation);
                logic.Initialize();
                logic.AfterLogOn();
                Assert.True(EquipmentManager.IsValidEquipmentId(7101));
                Assert.Equal(7101, EquipmentManager.GetParentEquipmentId(7102));
                // Camera 7103 is on encoder channel 2, so it is not put under the recorder and the
                // lookup gives back the camera's own id.
                Assert.Equal(7103, EquipmentManager.GetParentEquipmentId(7103));

                logic.AfterLogOff();
                Assert.False(EquipmentManager.IsValidEquipmentId(7101));
            }
            finally
            {
                RemotingServices.Disconnect(asdb);
                ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
