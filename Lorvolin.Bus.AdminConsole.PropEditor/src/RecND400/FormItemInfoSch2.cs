/*
 * Groups the Windows Forms controls that make up one row of the recording-settings editor so they
 * can be handed around as a single object. The row consists of two panels, three LabelExt labels
 * and ten ComboBoxExt drop-downs. Each control can be supplied all at once through the full
 * constructor, or one by one through the properties after using the empty constructor. The class
 * only keeps references: it never creates, lays out, hooks events on or disposes the controls, so
 * the owning form stays responsible for them.
 */
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public class FormItemInfoSch2
    {
        /// <summary>
        /// Panel for the model part of the row. The full constructor fills it from its pnItem
        /// argument.
        /// </summary>
        public Panel PanelItemModel
        {
            get
            {
                return m_PanelItemModel;
            }
            set
            {
                m_PanelItemModel = value;
            }
        }
        /// <summary>
        /// Panel for the compression part of the row. The full constructor fills it from
        /// pnItemComp.
        /// </summary>
        public Panel PanelItemComp
        {
            get
            {
                return m_PanelItemComp;
            }
            set
            {
                m_PanelItemComp = value;
            }
        }
        /// <summary>
        /// The three labels sit beside the two panels. The setters swap only the stored reference
        /// and do not touch the control's text or parent.
        /// </summary>
        public LabelExt LabelCh
        {
            get
            {
                return m_labelCh;
            }
            set
            {
                m_labelCh = value;
            }
        }
        public LabelExt LabelModel
        {
            get
            {
                return m_labelModel;
            }
            set
            {
                m_labelModel = value;
            }
        }
        public LabelExt LabelComp
        {
            get
            {
                return m_labelComp;
            }
            set
            {
                m_labelComp = value;
            }
        }
        /// <summary>
        /// The ten combo properties follow the same pattern. Each getter returns whatever reference
        /// was last stored, or null if none was, so callers must check for null before reading a
        /// selection.
        /// </summary>
        public ComboBoxExt ComboSdRec
        {
            get
            {
                return m_comboSdRec;
            }
            set
            {
                m_comboSdRec = value;
            }
        }
        public ComboBoxExt ComboPostRecTime
        {
            get
            {
                return m_comboPostRecTime;
            }
            set
            {
                m_comboPostRecTime = value;
            }
        }
        public ComboBoxExt ComboPostRecRate
        {
            get
            {
                return m_comboPostRecRate;
            }
            set
            {
                m_comboPostRecRate = value;
            }
        }
        public ComboBoxExt ComboPreRecTime
        {
            get
            {
                return m_comboPreRecTime;
            }
            set
            {
                m_comboPreRecTime = value;
            }
        }
        public ComboBoxExt ComboPreRecRate
        {
            get
            {
                return m_comboPreRecRate;
            }
            set
            {
                m_comboPreRecRate = value;
            }
        }
        public ComboBoxExt ComboSchRec
        {
            get
            {
                return m_comboSchRec;
            }
            set
            {
                m_comboSchRec = value;
            }
        }
        public ComboBoxExt ComboManRec
        {
            get
            {
                return m_comboManRec;
            }
            set
            {
                m_comboManRec = value;
            }
        }
        public ComboBoxExt ComboLiveRate
        {
            get
            {
                return m_comboLiveRate;
            }
            set
            {
                m_comboLiveRate = value;
            }
        }
        public ComboBoxExt ComboLiveAudio
        {
            get
            {
                return m_comboLiveAudio;
            }
            set
            {
                m_comboLiveAudio = value;
            }
        }
        public ComboBoxExt ComboRecAudio
        {
            get
            {
                return m_comboRecAudio;
            }
            set
            {
                m_comboRecAudio = value;
            }
        }
        /// <summary>
        /// The backing fields are protected, so a derived class can reach a control directly
        /// without going through its property. Each one starts as null.
        /// </summary>
        protected Panel m_PanelItemModel = null;
        protected Panel m_PanelItemComp = null;
        protected LabelExt m_labelCh = null;
        protected LabelExt m_labelModel = null;
        protected LabelExt m_labelComp = null;
        protected ComboBoxExt m_comboSdRec = null;
        protected ComboBoxExt m_comboPostRecTime = null;
        protected ComboBoxExt m_comboPostRecRate = null;
        protected ComboBoxExt m_comboPreRecTime = null;
        protected ComboBoxExt m_comboPreRecRate = null;
        protected ComboBoxExt m_comboSchRec = null;
        protected ComboBoxExt m_comboManRec = null;
        protected ComboBoxExt m_comboLiveRate = null;
        protected ComboBoxExt m_comboLiveAudio = null;
        protected ComboBoxExt m_comboRecAudio = null;
        /// <summary>
        /// Leaves every control reference null. The caller has to assign each property it intends
        /// to read.
        /// </summary>
        public FormItemInfoSch2()
        {
        }
        /// <summary>
        /// Stores the arguments position by position, with no null check, so any argument passed as
        /// null stays null. For example, passing null for cmRecAudio leaves ComboRecAudio returning
        /// null while the other fourteen are set.
        /// </summary>
        public FormItemInfoSch2(
            Panel pnItem,
            Panel pnItemComp,
            LabelExt lbCh,
            LabelExt lbModel,
            LabelExt lbComp,
            ComboBoxExt cmSdRec,
            ComboBoxExt cmPostRecTime,
            ComboBoxExt cmPostRecRate,
            ComboBoxExt cmPreRecTime,
            ComboBoxExt cmPreRecRate,
            ComboBoxExt cmSchRec,
            ComboBoxExt cmManRec,
            ComboBoxExt cmLiveRate,
            ComboBoxExt cmLiveAudio,
            ComboBoxExt cmRecAudio
            )
        {
            m_PanelItemModel = pnItem;
            m_PanelItemComp = pnItemComp;
            m_labelCh = lbCh;
            m_labelModel = lbModel;
            m_labelComp = lbComp;
            m_comboSdRec = cmSdRec;
            m_comboPostRecTime = cmPostRecTime;
            m_comboPostRecRate = cmPostRecRate;
            m_comboPreRecTime = cmPreRecTime;
            m_comboPreRecRate = cmPreRecRate;
            m_comboSchRec = cmSchRec;
            m_comboManRec = cmManRec;
            m_comboLiveRate = cmLiveRate;
            m_comboLiveAudio = cmLiveAudio;
            m_comboRecAudio = cmRecAudio;
        }
    }
}
