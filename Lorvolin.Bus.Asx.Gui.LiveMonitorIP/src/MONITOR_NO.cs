namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブ専用モニタ番号（0～3 はライブIPモニタ）
    /// </summary>
    public enum MONITOR_NO
    {
        /// <summary>ライブ専用モニタ（対面モニタ1）</summary>
        LIVE = MonitorIndex.FacingForm1,
        /// <summary>ライブ専用モニタ2（対面モニタ2）</summary>
        LIVE_2 = MonitorIndex.FacingForm2,
    }
}
