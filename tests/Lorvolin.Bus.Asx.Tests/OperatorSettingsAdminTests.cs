using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Issue 16, users: the administrator tab (UserInnerAdmin) reads the administrator, changes its ID and
    /// password through the ASDB service, and the administrator then logs on with the new ones only.
    /// </summary>
    [Collection("IPC")]
    public class OperatorSettingsAdminTests : IClassFixture<AsdbServiceFixture>
    {
        [Fact]
        public void AdministratorLogsOnWithTheChangedIdAndPassword()
        {
            AsdbServiceFixture.Execute("asdb.db", "INSERT INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, ADMIN_FLG) VALUES (90, 'inner-admin', 'old-pass', 1)");
            AsdbServiceFixture.Execute("asuserdb.db", "INSERT INTO T_MUSER2 (USER_SEQ, USER_ID, PASSWORD, ADMIN_FLG) VALUES (90, 'inner-admin', 'old-pass', 1)");

            AdminUserSettingModel admin = new AdminUserSettingModel();
            ASDBRemoteObjectWrapper.GetAdminUserInfo(ref admin);
            Assert.Equal("inner-admin", admin.UserId);
            admin.UserId = "inner-admin2";
            admin.NewPassword = "new-pass";
            admin.Password = "new-pass";
            ASDBRemoteObjectWrapper.UpdateAdminUserInfo(admin);

            int adminFlag = 0, userSeq = 0;
            Assert.Equal(0, ASDBRemoteObjectWrapper.UserAuthenticationSetting("inner-admin2", "new-pass", ref adminFlag, ref userSeq));
            Assert.Equal(1, adminFlag);
            Assert.NotEqual(0, ASDBRemoteObjectWrapper.UserAuthenticationSetting("inner-admin", "old-pass", ref adminFlag, ref userSeq));
        }
    }
}
