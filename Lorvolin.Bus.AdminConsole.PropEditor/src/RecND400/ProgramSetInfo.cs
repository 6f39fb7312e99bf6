namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// プログラム情報
	/// </summary>
	public class ProgramSetInfo
	{
		/// <summary>
		/// 表示するか
		/// </summary>
		public bool IsDisplay { set { m_display = value; } get { return m_display; } }

		/// <summary>
		/// 機種
		/// </summary>
		public int CamModel { set { m_camModel = value; } get { return m_camModel; } }

		/// <summary>
		/// 圧縮方式
		/// </summary>
		public int CamCompress { set { m_camCompress = value; } get { return m_camCompress; } }

        //アドマイND400（V3.3）では機種が未登録場合（アドレコで登録したネットカメラはアドマイではModelが未登録のため）圧縮方式に-1が入るため表示上は対応のない値とみなしありえない値としている
        public int CamCompressUnknownModel { set { m_camCompressUnknownModel = value; } get { return m_camCompressUnknownModel; } }

        /// <summary>
        /// ライブ録画レート
        /// </summary>
        public int LiveRate { set { m_rateLive = value; } get { return m_rateLive; } }

        /// <summary>
        /// ライブ音声
        /// </summary>
        public bool LiveAudio { set { m_audioLive = value; } get { return m_audioLive; } }

        /// <summary>
        /// 手動録画
        /// </summary>
        public int ManualRate { set { m_rateManual = value; } get { return m_rateManual; } }

        /// <summary>
        /// 予約録画
        /// </summary>
        public int ScheduleRate { set { m_rateSchedule = value; } get { return m_rateSchedule; } }

        /// <summary>
        /// イベント録画(録画遡り) 録画レート
        /// </summary>
        public int EvtPreRate { set { m_rateEvtPre = value; } get { return m_rateEvtPre; } }

        /// <summary>
        /// イベント録画(録画遡り) 遡る秒数
        /// </summary>
        public int EvtPreTime { set { m_timeEvtPre = value; } get { return m_timeEvtPre; } }

        /// <summary>
        /// イベント録画(録画延長) 録画レート
        /// </summary>
        public int EvtPostRate { set { m_rateEvtPost = value; } get { return m_rateEvtPost; } }

        /// <summary>
        /// イベント録画(録画延長) 延長秒数
        /// </summary>
        public int EvtPostTime { set { m_timeEvtPost = value; } get { return m_timeEvtPost; } }

        /// <summary>
        /// 音声録音
        /// </summary>
        public bool AudioRec { set { m_audioRec = value; } get { return m_audioRec; } }

        /// <summary>
        /// SDカード記録レート
        /// </summary>
        public int SdRate { set { m_rateSd = value; } get { return m_rateSd; } }

        /// <summary>
        /// A new instance is hidden until GetRecordingRate finds a camera ID for it.
        /// </summary>
        protected bool m_display = false;
        /// <summary>
        /// 機種
        /// </summary>
        protected int m_camModel = -1;
        /// <summary>
        /// 圧縮方式
        /// </summary>
        protected int m_camCompress = -1;
		/// <summary>
		/// Stays -1 unless a 999999 camera reads 1 from array 440, in which case GetRecordingRate
		/// sets it to 6. WriteRecordingRate checks only for 6.
		/// </summary>
		protected int m_camCompressUnknownModel = -1;
        /// <summary>
        /// ライブ録画レート
        /// </summary>
        protected int m_rateLive = -1;
        /// <summary>
        /// ライブ音声
        /// </summary>
        protected bool m_audioLive = false;
        /// <summary>
        /// 手動録画
        /// </summary>
        protected int m_rateManual = -1;
        /// <summary>
        /// 予約録画
        /// </summary>
        protected int m_rateSchedule = -1;
        /// <summary>
        /// イベント録画(録画遡り) 録画レート
        /// </summary>
        protected int m_rateEvtPre = -1;
        /// <summary>
        /// イベント録画(録画遡り) 遡る秒数
        /// </summary>
        protected int m_timeEvtPre = -1;
        /// <summary>
        /// イベント録画(録画延長) 録画レート
        /// </summary>
        protected int m_rateEvtPost = -1;
        /// <summary>
        /// イベント録画(録画延長) 延長秒数
        /// </summary>
        protected int m_timeEvtPost = -1;
        /// <summary>
        /// 音声録音
        /// </summary>
        protected bool m_audioRec = false;
        /// <summary>
        /// SDカード記録レート
        /// </summary>
        protected int m_rateSd = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgramSetInfo() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="camModel">機種</param>
        /// <param name="camCompress">圧縮方式</param>
        /// <param name="rateLive">ライブ _ 録画レート</param>
        /// <param name="audioLive">ライブ音声</param>
        /// <param name="rateManual">手動録画</param>
        /// <param name="rateSchedule">予約録画</param>
        /// <param name="rateEvtPre">イベント録画(遡る) _ 録画レート</param>
        /// <param name="timeEvtPre">イベント録画(遡る) _ 秒数</param>
        /// <param name="rateEvtPost">イベント録画(延長) _ 録画レート</param>
        /// <param name="timeEvtPost">イベント録画(延長) _ 秒数</param>
        /// <param name="audioRec">音声録音</param>
        /// <param name="rateSd">SDカード記録レート</param>
        public ProgramSetInfo(int camModel, int camCompress, int rateLive, bool audioLive, int rateManual, int rateSchedule,
                int rateEvtPre, int timeEvtPre, int rateEvtPost, int timeEvtPost, bool audioRec, int rateSd)
        {
            // This constructor leaves IsDisplay false and CamCompressUnknownModel at -1, so such
            // an instance is skipped by the list and by saving until IsDisplay is set.
            m_camModel = camModel;
            m_camCompress = camCompress;
            m_rateLive = rateLive;
            m_audioLive = audioLive;
            m_rateManual = rateManual;
            m_rateSchedule = rateSchedule;
            m_rateEvtPre = rateEvtPre;
            m_timeEvtPre = timeEvtPre;
            m_rateEvtPost = rateEvtPost;
            m_timeEvtPost = timeEvtPost;
            m_audioRec = audioRec;
            m_rateSd = rateSd;
        }
    }
}
