namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// 権限を問い合わせるコマンドの名前（PermissionController.QueryCommand に渡す値）
    /// </summary>
    public static class Command
    {
        /// <summary>カメラ情報</summary>
        public const string CameraInfo = "CameraInfo";
    }
}
