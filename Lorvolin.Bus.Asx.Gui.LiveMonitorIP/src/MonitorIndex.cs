namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブモニタ番号（保守情報のレジストリキーの選択に使用）
    /// </summary>
    public enum MonitorIndex
    {
        /// <summary>1501IP ライブモニタ1</summary>
        Form1 = 1,
        /// <summary>1501IP ライブモニタ2</summary>
        Form2 = 2,
        /// <summary>1501IP ライブモニタ3</summary>
        Form3 = 3,
        /// <summary>1751IP 対面モニタ1</summary>
        FacingForm1 = 4,
        /// <summary>1751IP 対面モニタ2</summary>
        FacingForm2 = 5,
    }
}
