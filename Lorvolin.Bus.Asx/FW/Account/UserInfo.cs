using System;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// ログオンユーザー情報
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        /// <summary>
        /// ユーザーSEQ
        /// </summary>
        public int UserSeq { get; set; }

        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// パスワード（暗号化されたまま）
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 管理者フラグ（PermissionController.LEVEL）
        /// </summary>
        public int AdminFlag { get; set; }

        /// <summary>
        /// 操作レベル
        /// </summary>
        public OperateLevelInfo OperateLevelInfo { get; } = new OperateLevelInfo();

        /// <summary>
        /// カメラ利用範囲
        /// </summary>
        public CameraPartition CameraPartition { get; } = new CameraPartition();
    }
}
