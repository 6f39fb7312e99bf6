/*
 * Bundles references to the Windows Forms controls that make up one row of a time-table editor: a
 * base panel, a period label, and a panel with combo boxes for each setting. The settings appear
 * in the same order as the values of TimeTableSetInfo: four time combos, then program, event and
 * five flags, one combo each. The class neither creates nor disposes controls and never checks
 * them for null; it only stores references so code elsewhere can reach one row's controls as a
 * unit.
 */
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class TimeTblItemInfo
    { 
        /// <summary>
        /// Every property here is a plain pass-through to its protected field, so assigning a
        /// control does not add it to any panel or form.
        /// </summary>
        public Panel PanelBase
        { get { return m_panelBase; } set { m_panelBase = value; } }
        public AcForms.LabelExt LabelPeriod
        { get { return m_labelPeriod; } set { m_labelPeriod = value; } }

        public Panel PanelTime
        { get { return m_panelTime; } set { m_panelTime = value; } }
        /// <summary>
        /// Start and end are each split over two combos, so a period such as 08:30 to 17:00 needs
        /// all four set.
        /// </summary>
        public AcForms.ComboBoxExt ComboTimeStartHour
        { get { return m_comboTimeStartHour; } set { m_comboTimeStartHour = value; } }
        public AcForms.ComboBoxExt ComboTimeStartMinute
        { get { return m_comboTimeStartMinute; } set { m_comboTimeStartMinute = value; } }
        public AcForms.ComboBoxExt ComboTimeEndHour
        { get { return m_comboTimeEndHour; } set { m_comboTimeEndHour = value; } }
        public AcForms.ComboBoxExt ComboTimeEndMinute
        { get { return m_comboTimeEndMinute; } set { m_comboTimeEndMinute = value; } }
        
        /// <summary>
        /// From here each setting has its own panel and combo, stored separately, so replacing one
        /// through its property leaves the other unchanged.
        /// </summary>
        public Panel PanelPgm
        { get { return m_panelPgm; } set { m_panelPgm = value; } }
        public AcForms.ComboBoxExt ComboPgm
        { get { return m_comboPgm; } set { m_comboPgm = value; } }

        public Panel PanelEvent
        { get { return m_panelEvent; } set { m_panelEvent = value; } }
        public AcForms.ComboBoxExt ComboEvent
        { get { return m_comboEvent; } set { m_comboEvent = value; } }

        public Panel PanelFtpSend
        { get { return m_panelFtpSend; } set { m_panelFtpSend = value; } }
        public AcForms.ComboBoxExt ComboFtpSend
        { get { return m_comboFtpSend; } set { m_comboFtpSend = value; } }

        public Panel PanelFtpAlm
        { get { return m_panelFtpAlm; } set { m_panelFtpAlm = value; } }
        public AcForms.ComboBoxExt ComboFtpAlm
        { get { return m_comboFtpAlm; } set { m_comboFtpAlm = value; } }

        public Panel PanelAlmMsg
        { get { return m_panelAlmMsg; } set { m_panelAlmMsg = value; } }
        public AcForms.ComboBoxExt ComboAlmMsg
        { get { return m_comboAlmMsg; } set { m_comboAlmMsg = value; } }

        public Panel PanelPanaAlm
        { get { return m_panelPanaAlm; } set { m_panelPanaAlm = value; } }
        public AcForms.ComboBoxExt ComboPanaAlm
        { get { return m_comboPanaAlm; } set { m_comboPanaAlm = value; } }

        public Panel PanelAlmMail
        { get { return m_panelAlmMail; } set { m_panelAlmMail = value; } }
        public AcForms.ComboBoxExt ComboAlmMail
        { get { return m_comboAlmMail; } set { m_comboAlmMail = value; } }        

        /// <summary>
        /// All references start null and stay null until assigned, so using a property early, for
        /// example reading ComboPgm.SelectedIndex, throws a NullReferenceException.
        /// </summary>
        protected Panel m_panelBase = null;
        protected AcForms.LabelExt m_labelPeriod = null;
        protected Panel m_panelTime = null;
        protected AcForms.ComboBoxExt m_comboTimeStartHour = null;
        protected AcForms.ComboBoxExt m_comboTimeStartMinute = null;
        protected AcForms.ComboBoxExt m_comboTimeEndHour = null;
        protected AcForms.ComboBoxExt m_comboTimeEndMinute = null;

        protected Panel m_panelPgm = null;
        protected AcForms.ComboBoxExt m_comboPgm = null;

        protected Panel m_panelEvent = null;
        protected AcForms.ComboBoxExt m_comboEvent = null;

        protected Panel m_panelFtpSend = null;
        protected AcForms.ComboBoxExt m_comboFtpSend = null;

        protected Panel m_panelFtpAlm = null;
        protected AcForms.ComboBoxExt m_comboFtpAlm = null;

        protected Panel m_panelAlmMsg = null;
        protected AcForms.ComboBoxExt m_comboAlmMsg = null;

        protected Panel m_panelPanaAlm = null;
        protected AcForms.ComboBoxExt m_comboPanaAlm = null;

        protected Panel m_panelAlmMail = null;
        protected AcForms.ComboBoxExt m_comboAlmMail = null;


        /// <summary>
        /// Leaves every control reference null; the caller must fill them through the properties
        /// before the row is used.
        /// </summary>
        public TimeTblItemInfo()
        {
        }

        /// <summary>
        /// Takes 21 controls in order: base panel, label, time panel, four time combos, then seven
        /// panel and combo pairs. Many arguments share a type, so two swapped combos still compile
        /// and bind the wrong control to a setting.
        /// </summary>
        public TimeTblItemInfo(
              Panel pnBase, AcForms.LabelExt lbPeriod
            , Panel pnTime, AcForms.ComboBoxExt cbStartHour, AcForms.ComboBoxExt cbStartMinute, AcForms.ComboBoxExt cbEndHour, AcForms.ComboBoxExt cbEndMinute
            , Panel pnPgm, AcForms.ComboBoxExt cbPgm
            , Panel pnEveMode, AcForms.ComboBoxExt cbEveMode
            , Panel pnFtpSend, AcForms.ComboBoxExt cbFtpSend
            , Panel pnFtpAlm, AcForms.ComboBoxExt cbFtpAlm
            , Panel pnAlmMsg, AcForms.ComboBoxExt cbAlmMsg
            , Panel pnPanaAlm, AcForms.ComboBoxExt cbPanaAlm
            , Panel pnAlmMail, AcForms.ComboBoxExt cbAlmMail
            )
        {
            m_panelBase = pnBase;
            // Goes through the property where the other lines write fields directly; the setter
            // only stores the value, so the result is the same.
            LabelPeriod = lbPeriod;

            m_panelTime = pnTime;
            m_comboTimeStartHour = cbStartHour;
            m_comboTimeStartMinute = cbStartMinute;
            m_comboTimeEndHour = cbEndHour;
            m_comboTimeEndMinute = cbEndMinute;

            m_panelPgm = pnPgm;
            m_comboPgm = cbPgm;

            // The event-mode arguments fill the PanelEvent and ComboEvent slots.
            m_panelEvent = pnEveMode;
            m_comboEvent = cbEveMode;

            m_panelFtpSend = pnFtpSend;
            m_comboFtpSend = cbFtpSend;

            m_panelFtpAlm = pnFtpAlm;
            m_comboFtpAlm = cbFtpAlm;

            m_panelAlmMsg = pnAlmMsg;
            m_comboAlmMsg = cbAlmMsg;

            m_panelPanaAlm = pnPanaAlm;
            m_comboPanaAlm = cbPanaAlm;

            m_panelAlmMail = pnAlmMail;
            m_comboAlmMail = cbAlmMail;
        }
    }
}
