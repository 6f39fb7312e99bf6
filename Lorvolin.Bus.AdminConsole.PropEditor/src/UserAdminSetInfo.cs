/*
 * Groups the panel, index label and camera-control combo box of one item row, so the row can be
 * passed around and reached as a unit. Build one empty and assign the controls through the
 * properties, or pass all three to the three-argument constructor. The class only holds the
 * references; it neither creates nor disposes the controls.
 */
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.PropEditor;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    public class UserAdminSetInfo
    {
        //startsuppress LongElixirLab
        protected Panel m_panelItem = null;
        protected Label m_labelCamIndex = null;
        protected ComboBoxExt m_comboCamCtrl = null;
        //endsuppress LongElixirLab
        //----------------------------------------------------------------

        public Panel PanelItem
        {
            get { return m_panelItem; }
            set { m_panelItem = value; }
        }

        public Label LabelCamIndex
        {
            get { return m_labelCamIndex; }
            set { m_labelCamIndex = value; }
        }

        public ComboBoxExt ComboCamCtrl
        {
            get { return m_comboCamCtrl; }
            set { m_comboCamCtrl = value; }
        }

        //----------------------------------------------------------------
        public UserAdminSetInfo()
        {
        }
        /// <summary>
        /// Stores the given references as they are, with no null checks, so a null argument leaves
        /// that property null.
        /// </summary>
        public UserAdminSetInfo(
              Panel pnItem,
              Label lbCamIndex,
              ComboBoxExt cbCamCtrl)
        {
            m_panelItem = pnItem;
            m_labelCamIndex = lbCamIndex;
            m_comboCamCtrl = cbCamCtrl; // カメラ制御
        }

    }
}
