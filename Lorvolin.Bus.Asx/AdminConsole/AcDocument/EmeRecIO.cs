namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// 緊急録画設定（1カメラ分の入出力値）
    /// </summary>
    public class EmeRecIO
    {
        /// <summary>録画レート</summary>
        public int RecRate;
        /// <summary>録画音声</summary>
        public bool Audio;
        /// <summary>SDメモリーバックアップレート</summary>
        public int SDMemRate;
        /// <summary>SDメモリーバックアップレート（H.264）</summary>
        public int SDMemRateH264;
    }
}
