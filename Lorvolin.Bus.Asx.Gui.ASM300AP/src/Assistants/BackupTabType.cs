namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// ウィンドウ状態を退避するタブの種別
    /// </summary>
    public enum BackupTabType
    {
        /// <summary>ライブ監視1</summary>
        LiveMonitor1,
        /// <summary>ライブ監視2</summary>
        LiveMonitor2,
        /// <summary>ライブ監視3</summary>
        LiveMonitor3,
        /// <summary>ライブ監視4</summary>
        LiveMonitor4,
        /// <summary>マップ監視</summary>
        MapMonitor,
        /// <summary>検索画面</summary>
        SearchScreen,
        /// <summary>プラグイン監視</summary>
        PluginMonitor,
    }
}
