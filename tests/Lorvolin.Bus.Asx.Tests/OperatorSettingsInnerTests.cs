/*
 * Checks the settings handler classes against a freshly created setting database. Each test seeds
 * rows through SettingTestDatabase, saves through a handler, then reads back through the same or
 * another class. AddRecorderWithCamera gives the camera-number tests recorder 5 with camera 9,
 * whose names come back with the stored numbers. CreateUserDatabase rebuilds asuserdb.db from the
 * schema section of ASDBSchema.sql for the administrator test. The tests share these database
 * files, so the xUnit collection keeps them from running in parallel with other tests in it.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// The settings tabs' inner parts: what a tab's save button hands to the ASDB service's handler
    /// (the 035 class below it) is what the tab reads back on its next open.
    /// </summary>
    [Collection("ASDB database")]
    public class OperatorSettingsInnerTests
    {
        /// <summary>
        /// Recreates the database, then adds recorder 5 (catalog NX400) with camera 9 on channel 1;
        /// the read-back tests expect these names and this catalog.
        /// </summary>
        private static void AddRecorderWithCamera()
        {
            SettingTestDatabase.Create();
            SettingTestDatabase.Execute("INSERT INTO T_MEQUIPMENT (EQUIPMENT_ID, EQUIPMENT_NAME, CATALOG_NAME, VERSION_NO) VALUES (5, 'inner-recorder', 'NX400', '3.10')");
            SettingTestDatabase.Execute("INSERT INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID, CHANNEL_ID, CAMERA_NAME) VALUES (9, 5, 1, 'inner-camera')");
        }

        /// <summary>
        /// Users: the administrator tab (UserInnerAdmin) reads the administrator, changes its ID and password
        /// (the service's handler calls AdminUserSetting), and the administrator then logs on with the new ones only.
        /// </summary>
        [Fact]
        public void AdministratorLogsOnWithTheChangedIdAndPassword()
        {
            SettingTestDatabase.Create();
            // The same administrator row, USER_SEQ 90, is seeded in T_MUSER here and in T_MUSER2
            // of asuserdb.db.
            SettingTestDatabase.Execute("INSERT INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, ADMIN_FLG) VALUES (90, 'inner-admin', 'old-pass', 1)");
            CreateUserDatabase("INSERT INTO T_MUSER2 (USER_SEQ, USER_ID, PASSWORD, ADMIN_FLG) VALUES (90, 'inner-admin', 'old-pass', 1)");

            AdminUserSetting setting = new AdminUserSetting();
            AdminUserSettingModel admin;
            setting.GetAdminUserInfo(out admin);
            Assert.Equal("inner-admin", admin.UserId);
            admin.UserId = "inner-admin2";
            admin.NewPassword = "new-pass";
            admin.Password = "new-pass";
            Assert.Equal(0, setting.UpdateAdminUserInfo(admin));

            int adminFlag, userSeq;
            // Logging on with the new ID and password returns 0 and the administrator flag 1.
            Assert.Equal(0, new SettingAuthentication().UserAuthentication("inner-admin2", "new-pass", out adminFlag, out userSeq));
            Assert.Equal(1, adminFlag);
            // The old ID and password no longer log on.
            Assert.NotEqual(0, new SettingAuthentication().UserAuthentication("inner-admin", "old-pass", out adminFlag, out userSeq));
        }

        /// <summary>
        /// The file path is common application data plus whichever of the two paths
        /// RegistryMove.FileMoveInstallPass returns, with backslashes turned into forward slashes.
        /// </summary>
        private static readonly string UserDatabase = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
            + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asuserdb.db", "\\garsaVik\\ASM300\\db\\asuserdb.db").Replace('\\', '/');

        /// <summary>Makes a fresh asuserdb.db (attached as db2) from the shipped schema, with the given rows.</summary>
        private static void CreateUserDatabase(string rows)
        {
            string schema = File.ReadAllText(Path.Combine(TestPaths.OutputFolder, "ASDBSchema.sql"));
            // Singleline lets the lazy group span lines; it takes the text after the "-- @file
            // asuserdb.db" line up to the next "-- @file " marker or the end of the schema.
            Match section = Regex.Match(schema, @"-- @file asuserdb\.db\r?\n(.*?)(?=-- @file |\z)", RegexOptions.Singleline);
            // Deleting first makes the schema's statements run on a new, empty file; File.Delete
            // does nothing when no file exists.
            File.Delete(UserDatabase);
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + UserDatabase + ";Version=3"))
            {
                connection.Open();
                // The schema section and the given rows run as one command text, so rows must be
                // complete SQL statements.
                using (SQLiteCommand command = new SQLiteCommand(section.Groups[1].Value + rows, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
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
            // The second save replaces the first, so only controller number 3 is left; Single
            // would throw if 12 were still stored.
            Assert.Equal(0, setting.UpdateControllerCamera(new Collection<ControllerCameraNumberSettingModel>
            {
                new ControllerCameraNumberSettingModel { ControllerCameraId = 3, EquipmentId = 5, CameraId = 9 },
            }));

            Collection<ControllerCameraNumberSettingModel> stored;
            Assert.Equal(0, setting.GetControllerCamera(out stored));
            ControllerCameraNumberSettingModel number = stored.Single();
            Assert.Equal(3, number.ControllerCameraId);
            // The names come from the camera and recorder rows added by AddRecorderWithCamera.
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
            // Saving an empty collection removes every stored number, as the empty read-back
            // shows.
            Assert.Equal(0, setting.UpdateExternalCamera(new Collection<ExternalCameraNumberSettingModel>()));

            Collection<ExternalCameraNumberSettingModel> stored;
            Assert.Equal(0, setting.GetExternalCamera(out stored));
            Assert.Empty(stored);

            // A save after the clear stores 41, which comes back with the camera name and the
            // recorder's catalog NX400.
            Assert.Equal(0, setting.UpdateExternalCamera(new Collection<ExternalCameraNumberSettingModel>
            {
                new ExternalCameraNumberSettingModel { ExternalCameraId = 41, EquipmentId = 5, CameraId = 9 },
            }));
            Assert.Equal(0, setting.GetExternalCamera(out stored));
            Assert.Equal("41 inner-camera NX400", stored.Single().ExternalCameraId + " " + stored.Single().CameraName + " " + stored.Single().EquipmentCatalogName);
        }
    }
}
