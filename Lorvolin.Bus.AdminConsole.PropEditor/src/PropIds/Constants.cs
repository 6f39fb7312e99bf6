namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// 機種判定の定数
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// 初期管理者登録が要る ND400 の最初のモデル・バージョン番号（MngDeviceInfo.IdxModelVer、MainForm.SaveAsFile と同じ 24）
        /// </summary>
        public const int NDNETWORK_MODEL_INDEX = 24;
    }
}
