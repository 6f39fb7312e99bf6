/*
 * Carries the scheduled-recording settings registered for one camera. It pairs an
 * AcDocument.SchRecIO value with integer model, compression and pre/post recording times. All
 * integers start at -1. The three-argument constructor copies selected SchRecIO members one by one
 * and takes the two recording times as separate arguments.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class RegistCamInfoSch2
    {
        /// <summary>
        /// Has no initializer in this class. SchRecIO hands out and replaces this stored value
        /// directly.
        /// </summary>
        protected AcDocument.SchRecIO m_valSchRec;
        public AcDocument.SchRecIO SchRecIO
        {
            get
            {
                return m_valSchRec;
            }
            set
            {
                m_valSchRec = value;
            }
        }
        /// <summary>
        /// Model, Compress and ModelComp are not set by either constructor, so they read -1 until
        /// assigned.
        /// </summary>
        public int Model
        {
            set
            {
                m_Model = value;
            }
            get
            {
                return m_Model;
            }
        }
        public int Compress
        {
            set
            {
                m_Comp = value;
            }
            get
            {
                return m_Comp;
            }
        }
        public int ModelComp
        {
            set
            {
                m_ModelComp = value;
            }
            get
            {
                return m_ModelComp;
            }
        }
        /// <summary>
        /// The constructor fills this from its vPostRecTime argument, not from the SchRecIO value.
        /// </summary>
        public int PostRecTime
        {
            set
            {
                m_PostRecTime = value;
            }
            get
            {
                return m_PostRecTime;
            }
        }
        public int PreRecTime
        {
            set
            {
                m_PreRecTime = value;
            }
            get
            {
                return m_PreRecTime;
            }
        }
        /// <summary>
        /// Each integer field starts at -1, set by its initializer before any constructor body
        /// runs.
        /// </summary>
        protected int m_Model = -1;
        protected int m_Comp = -1;
        protected int m_ModelComp = -1;
        protected int m_SdRec = -1;
        protected int m_PostRecTime = -1;
        protected int m_PostRecRate = -1;
        protected int m_PreRecTime = -1;
        protected int m_PreRecRate = -1;
        protected int m_SchRec = -1;
        protected int m_ManRec = -1;
        protected int m_LiveRate = -1;
        protected int m_LiveAudio = -1;
        protected int m_RecAudio = -1;
        public RegistCamInfoSch2()
        {
        }

        /// <summary>
        /// The chained this() runs the empty constructor first; the field initializers have already
        /// run by then. The body then copies exactly nine members from vSchRec into m_valSchRec:
        /// the live, manual, schedule, event and SD rates plus the audio values. Any other member
        /// of m_valSchRec is left as it was. The two times go through the property setters, so
        /// PreRecTime reads vPreRecTime and PostRecTime reads vPostRecTime.
        /// </summary>
        public RegistCamInfoSch2(
            AcDocument.SchRecIO vSchRec,
            int vPreRecTime,
            int vPostRecTime
            ) : this()
        {
            m_valSchRec.LiveRate = vSchRec.LiveRate;
            m_valSchRec.LiveAudio = vSchRec.LiveAudio;
            m_valSchRec.ManualRate = vSchRec.ManualRate;
            m_valSchRec.ScheduleRate = vSchRec.ScheduleRate;
            m_valSchRec.EventPreRate = vSchRec.EventPreRate;
            m_valSchRec.EventPostRate = vSchRec.EventPostRate;
            m_valSchRec.Audio = vSchRec.Audio;
            m_valSchRec.SDMemRate = vSchRec.SDMemRate;
            m_valSchRec.SDMemRateH264 = vSchRec.SDMemRateH264;
            PostRecTime = vPostRecTime;
            PreRecTime = vPreRecTime;
        }
    }
}
