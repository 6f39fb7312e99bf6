/*
 * Edits the recorder's user table held in MainApp.PropRec. A list view shows the administrator as
 * its first row and then each filled user slot. Add and Edit open dialogs and write changed values
 * back, and Delete shifts slots down. PageRecUsrUser_Load reads the admin, user and camera-table
 * array lengths that every other handler uses, so it must run before the list or buttons are used.
 * DispUesrList rebuilds the rows from the store after each change and tags each row with its list
 * position, and SetLineHighlight uses that tag to reselect the row that was touched. Add and Edit
 * compare each field with the stored value and raise PropRec.IsChanged only on a difference.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// A settings page derived from CommonPageSetup whose handlers share the counts read in
    /// PageRecUsrUser_Load and the row Tags written by DispUesrList.
    /// </summary>
    public class PageRecUsrUser : CommonPageSetup
    {
        /// <summary>
        /// Word IDs passed to MainApp.WordCtrl.GetWord to fetch the page's localized texts;
        /// ErrInvalidValue and lblTitleError supply the message and title shown by SaveProperties.
        /// </summary>
        protected enum WordIds
        {
            Dummy = 0,
            SetUsr = 2282001,
            Add = 3000004,
            Edit = 3000005,
            Del = 3000006,
            ListViewNo = 2212010,
            lblUserName = 110213002,
            ListLevel = 111610005,
            lblTitleError = 110212002,
            ErrInvalidValue = 4200171
        }

        /// <summary>
        /// Size in pixels given to the add dialog in btnAdd_Click; the edit dialogs are shown
        /// without setting a size.
        /// </summary>
        protected enum FormSize
        {
            Dummy = 0,
            Height = 499,
            Width = 714
        }

        /// <summary>
        /// Column indices that match the order in which the constructor adds the three columns, so
        /// reordering either one breaks the width assignments.
        /// </summary>
        protected enum ListViewColNo
        {
            No = 0,				// No.
            UserName = 1,		// ユーザー名
            Level = 2			// レベル
        }

        /// <summary>
        /// Column widths in pixels; 50 + 245 + 245 = 540, which fits inside the 548-pixel-wide list
        /// set in InitializeComponent.
        /// </summary>
        protected enum ListViewSize
        {
            Dummy = 0,
            No = 50,
            UserName = 245,
            Level = 245
        }

        private System.Windows.Forms.Panel panelSetUsr;
        private System.Windows.Forms.Label labelListNum;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView lstVwSetUsr;
        private System.Windows.Forms.Label labelSetUsr;

        /// <summary>
        /// Total row capacity: after PageRecUsrUser_Load it holds the user-slot array length plus
        /// the admin count, e.g. 4 user slots + 1 admin = 5.
        /// </summary>
        protected int m_nMaxUserCnt = 0;
        /// <summary>
        /// Length of the admin array, read on Load; conversions between list rows and user slots
        /// subtract it.
        /// </summary>
        protected int m_nAdminCnt = 0;
        protected int m_ListCnt = 0;
        /// <summary>
        /// Number of camera tables, read on Load; it sizes every camera-part loop and old-value
        /// array, so those loops do nothing until Load has run.
        /// </summary>
        protected int m_nMaxCamTblCnt = 0;

        private System.ComponentModel.IContainer components = null;

        public PageRecUsrUser()
        {
            // InitializeComponent must run first because it creates the controls that the next
            // lines fill with localized text.
            InitializeComponent();

            labelSetUsr.Text = MainApp.WordCtrl.GetWord((UInt32)PageRecUsrUser.WordIds.SetUsr);
            btnAdd.Text = MainApp.WordCtrl.GetWord((UInt32)PageRecUsrUser.WordIds.Add);
            btnEdit.Text = MainApp.WordCtrl.GetWord((UInt32)PageRecUsrUser.WordIds.Edit);
            btnDel.Text = MainApp.WordCtrl.GetWord((UInt32)PageRecUsrUser.WordIds.Del);

            // Columns are added in ListViewColNo order (No, user name, level) so the width lines
            // below can index them by that enum.
            lstVwSetUsr.Columns.Add(MainApp.WordCtrl.GetWord((UInt32)WordIds.ListViewNo));
            lstVwSetUsr.Columns.Add(MainApp.WordCtrl.GetWord((UInt32)WordIds.lblUserName));
            lstVwSetUsr.Columns.Add(MainApp.WordCtrl.GetWord((UInt32)WordIds.ListLevel));

            lstVwSetUsr.Columns[(int)(ListViewColNo.No)].Width = (int)(ListViewSize.No);
            lstVwSetUsr.Columns[(int)(ListViewColNo.UserName)].Width = (int)(ListViewSize.UserName);
            lstVwSetUsr.Columns[(int)(ListViewColNo.Level)].Width = (int)(ListViewSize.Level);
        }

        #region public
        /// <summary>
        /// Validates the page before saving by reading the admin user name from the store and
        /// refusing, with an error dialog, when it is an empty string. A null name does not equal
        /// "" and passes. User slots are not checked here.
        /// </summary>
        public override bool SaveProperties()
        {
            string strMaintenanceUserName = null;

            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmUserName, ref strMaintenanceUserName);

            if ("" == strMaintenanceUserName)
            {
                MainApp.MainForm.ShowErrMsg((uint)WordIds.ErrInvalidValue, (uint)PageRecUsrUser.WordIds.lblTitleError);
                return false;
            }

            return true;
        }
        #endregion

        #region click event
        /// <summary>
        /// Adds a user in the slot chosen for SetUsrIsEmpty. The dialog is prefilled only with that
        /// slot's stored level, priority and start-monitor values. After OK, each field is written
        /// back if it differs, the slot is marked enabled, and the list is rebuilt with the new row
        /// reselected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Holds the stored camera-part value for each camera table so it can be compared with
            // the dialog's value.
            int[] aryCamPartOld = new int[m_nMaxCamTblCnt];
            UsrUserForm form = new UsrUserForm(true);

            // The slot returned by GetSmallestNum for SetUsrIsEmpty receives the new user, and
            // every read and write below uses that index.
            int SmalllestIndex = CommonControl.GetSmallestNum((int)AcPropRec.RecProperty.SetUsrIsEmpty);

            form.UserIndex = SmalllestIndex;

            int iLevel = 0;
            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrLevel, SmalllestIndex, ref iLevel);
            form.Level = iLevel;

            int iPriority = 0;
            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrPriority, SmalllestIndex, ref iPriority);
            form.Priority = iPriority;

            int iStartMonitor = 0;
            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrStartMonitor, SmalllestIndex, ref iStartMonitor);
            form.StartMonitor = iStartMonitor;

            // The title matches the row number DispUesrList shows: slot 2 becomes list row i = 3
            // and is displayed as "No.4".
            form.Text = string.Format("No.{0}", SmalllestIndex + 2);
            form.Size = new Size((int)(FormSize.Width), (int)(FormSize.Height));

            // Only Cancel aborts; any other dialog result is treated as acceptance and written to
            // the store.
            if (DialogResult.Cancel == form.ShowDialog())
            {
                form.Dispose();
                return;
            }

            string strUserName = null;
            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserUsername, SmalllestIndex, ref strUserName);
            // Each field is compared with the stored value and written only on a difference, so
            // IsChanged is raised only for real edits.
            if (form.AdminName != strUserName)
            {
                MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.SetUserUsername, SmalllestIndex, form.AdminName);
                MainApp.PropRec.IsChanged = true;
            }

            // strUserName is reused here to hold the stored password for the comparison.
            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserPassword, SmalllestIndex, ref strUserName);
            if (form.Password != strUserName)
            {
                MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.SetUserPassword, SmalllestIndex, form.Password);
                MainApp.PropRec.IsChanged = true;
            }

            int iCompareValue = 0;
            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrLevel, SmalllestIndex, ref iCompareValue);
            if (form.Level != iCompareValue)
            {
                MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrLevel, SmalllestIndex, form.Level);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrPriority, SmalllestIndex, ref iCompareValue);
            if (form.Priority != iCompareValue)
            {
                MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrPriority, SmalllestIndex, form.Priority);
                MainApp.PropRec.IsChanged = true;
            }

            MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrStartMonitor, SmalllestIndex, ref iCompareValue);
            if (form.StartMonitor != iCompareValue)
            {
                MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrStartMonitor, SmalllestIndex, form.StartMonitor);
                MainApp.PropRec.IsChanged = true;
            }

            // Fills aryCamPartOld from the store table by table and writes only the entries that
            // differ; form.CamPart is indexed up to m_nMaxCamTblCnt - 1.
            for (int i = 0; i < m_nMaxCamTblCnt; ++i)
            {
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrCamPart, SmalllestIndex, i, ref aryCamPartOld[i]);

                if (aryCamPartOld[i] != form.CamPart[i])
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrCamPart, SmalllestIndex, i, form.CamPart[i]);
                    MainApp.PropRec.IsChanged = true;
                }
            }

            // The enable flag is set whether or not anything changed, and this write alone does
            // not raise IsChanged.
            MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrEnable, SmalllestIndex, true);
            form.Dispose();

            // The rebuild comes before the highlight because DispUesrList clears all items and
            // would drop the selection; SmalllestIndex + 1 is the Tag the new row receives, e.g.
            // slot 2 gets Tag 3.
            DispUesrList();
            SetLineHighlight(SmalllestIndex + 1);
        }

        /// <summary>
        /// Edits the first selected row. Tag 0 opens the admin dialog on the admin properties, and
        /// any other Tag opens the user dialog on slot Tag - m_nAdminCnt. After OK, differing
        /// fields are written back, the list is rebuilt and the same Tag is reselected.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            int[] aryCamPartOld = new int[m_nMaxCamTblCnt];

            if (0 >= lstVwSetUsr.SelectedItems.Count)
            {
                // 編集行選択なしは有り得ない
                return;
            }

            ListViewItem itemTmp;
            itemTmp = lstVwSetUsr.SelectedItems[0];     // 編集する行の取得

            // Tag 0 is the admin row that DispUesrList writes for i = 0.
            if ((int)itemTmp.Tag == 0)
            {
                UsrAdminForm formAdmin = new UsrAdminForm();

                // With m_nAdminCnt = 1 the title reads "No.1", the number the admin row shows.
                formAdmin.Text = string.Format("No.{0}", m_nAdminCnt);
                string strAdminName = null;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmUserName, ref strAdminName);
                formAdmin.AdminName = strAdminName;

                int iLevel = 0;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmLevel, ref iLevel);
                formAdmin.Level = iLevel;

                int iPriority = 0;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmPriority, ref iPriority);
                formAdmin.Priority = iPriority;

                int iStartMonitor = 0;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmStartMonitor, ref iStartMonitor);
                formAdmin.StartMonitor = iStartMonitor;

                if (DialogResult.Cancel == formAdmin.ShowDialog())
                {
                    formAdmin.Dispose();
                    return;
                }

                // strUserInfo is reused for both the stored name and the stored password
                // comparisons.
                string strUserInfo = null;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmUserName, ref strUserInfo);
                if (formAdmin.AdminName != strUserInfo)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.AdmUserName, formAdmin.AdminName);
                    MainApp.PropRec.IsChanged = true;
                }

                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmPassword, ref strUserInfo);
                if (formAdmin.Password != strUserInfo)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.AdmPassword, formAdmin.Password);
                    MainApp.PropRec.IsChanged = true;
                }

                int iCompareValue = 0;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmStartMonitor, ref iCompareValue);
                if (formAdmin.StartMonitor != iCompareValue)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.AdmStartMonitor, formAdmin.StartMonitor);
                    MainApp.PropRec.IsChanged = true;
                }

                for (int i = 0; i < m_nMaxCamTblCnt; ++i)
                {
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmCamPart, i, ref aryCamPartOld[i]);

                    if (aryCamPartOld[i] != formAdmin.CamPart[i])
                    {
                        MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.AdmCamPart, i, formAdmin.CamPart[i]);
                        MainApp.PropRec.IsChanged = true;
                    }
                }

                formAdmin.Dispose();
            }
            else
            {
                UsrUserForm formUser = new UsrUserForm(false);
                // Converts the row Tag back to a slot: with one admin, Tag 3 gives slot 2.
                int nTableNum = (int)itemTmp.Tag - m_nAdminCnt;

                // The title uses Tag + 1, the same number shown in the row's No. column.
                formUser.Text = string.Format("No.{0}", (int)itemTmp.Tag + 1);
                formUser.UserIndex = nTableNum;
                bool bIsEmpty = false;
                // An empty slot gets only the stored level, priority and start monitor, as in
                // btnAdd_Click; a filled slot also loads its name and camera parts.
                MainApp.PropRec.IsEmpty((int)AcPropRec.RecProperty.SetUsrIsEmpty, formUser.UserIndex, ref bIsEmpty);

                if (bIsEmpty == true)
                {
                    int iLevel = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrLevel, formUser.UserIndex, ref iLevel);
                    formUser.Level = iLevel;

                    int iPriority = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrPriority, formUser.UserIndex, ref iPriority);
                    formUser.Priority = iPriority;

                    int iStartMonitor = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrStartMonitor, formUser.UserIndex, ref iStartMonitor);
                    formUser.StartMonitor = iStartMonitor;
                }
                else
                {
                    string strUserName = null;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserUsername, formUser.UserIndex, ref strUserName);
                    formUser.AdminName = strUserName;

                    int iLevel = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrLevel, formUser.UserIndex, ref iLevel);
                    formUser.Level = iLevel;

                    int iPriority = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrPriority, formUser.UserIndex, ref iPriority);
                    formUser.Priority = iPriority;

                    int iStartMonitor = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrStartMonitor, formUser.UserIndex, ref iStartMonitor);
                    formUser.StartMonitor = iStartMonitor;

                    for (int i = 0; i < m_nMaxCamTblCnt; ++i)
                    {
                        // Stored camera parts are read straight into the dialog's CamPart array by
                        // ref, so that array must already hold m_nMaxCamTblCnt entries.
                        MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrCamPart, formUser.UserIndex, i, ref formUser.CamPart[i]);
                    }
                }

                // Only Cancel aborts; any other result is written back below.
                if (DialogResult.Cancel == formUser.ShowDialog())
                {
                    formUser.Dispose();
                    return;
                }

                string strUserNameTemp = null;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserUsername, formUser.UserIndex, ref strUserNameTemp);
                if (formUser.AdminName != strUserNameTemp)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.SetUserUsername, formUser.UserIndex, formUser.AdminName);
                    MainApp.PropRec.IsChanged = true;
                }

                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserPassword, formUser.UserIndex, ref strUserNameTemp);
                if (formUser.Password != strUserNameTemp)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.SetUserPassword, formUser.UserIndex, formUser.Password);
                    MainApp.PropRec.IsChanged = true;
                }

                int iCompareValue = 0;
                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrLevel, formUser.UserIndex, ref iCompareValue);
                if (formUser.Level != iCompareValue)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrLevel, formUser.UserIndex, formUser.Level);
                    MainApp.PropRec.IsChanged = true;
                }

                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrPriority, formUser.UserIndex, ref iCompareValue);
                if (formUser.Priority != iCompareValue)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrPriority, formUser.UserIndex, formUser.Priority);
                    MainApp.PropRec.IsChanged = true;
                }

                MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrStartMonitor, formUser.UserIndex, ref iCompareValue);
                if (formUser.StartMonitor != iCompareValue)
                {
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrStartMonitor, formUser.UserIndex, formUser.StartMonitor);
                    MainApp.PropRec.IsChanged = true;
                }

                for (int i = 0; i < m_nMaxCamTblCnt; ++i)
                {
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrCamPart, formUser.UserIndex, i, ref aryCamPartOld[i]);

                    if (aryCamPartOld[i] != formUser.CamPart[i])
                    {
                        MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrCamPart, formUser.UserIndex, i, formUser.CamPart[i]);
                        MainApp.PropRec.IsChanged = true;
                    }
                }

                MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrEnable, formUser.UserIndex, true);
                formUser.Dispose();
            }

            // itemTmp belongs to the list that DispUesrList clears, but its Tag value can still be
            // read and is used to find and select the rebuilt row with the same Tag.
            DispUesrList();
            SetLineHighlight((int)itemTmp.Tag);
        }
        #endregion

        #region private method
        /// <summary>
        /// Applies the shared standard font face to every control, one size step smaller for
        /// English and UK English than for other languages, and applies the same combobox setting
        /// in both cases.
        /// </summary>
        protected override void ApplyStandardFormProperty()
        {
            if (AcCommon.WordingCtrl.LanguageType.ENGLISH == AcCommon.SharedInstance.Language ||
                AcCommon.WordingCtrl.LanguageType.ENGLISH_UK == AcCommon.SharedInstance.Language)
            {
                base.UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize - 1);
                base.SetComboboxProperties(this, 500);
            }
            else
            {
                base.UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize);
                base.SetComboboxProperties(this, 500);
            }
        }

        /// <summary>
        /// Reads the array lengths that all handlers depend on, then fills the list. Edit and
        /// Delete start disabled because no row is selected yet.
        /// </summary>
        private void PageRecUsrUser_Load(object sender, EventArgs e)
        {
            MainApp.PropRec.GetArrayLength((int)AcPropRec.RecProperty.AdmIsEmpty, ref m_nAdminCnt);                                  // リストの最大数
            MainApp.PropRec.GetArrayLength((int)AcPropRec.RecProperty.SetUsrIsEmpty, ref m_nMaxUserCnt);                                    // リストの最大数
            MainApp.PropRec.GetArrayLength((int)AcPropRec.RecProperty.UsrCamTbl, ref m_nMaxCamTblCnt);

            // Turns the user-slot count into a total row count; e.g. 4 user slots and 1 admin give
            // 5, the capacity shown after the slash in labelListNum.
            m_nMaxUserCnt += m_nAdminCnt;

            DispUesrList();

            btnEdit.Enabled = false;
            btnDel.Enabled = false;
        }

        /// <summary>
        /// Keeps the buttons in step with the selection. Delete is disabled when the first selected
        /// item is the admin row, and Edit needs exactly one selected row because btnEdit_Click
        /// uses only the first.
        /// </summary>
        private void lstVwSetUsr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 < lstVwSetUsr.SelectedItems.Count)
            {
                ListViewItem itemTmp = lstVwSetUsr.SelectedItems[0];
                if ((int)itemTmp.Tag == 0)
                {
                    btnDel.Enabled = false;
                }
                else
                {
                    btnDel.Enabled = true;
                }

                if (1 == lstVwSetUsr.SelectedItems.Count)
                {
                    btnEdit.Enabled = true;
                }
                else
                {
                    btnEdit.Enabled = false;
                }
            }
            else
            {
                btnDel.Enabled = false;
                btnEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds every row from the store. Row i = 0 is the admin, and each later i lists the
        /// next user slot ipos. Trace with 1 admin, 4 user slots and slots 0 and 1 filled: i = 0 is
        /// the admin, i = 1 is slot 0, i = 2 is slot 1, and i = 3 and 4 both find slot 2 empty. The
        /// result is 3 rows, the label "3/ 5", and Add enabled.
        /// </summary>
        private void DispUesrList()
        {
            int ipos = 0;

            lstVwSetUsr.Items.Clear();

            for (int i = 0; i < m_nMaxUserCnt; ++i)
            {
                if (i == 0)
                {
                    ListViewItem lvi = new ListViewItem(string.Format("{0}", i + 1));
                    // Tag stores the list index i, not a slot; SetLineHighlight, btnEdit_Click and
                    // lstVwSetUsr_SelectedIndexChanged depend on it.
                    lvi.Tag = i;
                    lstVwSetUsr.Items.Add(lvi);

                    string strUserNameTable = null;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmUserName, ref strUserNameTable);
                    string strPasswardTemp = null;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmPassword, ref strPasswardTemp);

                    lvi.SubItems.Add(strUserNameTable);

                    int iLevel = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.AdmLevel, ref iLevel);
                    // The level is shown as text through PropRec.GetString rather than as the raw
                    // number.
                    lvi.SubItems.Add(MainApp.PropRec.GetString((int)AcPropRec.RecProperty.AdmLevel, iLevel));
                }
                else
                {
                    bool bIsEmpty = false;
                    MainApp.PropRec.IsEmpty((int)(AcPropRec.RecProperty.SetUsrIsEmpty), ipos, ref bIsEmpty);
                    // ipos is not advanced here, so every later i checks the same empty slot and
                    // is skipped too. This relies on filled user slots being packed from slot 0,
                    // which btnDel_Click keeps by shifting later slots down.
                    if (true == bIsEmpty)
                    {
                        continue;
                    }

                    ListViewItem lvi = new ListViewItem(string.Format("{0}", i + 1));
                    // With packed slots, i equals ipos + 1, so a user row's Tag is its slot plus
                    // one.
                    lvi.Tag = i;
                    lstVwSetUsr.Items.Add(lvi);

                    lvi.Tag = i;
                    string strUserNameTable = null;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserUsername, ipos, ref strUserNameTable);
                    lvi.SubItems.Add(strUserNameTable);

                    int iLevel = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrLevel, ipos, ref iLevel);

                    lvi.SubItems.Add(MainApp.PropRec.GetString((int)AcPropRec.RecProperty.UsrLevel, iLevel));

                    ++ipos;
                }
            }
            // リストの一覧表示数の更新
            labelListNum.Text = string.Format("{0:d}/ {1:d}", lstVwSetUsr.Items.Count, m_nMaxUserCnt);

            // 追加ボタンの使用設定
            if (lstVwSetUsr.Items.Count < m_nMaxUserCnt)
            {
                // e.g. 3 rows against a capacity of 5 enable Add; 5 of 5 disable it.
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Deletes the selected user rows after confirmation. Each later slot is shifted down one
        /// place over the deleted one and the last filled slot is erased, so filled slots stay
        /// packed from slot 0. Slots are processed from the highest down, so the shift for one
        /// deletion never moves a slot still waiting to be deleted.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            int nSmallestNo = 0;
            if (0 >= lstVwSetUsr.SelectedItems.Count)
            {
                // 削除行選択なしは有り得ない
                return;
            }

            DialogResult resultDialog;
            resultDialog = CommonControl.ShowConfirmDeleteMsgBox(this);
            if (DialogResult.No == resultDialog)
            {
                return;
            }

            // Walks Items in order to collect the selected rows' slots in ascending order; row
            // index minus m_nAdminCnt gives the slot, e.g. row 2 is slot 1 with one admin.
            int[] aryTmp = new int[lstVwSetUsr.SelectedItems.Count];

            int i = 0;
            // Holds the deletions made so far plus one. Items.Count is not refreshed inside the
            // loop, so with one admin row, Items.Count - nRemoveCnt is the current number of
            // filled user slots.
            int nRemoveCnt = 1;
            foreach (ListViewItem itemTmp in lstVwSetUsr.Items)
            {
                if (true == itemTmp.Selected) // 選択された項目の場合
                {
                    aryTmp[i] = itemTmp.Index - m_nAdminCnt;
                    ++i;
                }
            }

            // With one admin, j starts at the last collected slot and walks down to the first.
            for (int j = aryTmp.Length - m_nAdminCnt; -1 < j; --j)
            {
                nSmallestNo = aryTmp[j];
                int k;

                // Copies slot k + 1 into slot k for each k from the deleted slot up to the last
                // filled slot. Trace with 4 slots, slots 0 to 2 filled and slot 1 deleted: k = 1
                // copies slot 2 into 1, k = 2 copies slot 3 into 2, then slot 2 is erased, leaving
                // slots 0 and 1.
                for (k = nSmallestNo; k < (lstVwSetUsr.Items.Count - nRemoveCnt); ++k)
                {
                    // When the source has reached the last slot of the array (m_nMaxUserCnt - 2
                    // with one admin), there is no later slot to copy from; nSmallestNo is pushed
                    // one past it so the erase below targets that last slot.
                    if (nSmallestNo == (m_nMaxUserCnt - 2))
                    {
                        nSmallestNo += m_nAdminCnt;
                        break;
                    }

                    nSmallestNo = k + 1;

                    string strUserName = null;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserUsername, nSmallestNo, ref strUserName);
                    string strUserPassword = null;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.SetUserPassword, nSmallestNo, ref strUserPassword);
                    int iLevel = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrLevel, nSmallestNo, ref iLevel);
                    int iPriority = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrPriority, nSmallestNo, ref iPriority);
                    int iStartMonitor = 0;
                    MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrStartMonitor, nSmallestNo, ref iStartMonitor);

                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.SetUserUsername, k, strUserName);
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.SetUserPassword, k, strUserPassword);
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrLevel, k, iLevel);
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrPriority, k, iPriority);
                    MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrStartMonitor, k, iStartMonitor);

                    for (int m = 0; m < m_nMaxCamTblCnt; ++m)
                    {
                        int iTmp = 0;
                        MainApp.PropRec.GetValue((int)AcPropRec.RecProperty.UsrCamPart, nSmallestNo, m, ref iTmp);
                        MainApp.PropRec.SetValue((int)AcPropRec.RecProperty.UsrCamPart, k, m, iTmp);
                    }
                }

                // nSmallestNo now holds the last source slot, one past the last filled slot before
                // this deletion, so subtracting m_nAdminCnt erases the slot the shift freed, e.g.
                // 3 - 1 = 2 in the trace above.
                MainApp.PropRec.Erase((int)AcPropRec.RecProperty.SetUsrIsEmpty, (nSmallestNo - m_nAdminCnt));
                ++nRemoveCnt;
            }

            // Set unconditionally, since each confirmed deletion rewrites and erases slots.
            MainApp.PropRec.IsChanged = true;

            // The rebuilt list has no selection, so Edit and Delete are disabled to match.
            btnEdit.Enabled = false;
            btnDel.Enabled = false;
            DispUesrList();
        }

        /// <summary>
        /// Selects and focuses the row whose Tag equals tblNum; if no row has that Tag, nothing is
        /// selected. Selecting the row raises the list's SelectedIndexChanged, which sets the
        /// buttons for that row.
        /// </summary>
        protected void SetLineHighlight(int tblNum)
        {
            int nListPosition = -1;

            for (int i = 0; i < lstVwSetUsr.Items.Count; ++i)
            {
                if (tblNum == (int)lstVwSetUsr.Items[i].Tag)
                {
                    nListPosition = i;
                }
            }

            if (-1 != nListPosition)
            {
                lstVwSetUsr.Items[nListPosition].Selected = true;
                lstVwSetUsr.Items[nListPosition].Focused = true;
            }
        }
        #endregion

        #region form designer generated code (VS.NET)

        /// <summary>
        /// Disposes the designer component container when disposing managed resources, then passes
        /// the call on to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the panel, list, buttons and labels, and wires the Click,
        /// SelectedIndexChanged and Load handlers. The button and title texts set here are replaced
        /// by localized words in the constructor, and the count label is replaced by DispUesrList.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSetUsr = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstVwSetUsr = new System.Windows.Forms.ListView();
            this.labelSetUsr = new System.Windows.Forms.Label();
            this.panelSetUsr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSetUsr
            // 
            this.panelSetUsr.BackColor = MainApp.SettingColor;
            this.panelSetUsr.Controls.Add(this.labelListNum);
            this.panelSetUsr.Controls.Add(this.btnDel);
            this.panelSetUsr.Controls.Add(this.btnEdit);
            this.panelSetUsr.Controls.Add(this.btnAdd);
            this.panelSetUsr.Controls.Add(this.lstVwSetUsr);
            this.panelSetUsr.Controls.Add(this.labelSetUsr);
            this.panelSetUsr.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelSetUsr.Location = new System.Drawing.Point(18, 20);
            this.panelSetUsr.Name = "panelSetUsr";
            this.panelSetUsr.Size = new System.Drawing.Size(675, 521);
            this.panelSetUsr.TabIndex = 1;
            // 
            // labelListNum
            // 
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point(15, 499);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(43, 13);
            this.labelListNum.TabIndex = 33;
            this.labelListNum.Text = "0 / 64";
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.SystemColors.Control;
            this.btnDel.Location = new System.Drawing.Point(571, 128);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(96, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point(571, 83);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(96, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(571, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstVwSetUsr
            // 
            this.lstVwSetUsr.FullRowSelect = true;
            this.lstVwSetUsr.HideSelection = false;
            this.lstVwSetUsr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetUsr.Location = new System.Drawing.Point(15, 40);
            this.lstVwSetUsr.Name = "lstVwSetUsr";
            this.lstVwSetUsr.Size = new System.Drawing.Size(548, 456);
            this.lstVwSetUsr.TabIndex = 1;
            this.lstVwSetUsr.UseCompatibleStateImageBehavior = false;
            this.lstVwSetUsr.View = System.Windows.Forms.View.Details;
            this.lstVwSetUsr.SelectedIndexChanged += new System.EventHandler(this.lstVwSetUsr_SelectedIndexChanged);
            // 
            // labelSetUsr
            // 
            this.labelSetUsr.BackColor = MainApp.TitleColor;
            this.labelSetUsr.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSetUsr.ForeColor = System.Drawing.Color.White;
            this.labelSetUsr.Location = new System.Drawing.Point(0, 0);
            this.labelSetUsr.Name = "labelSetUsr";
            this.labelSetUsr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSetUsr.Size = new System.Drawing.Size(675, 32);
            this.labelSetUsr.TabIndex = 34;
            this.labelSetUsr.Text = "ユーザー設定";
            this.labelSetUsr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecUsrUser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelSetUsr);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecUsrUser";
            this.Load += new System.EventHandler(this.PageRecUsrUser_Load);
            this.panelSetUsr.ResumeLayout(false);
            this.panelSetUsr.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
