/*
 * Holds references to the controls that form one alarm-setting row (a panel, an index label, two
 * combo boxes and a preset text box); properties only read and write the matching private fields.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    using Lorvolin.Bus.AdminConsole.AcForms;
    using System.Windows.Forms;

    public class AlarmSetInfo
    {
        public Panel PanelItem
        {
            get { return m_panelItem; }
            set { m_panelItem = value; }
        }

        public LabelExt LabelIndex
        {
            get { return m_labelIndex; }
            set { m_labelIndex = value; }
        }

        public ComboBoxExt ComboRecCam
        {
            get { return m_comboRecCam; }
            set { m_comboRecCam = value; }
        }

        public TextBoxExt TxtPreset
        {
            get { return m_txtPreset; }
            set { m_txtPreset = value; }
        }

        public ComboBoxExt ComboOutTrm
        {
            get { return m_comboOutTrm; }
            set { m_comboOutTrm = value; }
        }

        /// <summary>
        /// All five start as null, and the parameterless constructor leaves them so, so each must
        /// be assigned through its setter before use.
        /// </summary>
        private Panel m_panelItem = null;
        private LabelExt m_labelIndex = null;
        private ComboBoxExt m_comboRecCam = null;
        private TextBoxExt m_txtPreset = null;
        private ComboBoxExt m_comboOutTrm = null;

        public AlarmSetInfo()
        {
        }

        /// <summary>
        /// Stores the given references as they are, with no null checks: the videoloss subclass
        /// passes null for cbOutTrm.
        /// </summary>
        public AlarmSetInfo(Panel pnItem, LabelExt lbIndex, ComboBoxExt cbRecCam, TextBoxExt txPreset, ComboBoxExt cbOutTrm)
        {
            m_panelItem = pnItem;
            m_labelIndex = lbIndex;
            m_comboRecCam = cbRecCam;
            m_txtPreset = txPreset;
            m_comboOutTrm = cbOutTrm;
        }
    }
}
