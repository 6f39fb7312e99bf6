/*
 * Holds one set of per-camera program settings as plain values. It covers the camera model and
 * compression, the live rate and audio flag, the manual and schedule rates, event pre/post rates
 * and times, the recording audio flag and the SD rate. Integer settings start at -1 and flags
 * start at false until something assigns them. The twelve-argument constructor fills every value
 * except IsDisplay and CamCompressUnknownModel, which keep their defaults unless set through their
 * properties.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class ProgramSetInfo2
    {
        /// <summary>
        /// The full constructor does not take this flag, so it stays false unless the setter is
        /// called.
        /// </summary>
        public bool IsDisplay
        {
            get
            {
                return m_display;
            }
            set
            {
                m_display = value;
            }
        }
        public int CamModel
        {
            get
            {
                return m_camModel;
            }
            set
            {
                m_camModel = value;
            }
        }
        public int CamCompress
        {
            get
            {
                return m_camCompress;
            }
            set
            {
                m_camCompress = value;
            }
        }
        /// <summary>
        /// Also missing from the full constructor's arguments, so after that constructor it still
        /// reads -1 until assigned.
        /// </summary>
        public int CamCompressUnknownModel
        {
            get
            {
                return m_camCompressUnknownModel;
            }
            set
            {
                m_camCompressUnknownModel = value;
            }
        }
        /// <summary>
        /// The setter stores any int unchecked, including negatives. A caller cannot tell the
        /// initial -1 apart from an explicitly stored -1.
        /// </summary>
        public int LiveRate
        {
            get
            {
                return m_rateLive;
            }
            set
            {
                m_rateLive = value;
            }
        }
        public bool LiveAudio
        {
            get
            {
                return m_audioLive;
            }
            set
            {
                m_audioLive = value;
            }
        }
        public int ManualRate
        {
            get
            {
                return m_rateManual;
            }
            set
            {
                m_rateManual = value;
            }
        }
        public int ScheduleRate
        {
            get
            {
                return m_rateSchedule;
            }
            set
            {
                m_rateSchedule = value;
            }
        }
        /// <summary>
        /// The event-related values come in rate/time pairs, before (EvtPre*) and after (EvtPost*).
        /// Each of the four is stored and returned independently, with no check that a pair is
        /// consistent.
        /// </summary>
        public int EvtPreRate
        {
            get
            {
                return m_rateEvtPre;
            }
            set
            {
                m_rateEvtPre = value;
            }
        }
        public int EvtPreTime
        {
            get
            {
                return m_timeEvtPre;
            }
            set
            {
                m_timeEvtPre = value;
            }
        }
        public int EvtPostRate
        {
            get
            {
                return m_rateEvtPost;
            }
            set
            {
                m_rateEvtPost = value;
            }
        }
        public int EvtPostTime
        {
            get
            {
                return m_timeEvtPost;
            }
            set
            {
                m_timeEvtPost = value;
            }
        }
        public bool AudioRec
        {
            get
            {
                return m_audioRec;
            }
            set
            {
                m_audioRec = value;
            }
        }
        /// <summary>
        /// Reads -1 until set, whether through the full constructor's rateSd argument or through
        /// this setter.
        /// </summary>
        public int SdRate
        {
            get
            {
                return m_rateSd;
            }
            set
            {
                m_rateSd = value;
            }
        }
        /// <summary>
        /// These initial values apply to both constructors because field initializers run before
        /// either constructor body.
        /// </summary>
        protected bool m_display = false;
        protected int m_camModel = -1;
        protected int m_camCompress = -1;
        protected int m_camCompressUnknownModel = -1;
        protected int m_rateLive = -1;
        protected bool m_audioLive = false;
        protected int m_rateManual = -1;
        protected int m_rateSchedule = -1;
        protected int m_rateEvtPre = -1;
        protected int m_timeEvtPre = -1;
        protected int m_rateEvtPost = -1;
        protected int m_timeEvtPost = -1;
        protected bool m_audioRec = false;
        protected int m_rateSd = -1;
        /// <summary>
        /// Keeps every initial value: all ints at -1, and IsDisplay, LiveAudio and AudioRec at
        /// false.
        /// </summary>
        public ProgramSetInfo2()
        {
        }
        /// <summary>
        /// Copies the twelve arguments straight into their fields without validation. For example,
        /// rateLive = 5 makes LiveRate read 5, while CamCompressUnknownModel still reads -1.
        /// </summary>
        public ProgramSetInfo2(
            int camModel,
            int camCompress,
            int rateLive,
            bool audioLive,
            int rateManual,
            int rateSchedule,
            int rateEvtPre,
            int timeEvtPre,
            int rateEvtPost,
            int timeEvtPost,
            bool audioRec,
            int rateSd
            )
        {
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
