/*
 * Holds one time-table period as plain values: a start and end time split into hour and minute
 * numbers, a program number, an event flag and five on/off flags. Each property reads and writes
 * its protected field directly, with no range or ordering check, so an end time before the start
 * time or an hour outside 0 to 23 is stored as given.
 */
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class TimeTableSetInfo
    {
        #region 定義データ

        /// <summary>
        /// Times start at -1 rather than 0, so an instance built with the parameterless constructor
        /// can be told apart from one set to 00:00.
        /// </summary>
        protected int m_startHour     = -1;
        protected int m_startMinute   = -1;
        protected int m_endHour       = -1;
        protected int m_endMinute     = -1;

        /// <summary>
        /// Program also starts at -1, while the event flag and the five flags below default to
        /// false.
        /// </summary>
        protected int m_program   = -1;
        protected bool m_event    = false;

        protected bool m_ftpSend    = false;
        protected bool m_ftpAlarm   = false;
        protected bool m_alarmMsg   = false;
        protected bool m_panaAlarm  = false;
        protected bool m_alarmMail   = false;

        public int StartHour { get { return m_startHour; } set { m_startHour = value; } }
        public int StartMinute { get { return m_startMinute; } set { m_startMinute = value; } }

        public int EndHour { get { return m_endHour; } set { m_endHour = value; } }
        public int EndMinute { get { return m_endMinute; } set { m_endMinute = value; } }

        public int Program { get { return m_program; } set { m_program = value; } }
        public bool Event { get { return m_event; } set { m_event = value; } }

        public bool FtpSend { get { return m_ftpSend; } set { m_ftpSend = value; } }
        public bool FtpAlarm { get { return m_ftpAlarm; } set { m_ftpAlarm = value; } }
        public bool AlarmMsg { get { return m_alarmMsg; } set { m_alarmMsg = value; } }
        public bool PanaAlarm { get { return m_panaAlarm; } set { m_panaAlarm = value; } }
        public bool AlarmMail { get { return m_alarmMail; } set { m_alarmMail = value; } }


        #endregion

        public TimeTableSetInfo()
        {
        }

        /// <summary>
        /// Sets all eleven values in one step; the times are written to the fields and the rest
        /// through their properties, which has the same effect because those setters only store the
        /// value.
        /// </summary>
        public TimeTableSetInfo(
              int startHour, int startMinute, int endHour, int endMinute
            , int programId, bool eventMode, bool ftpSend, bool ftpAlarm, bool alarmMsg, bool panaAlarm, bool alarmMail
            )
        {
            m_startHour = startHour;
            m_startMinute = startMinute;

            m_endHour = endHour;
            m_endMinute = endMinute;

            this.Program = programId;
            this.Event = eventMode;
            
            this.FtpSend = ftpSend;
            this.FtpAlarm = ftpAlarm;
            this.AlarmMsg = alarmMsg;
            this.PanaAlarm = panaAlarm;
            this.AlarmMail = alarmMail;
        }

    }
}
