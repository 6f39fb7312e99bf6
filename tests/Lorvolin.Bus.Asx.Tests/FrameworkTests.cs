using System;
using System.Data.SQLite;
using System.IO;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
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
    }
}
