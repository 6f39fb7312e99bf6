using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 操作ログを ASDB に書き込む(ログ内容・画面名はリソース名のまま渡す)
    /// </summary>
    public static class OperationLogWriter
    {
        /// <summary>
        /// ログオン中のユーザの操作ログを書き込む
        /// </summary>
        /// <param name="logContents">ログ内容</param>
        /// <param name="minpinnum">機器ID</param>
        /// <param name="maxpinnum">カメラID</param>
        /// <param name="opelog_formname">画面</param>
        public static void Write(string logContents, int minpinnum, int maxpinnum, string opelog_formname)
        {
            int userSeq = PermissionController.Instance.LogOnUserInfo?.UserSeq ?? 0;
            ASDBRemoteObjectWrapper.AddOperationLog(logContents, minpinnum, maxpinnum, userSeq, opelog_formname);
        }

        /// <summary>
        /// ユーザIDを指定して操作ログを書き込む(ログオン前のログイン失敗など)
        /// </summary>
        /// <param name="logContents">ログ内容</param>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="screenId">画面</param>
        /// <param name="userId">ユーザID</param>
        public static void Write(string logContents, int equipmentId, int cameraId, string screenId, string userId)
        {
            ASDBRemoteObjectWrapper.AddOperationLog(logContents, equipmentId, cameraId, userId, screenId);
        }
    }
}
