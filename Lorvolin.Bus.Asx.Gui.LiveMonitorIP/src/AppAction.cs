namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 起動元の動作(ライブモニタ番号 _LiveMonitorIdx の値)
    /// </summary>
    public enum AppAction
    {
        /// <summary>メイン画面のライブ</summary>
        LiveMain = 10,
        /// <summary>シーケンスのライブ</summary>
        LiveSequence = 11,
    }
}
