namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブモニタの情報
    /// </summary>
    public static class LiveMonitorInfo
    {
        /// <summary>
        /// ライブモニタの種類(_LiveMonitorIdx / _LiveMonitorIPIdx の値)
        /// </summary>
        public enum LiveMonitorType
        {
            /// <summary>先頭のライブ専用モニタ(運用クライアントの補助)</summary>
            LiveMonitorIPAssist = 0,
            /// <summary>マルチ画面のライブ</summary>
            LiveMonitorIPMulti = 10,
            /// <summary>マルチ画面でないライブ</summary>
            LiveMonitorIPNonMulti = 11,
        }
    }
}
