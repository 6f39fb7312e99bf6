namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// ウィンドウ状態を退避するタブの種別
    /// </summary>
    public enum BackupTabType
    {
        /// <summary>ライブ監視</summary>
        LiveMonitor,
        /// <summary>マップ監視</summary>
        MapMonitor,
        /// <summary>検索画面</summary>
        SearchScreen,
        /// <summary>プラグイン監視</summary>
        PluginMonitor,
    }
}
