/*
 * Two plain holder classes for a time-table editor. TimeTblItemInfo gathers the controls of one
 * time-table row: a base panel, a period label, start and end hour and minute combos, and a panel
 * and combo pair for each of program, event, FTP alarm, alarm message, Melbetec alarm and alarm
 * mail. TimeTableSetInfo carries the values for one row in matching order: the four time parts, a
 * program number and five flags. Neither class holds logic, and every property reads or writes its
 * field directly, so instances are filled by the constructors or setters and read back by other
 * code.
 */
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;


namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    #region 時刻表情報クラス

    /// <summary>
    /// The parameterless constructor leaves every reference null, so code using an instance built
    /// that way must assign each control before touching it.
    /// </summary>
    public class TimeTblItemInfo
    {
        #region メンバ変数

        protected Panel m_panelBase = null;
        protected LabelExt m_labelPeriod = null;

        /// <summary>
        /// Each setting below is kept as a panel plus a combo box, stored as separate references.
        /// Nothing here ties the combo to its panel, so callers must pass matching pairs.
        /// </summary>
        protected Panel m_panelTime = null;
        protected ComboBoxExt m_comboTimeStartHour = null;
        protected ComboBoxExt m_comboTimeStartMinute = null;
        protected ComboBoxExt m_comboTimeEndHour = null;
        protected ComboBoxExt m_comboTimeEndMinute = null;

        //Program
        protected Panel m_panelPgm = null;
        protected ComboBoxExt m_comboPgm = null;

        protected Panel m_panelEvent = null;
        protected ComboBoxExt m_comboEvent = null;
        protected Panel m_panelAlmMsg = null;
        protected ComboBoxExt m_comboAlmMsg = null;
        /// <summary>
        /// The FTP alarm fields are declared after the alarm message pair, but this class's
        /// constructor takes the FTP alarm arguments first, as TimeTableSetInfo does. Follow the
        /// parameter names rather than field order when adding a setting.
        /// </summary>
        protected Panel m_panelFtpAlm = null;
        protected ComboBoxExt m_comboFtpAlm = null;

        //Melbetec-alarm
        protected Panel m_panelMelbetecAlm = null;
        protected ComboBoxExt m_comboMelbetecAlm = null;
        protected Panel m_panelAlmMail = null;
        protected ComboBoxExt m_comboAlmMail = null;

        #endregion

        #region プロパティ

        /// <summary>
        /// Property setters only replace the stored reference and do not add or remove controls on
        /// any form, so swapping a control here leaves the old one where it was placed.
        /// </summary>
        public Panel PanelBase
        {
            get { return m_panelBase; }
            set { m_panelBase = value; }
        }

        public LabelExt LabelPeriod
        {
            get { return m_labelPeriod; }
            set { m_labelPeriod = value; }
        }

        public Panel PanelTime
        {
            get { return m_panelTime; }
            set { m_panelTime = value; }
        }

        public ComboBoxExt ComboTimeStartHour
        {
            get { return m_comboTimeStartHour; }
            set { m_comboTimeStartHour = value; }
        }

        public ComboBoxExt ComboTimeStartMinute
        {
            get { return m_comboTimeStartMinute; }
            set { m_comboTimeStartMinute = value; }
        }

        public ComboBoxExt ComboTimeEndHour
        {
            get { return m_comboTimeEndHour; }
            set { m_comboTimeEndHour = value; }
        }

        public ComboBoxExt ComboTimeEndMinute
        {
            get { return m_comboTimeEndMinute; }
            set { m_comboTimeEndMinute = value; }
        }

        public Panel PanelPgm
        {
            get { return m_panelPgm; }
            set { m_panelPgm = value; }
        }
        public ComboBoxExt ComboPgm
        {
            get { return m_comboPgm; }
            set { m_comboPgm = value; }
        }

        public Panel PanelEvent
        {
            get { return m_panelEvent; }
            set { m_panelEvent = value; }
        }

        public ComboBoxExt ComboEvent
        {
            get { return m_comboEvent; }
            set { m_comboEvent = value; }
        }

        public Panel PanelFtpAlm
        {
            get { return m_panelFtpAlm; }
            set { m_panelFtpAlm = value; }
        }

        public ComboBoxExt ComboFtpAlm
        {
            get { return m_comboFtpAlm; }
            set { m_comboFtpAlm = value; }
        }

        public Panel PanelAlmMsg
        {
            get { return m_panelAlmMsg; }
            set { m_panelAlmMsg = value; }
        }

        public ComboBoxExt ComboAlmMsg
        {
            get { return m_comboAlmMsg; }
            set { m_comboAlmMsg = value; }
        }

        public Panel PanelMelbetecAlm
        {
            get { return m_panelMelbetecAlm; }
            set { m_panelMelbetecAlm = value; }
        }

        public ComboBoxExt ComboMelbetecAlm
        {
            get { return m_comboMelbetecAlm; }
            set { m_comboMelbetecAlm = value; }
        }

        public Panel PanelAlmMail
        {
            get { return m_panelAlmMail; }
            set { m_panelAlmMail = value; }
        }

        public ComboBoxExt ComboAlmMail
        {
            get { return m_comboAlmMail; }
            set { m_comboAlmMail = value; }
        }

        #endregion



        #region 初期化
        
        // 引数無のコンストラクタ
        public TimeTblItemInfo()
        {

        }

        // その他コンストラクタ
        public TimeTblItemInfo
        (
              Panel pnBase
            , LabelExt lbPeriod
            , Panel pnTime
            , ComboBoxExt cbStartHour
            , ComboBoxExt cbStartMinute
            , ComboBoxExt cbEndHour
            , ComboBoxExt cbEndMinute
            , Panel pnPgm
            , ComboBoxExt cbPgm
            , Panel pnEveMode
            , ComboBoxExt cbEveMode
            , Panel pnFtpAlm
            , ComboBoxExt cbFtpAlm
            , Panel pnAlmMsg
            , ComboBoxExt cbAlmMsg
            , Panel pnMelbetecAlm
            , ComboBoxExt cbMelbetecAlm
            , Panel pnAlmMail
            , ComboBoxExt cbAlmMail
        )
        {
            m_panelBase = pnBase;
            // This line goes through the LabelPeriod property rather than the field, but the
            // setter only stores the value, so the effect matches the other assignments.
            LabelPeriod = lbPeriod;
            m_panelTime = pnTime;
            m_comboTimeStartHour = cbStartHour;
            m_comboTimeStartMinute = cbStartMinute;
            m_comboTimeEndHour = cbEndHour;
            m_comboTimeEndMinute = cbEndMinute;

            m_panelPgm = pnPgm;          //Program
            m_comboPgm = cbPgm;          //Program

            m_panelEvent = pnEveMode;
            m_comboEvent = cbEveMode;
            m_panelFtpAlm = pnFtpAlm;
            m_comboFtpAlm = cbFtpAlm;
            m_panelAlmMsg = pnAlmMsg;
            m_comboAlmMsg = cbAlmMsg;

            // Arguments are stored as given, with no null checks, so any of them may be null after
            // construction.
            m_panelMelbetecAlm = pnMelbetecAlm;  //Melbetec-alarm
            m_comboMelbetecAlm = cbMelbetecAlm;  //Melbetec-alarm
            m_panelAlmMail = pnAlmMail;  //Melbetec-alarm
            m_comboAlmMail = cbAlmMail;  //Melbetec-alarm
        }

        #endregion  // 初期化

    }

    #endregion  // 時刻表情報クラス


    #region 時刻表設定情報クラス

    /// <summary>
    /// Holds values rather than controls. A new instance with no arguments has -1 in every int
    /// field and false in every flag.
    /// </summary>
    public class TimeTableSetInfo
    {
        #region メンバ変数

        /// <summary>
        /// Hour and minute are kept as separate ints for start and end. For example, 08:30 to 17:00
        /// is StartHour 8, StartMinute 30, EndHour 17 and EndMinute 0. No range check is made, so
        /// -1 stays until a caller sets a value.
        /// </summary>
        protected int m_startHour = -1;
        protected int m_startMinute = -1;
        protected int m_endHour = -1;
        protected int m_endMinute = -1;
        /// <summary>
        /// Program holds the number passed as programId in the full constructor, and like the time
        /// fields it starts at -1.
        /// </summary>
        protected int m_program = -1;
        /// <summary>
        /// The five flags line up by name with the five option pairs of TimeTblItemInfo, from event
        /// through alarm mail.
        /// </summary>
        protected bool m_event = false;
        protected bool m_ftpAlarm = false;
        protected bool m_alarmMsg = false;
        protected bool m_melbetecAlarm = false;
        protected bool m_alarmMail = false;

        #endregion

        #region プロパティ

        public int StartHour
        {
            get { return m_startHour; }
            set { m_startHour = value; }
        }

        public int StartMinute
        {
            get { return m_startMinute; }
            set { m_startMinute = value; }
        }

        public int EndHour
        {
            get { return m_endHour; }
            set { m_endHour = value; }
        }

        public int EndMinute
        {
            get { return m_endMinute; }
            set { m_endMinute = value; }
        }

        /// <summary>
        /// Setters accept any int, including negative values, so checks on hours, minutes or
        /// program number belong to the caller.
        /// </summary>
        public int Program
        {
            get { return m_program; }
            set { m_program = value; }
        }

        public bool Event
        {
            get { return m_event; }
            set { m_event = value; }
        }


        public bool FtpAlarm
        {
            get { return m_ftpAlarm; }
            set { m_ftpAlarm = value; }
        }

        public bool AlarmMsg
        {
            get { return m_alarmMsg; }
            set { m_alarmMsg = value; }
        }

        public bool MelbetecAlarm
        {
            get { return m_melbetecAlarm; }
            set { m_melbetecAlarm = value; }
        }

        public bool AlarmMail
        {
            get { return m_alarmMail; }
            set { m_alarmMail = value; }
        }

        #endregion


        #region 初期化
        
        // 引数無のコンストラクタ
        public TimeTableSetInfo()
        {

        }

        // その他コンストラクタ
        public TimeTableSetInfo
        (
            int startHour
          , int startMinute
          , int endHour
          , int endMinute
          , int programId
          , bool eventMode
          , bool ftpAlarm
          , bool alarmMsg
          , bool melbetecAlarm
          , bool alarmMail
        )
        {
            // Copies each argument unchanged. eventMode lands in m_event and programId in
            // m_program, and these are the only parameters whose names differ from their fields.
            m_startHour   = startHour;
            m_startMinute = startMinute;
            m_endHour     = endHour;
            m_endMinute   = endMinute;
            m_program     = programId;
            m_event       = eventMode;
            m_ftpAlarm    = ftpAlarm;
            m_alarmMsg    = alarmMsg;
            // The ten values are positional and the five bools sit next to each other, so swapping
            // two flag arguments compiles without error; match them to parameter names at each
            // call.
            m_melbetecAlarm   = melbetecAlarm;
            m_alarmMail   = alarmMail;
        }

        #endregion  // 初期化
    }

    #endregion  // 時刻表設定情報クラス

}
