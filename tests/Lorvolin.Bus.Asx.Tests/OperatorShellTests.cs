using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Issue 14: the operator client's shell (asm300ope, WPF); links of its jobs in classes without WPF.
    /// </summary>
    [Collection("IPC")]
    public class OperatorShellTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>
        /// Login (AsmLoginDialog.OkButton_Click): a wrong password makes UserAuthentication answer 1, the
        /// dialog then tries the directory server (ADAccess.GetLDAPUser), which gives no user, so the
        /// login is refused.
        /// </summary>
        [Fact]
        public void LoginWithWrongPasswordIsRefusedAlsoByTheDirectoryStep()
        {
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddUserInfo(new UserSettingDataModel { UserId = "shell-login", NewPassword = "right-pass", OperateLevel = 1 }));
            int adminFlag = 0, status = 0, group = 0, sequence = 0;
            Assert.Equal(1, ASDBRemoteObjectWrapper.UserAuthentication("shell-login", "wrong-pass", ref adminFlag, ref status, ref group, ref sequence));

            int ldapResult;
            Assert.Null(ADAccess.GetLDAPUser("shell-login", "wrong-pass", false, out ldapResult));
        }
    }
}
