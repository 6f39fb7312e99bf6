namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 画面の種類(ライブモニタ番号 _LiveMonitorIdx の値)
    /// </summary>
    public enum FormKind
    {
        /// <summary>メイン画面のライブ</summary>
        LiveMainForm = 10,
        /// <summary>メイン画面のライブ(2画面目)</summary>
        Live2MainForm = 11,
    }
}
