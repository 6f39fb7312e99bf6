using System.Collections.ObjectModel;
using System.Linq;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Issue 16, the settings tabs' inner parts: what a tab's save button hands to the ASDB service's handler
    /// (the 035 class below it) is what the tab reads back on its next open.
    /// </summary>
    [Collection("ASDB database")]
    public class OperatorSettingsInnerTests
    {
        private static void AddRecorderWithCamera()
        {
            SettingTestDatabase.Create();
            SettingTestDatabase.Execute("INSERT INTO T_MEQUIPMENT (EQUIPMENT_ID, EQUIPMENT_NAME, CATALOG_NAME, VERSION_NO) VALUES (5, 'inner-recorder', 'NX400', '3.10')");
            SettingTestDatabase.Execute("INSERT INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID, CHANNEL_ID, CAMERA_NAME) VALUES (9, 5, 1, 'inner-camera')");
        }

        /// <summary>Controller settings: the camera-number tab stores the numbers typed for a camera; the next save replaces them.</summary>
        [Fact]
        public void ControllerCameraNumbersAreReplacedAndReadBackWithTheCamera()
        {
            AddRecorderWithCamera();
            ControllerNumberSetting setting = new ControllerNumberSetting();
            Assert.Equal(0, setting.UpdateControllerCamera(new Collection<ControllerCameraNumberSettingModel>
            {
                new ControllerCameraNumberSettingModel { ControllerCameraId = 12, EquipmentId = 5, CameraId = 9 },
            }));
            Assert.Equal(0, setting.UpdateControllerCamera(new Collection<ControllerCameraNumberSettingModel>
            {
                new ControllerCameraNumberSettingModel { ControllerCameraId = 3, EquipmentId = 5, CameraId = 9 },
            }));

            Collection<ControllerCameraNumberSettingModel> stored;
            Assert.Equal(0, setting.GetControllerCamera(out stored));
            ControllerCameraNumberSettingModel number = stored.Single();
            Assert.Equal(3, number.ControllerCameraId);
            Assert.Equal("inner-camera", number.CameraName);
            Assert.Equal("inner-recorder", number.EquipmentName);
        }

        /// <summary>External connection: the camera-number tab stores the numbers an outside system calls a camera by.</summary>
        [Fact]
        public void ExternalCameraNumbersAreReplacedAndReadBackWithTheCamera()
        {
            AddRecorderWithCamera();
            ExternalNumberSetting setting = new ExternalNumberSetting();
            Assert.Equal(0, setting.UpdateExternalCamera(new Collection<ExternalCameraNumberSettingModel>
            {
                new ExternalCameraNumberSettingModel { ExternalCameraId = 40, EquipmentId = 5, CameraId = 9 },
            }));
            Assert.Equal(0, setting.UpdateExternalCamera(new Collection<ExternalCameraNumberSettingModel>()));

            Collection<ExternalCameraNumberSettingModel> stored;
            Assert.Equal(0, setting.GetExternalCamera(out stored));
            Assert.Empty(stored);

            Assert.Equal(0, setting.UpdateExternalCamera(new Collection<ExternalCameraNumberSettingModel>
            {
                new ExternalCameraNumberSettingModel { ExternalCameraId = 41, EquipmentId = 5, CameraId = 9 },
            }));
            Assert.Equal(0, setting.GetExternalCamera(out stored));
            Assert.Equal("41 inner-camera NX400", stored.Single().ExternalCameraId + " " + stored.Single().CameraName + " " + stored.Single().EquipmentCatalogName);
        }
    }
}
