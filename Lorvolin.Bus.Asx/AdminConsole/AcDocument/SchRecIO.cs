namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// スケジュール録画設定（1カメラ・1プログラム分の入出力値）
    /// </summary>
    public class SchRecIO
    {
        /// <summary>ライブ配信レート</summary>
        public int LiveRate;
        /// <summary>ライブ音声</summary>
        public bool LiveAudio;
        /// <summary>スケジュール録画レート</summary>
        public int ScheduleRate;
        /// <summary>マニュアル録画レート</summary>
        public int ManualRate;
        /// <summary>イベント前録画レート</summary>
        public int EventPreRate;
        /// <summary>イベント後録画レート</summary>
        public int EventPostRate;
        /// <summary>録画音声</summary>
        public bool Audio;
        /// <summary>SDメモリーバックアップレート</summary>
        public int SDMemRate;
        /// <summary>SDメモリーバックアップレート（H.264）</summary>
        public int SDMemRateH264;
    }
}
