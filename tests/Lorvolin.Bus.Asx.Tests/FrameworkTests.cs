using System;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Microsoft.Win32;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    public class FrameworkTests
    {
        /// <summary>ConstantManager reads its constants from aplxml/constant.xml beside the assembly.</summary>
        [Fact]
        public void ConstantManagerReadsConstantFromXml()
        {
            Assert.Equal(50000, ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue"));
            Assert.Equal("6.2", ConstantManager.Instance.GetAsString(ConstantManager.ConsName_QSVEnableVersion));
        }

        /// <summary>A key the XML does not define is an error, not a default value.</summary>
        [Fact]
        public void ConstantManagerRejectsUnknownKey()
        {
            Assert.False(ConstantManager.Instance.CheckKey("NoSuchConstant"));
            Assert.Throws<ArgumentException>(() => ConstantManager.Instance.GetAsInt("NoSuchConstant"));
        }

        /// <summary>A connection name selects its database file (HDDSMARTInfoService: ashddInfo.db) and a query runs on it.</summary>
        [Fact]
        public void SQLiteDBConnectionOpensFileOfConnectionName()
        {
            // Both install layouts (RegistryMove picks one from the registry, which other programs may change).
            foreach (string maker in new[] { "Lorvolin", "garsaVik" })
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), maker, "ASM300", "db"));
            }
            SQLiteDBConnection connection = new SQLiteDBConnection();
            connection.SqlConnection("HDDSMARTInfoService");
            try
            {
                Assert.Equal(0, connection.ErrorCode);
                using (SQLiteDataReader reader = connection.ExecQuery(new SQLiteCommand("PRAGMA database_list")))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("main", reader.GetString(1));
                    Assert.EndsWith("ashddInfo.db", reader.GetString(2));
                }
            }
            finally
            {
                connection.Disconnect();
            }
        }

        /// <summary>A database file that cannot be opened makes a transaction fail, not return as if it had run.</summary>
        [Fact]
        public void ExecTransCommandThrowsWhenDatabaseCannotBeOpened()
        {
            string relative = RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asdb.db", "\\garsaVik\\ASM300\\db\\asdb.db");
            string file = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + relative.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string kept = file + ".kept";
            if (File.Exists(file))
            {
                File.Move(file, kept);
            }
            // a folder where the database file should be cannot be opened as one
            Directory.CreateDirectory(file);
            bool ran = false;
            try
            {
                Assert.Throws<SQLiteException>(() => SQLiteDBConnection.ExecTransCommand(connection => ran = true));
                Assert.False(ran);
            }
            finally
            {
                Directory.Delete(file);
                if (File.Exists(kept))
                {
                    File.Move(kept, file);
                }
            }
        }

        /// <summary>With no registration key in the registry, the licence reads as unregistered and nothing is granted.</summary>
        [Fact]
        public void LicenceKeyManageRefusesWithoutRegisteredKey()
        {
            LicenceKeyManage licence = LicenceKeyManage.InstanceDirect;
            licence.GetRegistryDirect(false);

            Assert.Equal(LicenceKeyManage.LicenseStatus.None, licence.CheckLicense());
            Assert.Equal((int)LicenceKeyManage.RegistrationExistence.None, licence.RegistKeyInfoMainRegisted.RegistrationExistence);
            Assert.Empty(licence.RegistKeyInfoOption);
        }

        /// <summary>The operator client's user-file move copies the current user's whole old registry tree (values of
        /// subkeys too) to the new path, then deletes the old tree.</summary>
        [Fact]
        public void RegistryMoveCopiesCurrentUserTreeThenDeletesOld()
        {
            using (RegistryKey sub = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lorvolin\ASM300\MoveTest\Sub"))
            {
                sub.SetValue("Layout", 7);
            }
            try
            {
                Assert.True(RegistryMove.CopyRegistoryCurrentUser());
                Assert.True(RegistryMove.DeleteRegistoryCurrentUser());
                Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Lorvolin\ASM300"));
                using (RegistryKey copied = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\garsaVik\ASM300\MoveTest\Sub"))
                {
                    Assert.Equal(7, copied.GetValue("Layout"));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\garsaVik\ASM300\MoveTest", false);
            }
        }

        /// <summary>A fish-eye crop position the live monitor saves under a comma-decimal culture reloads with its values.</summary>
        [Fact]
        public void FishEyeCropPosReloadsUnderCommaDecimalCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                FishEyeCropPosData data = new FishEyeCropPosData { SaveTime = DateTime.Now, Type = 1, X1 = new[] { 0.25 }, Y1 = new[] { -0.5 }, Z1 = new[] { 2.0 } };
                FishEyeCropPosManager.Instance.SetCropPos(0, 7, data);
                FishEyeCropPosManager.Instance.SetRegistry();
                FishEyeCropPosManager.Instance.GetRegistry();

                FishEyeCropPosData read = FishEyeCropPosManager.Instance.GetCropPos(0, 7);
                Assert.Equal(new[] { 0.25, -0.5, 2.0 }, new[] { read.X1[0], read.Y1[0], read.Z1[0] });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                FishEyeCropPosManager.Instance.DeleteRegistry();
            }
        }

        /// <summary>The area mode and area that CU950Control sets through the BaseData base of a live-monitor
        /// notice go over the WCF data contract with the notice's own fields.</summary>
        [Fact]
        public void BaseDataMembersTravelWithWcfNotice()
        {
            SvCtrlerPantiltNtyData notice = new SvCtrlerPantiltNtyData { pan = 3 };
            ((BaseData)notice).areaMode = 4;
            ((BaseData)notice).selectArea = 2;
            DataContractSerializer serializer = new DataContractSerializer(typeof(SvCtrlerPantiltNtyData));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, notice);
                stream.Position = 0;
                SvCtrlerPantiltNtyData read = (SvCtrlerPantiltNtyData)serializer.ReadObject(stream);
                Assert.Equal(new[] { 4, 2, 3 }, new[] { read.areaMode, read.selectArea, read.pan });
            }
        }
    }
}
