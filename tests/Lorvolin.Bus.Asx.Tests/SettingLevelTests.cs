using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Issue 8 job 5: a user's level limits the commands and the cameras the user may reach.</summary>
    [Collection("ASDB database")]
    public class SettingLevelTests
    {
        [Fact]
        public void AdministratorReachesEveryCameraAndUnknownUserNothing()
        {
            SettingTestDatabase.Create();
            SettingTestDatabase.Execute(
                "INSERT INTO T_MUSER (USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG) VALUES (1, 'admin', 'x', 1, 1);" +
                "INSERT INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID) VALUES (11, 1), (21, 2);");

            using (LogOnUserInfoProvider provider = new LogOnUserInfoProvider())
            {
                provider.UserId = "admin";
                PermissionController.Instance.LoadUserInfo(provider);
            }
            Assert.True(PermissionController.Instance.LogOnUserInfo.CameraPartition.IsAllCameraUsage);
            Assert.True(PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, 21));
            Assert.True(PermissionController.Instance.QueryCommandCategory("control"));

            using (LogOnUserInfoProvider provider = new LogOnUserInfoProvider())
            {
                provider.UserId = "nobody";
                PermissionController.Instance.LoadUserInfo(provider);
            }
            Assert.Null(PermissionController.Instance.LogOnUserInfo);
            Assert.False(PermissionController.Instance.QueryCommandCategory("play"));
        }
    }
}
