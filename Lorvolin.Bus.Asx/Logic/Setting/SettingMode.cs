namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 設定処理の状態
    /// </summary>
    public enum SettingMode
    {
        /// <summary>処理中</summary>
        BUSY = 0,
    }
}
