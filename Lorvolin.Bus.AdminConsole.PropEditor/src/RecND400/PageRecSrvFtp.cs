/*
 * Edits the FTP settings held in MainApp.PropRec: server address, user name, password, active or
 * passive mode, directory, file naming, send interval and unit, per-channel send flags, and a
 * second group made of a directory, two dropdown values and an ON/OFF choice. The constructor sets
 * localised texts and wires the page links. The Load handler builds sixteen channel checkboxes
 * from a hidden template, shows one link per sixteen channels, and fills every control from
 * PropRec. The sixteen boxes are a window onto a longer flag array, and m_pageNo selects which
 * part of it they show. Before a page switch, the flags of the page being left are validated and
 * written back. SaveProperties validates every field first, then writes only the values that
 * differ and sets IsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /******************************************************************************************************/
    /// <summary>
    /// レコ–ダ（ND400の場合）編集画面
    /// サーバ設定　FTP
    /// </summary>
    /******************************************************************************************************/
    public partial class PageRecSrvFtp : CommonPageSetup
    {
        /// <summary>
        /// Holds one of the sixteen channel checkboxes that Load creates. The same boxes are reused
        /// on every page, so a holder stands for a slot on the current page, not a fixed channel.
        /// </summary>
        public class CameraChSetInfo
        {
            /// <summary>
            /// To Check the Box value
            /// </summary>
            public CheckBox CheckValue
            {
                get { return m_checkVlaue; }
                set { m_checkVlaue = value; }
            }

            /// <summary>
            /// Null until set through the constructor or CheckValue. The class reads it without a
            /// null check, so every slot filled in Load must carry a box.
            /// </summary>
            protected CheckBox m_checkVlaue = null;

            public CameraChSetInfo()
            {
            }

            public CameraChSetInfo(CheckBox chkVal)
            {
                this.m_checkVlaue = chkVal;
            }
        }

        /// <summary>
        /// Define the Camera ch setting each condition, 6 check box Per Line and 3 Check boxes Per Column and 16 Checkbox per Page.
        /// This is to set the parameters for changing the pages based on the condition.
        /// </summary>

        protected CameraChSetInfo[] m_camChSetting = null;

        /// <summary>
        /// Layout numbers for the channel grid. RowNum is the most boxes in one column, and
        /// OffsetWidth and OffsetHeight are pixel gaps added between columns and rows. NumOfPage is
        /// the channel count per page, the size of m_camChSetting, and the step between pages both
        /// in item 228 and in the word ids.
        /// </summary>
        protected enum NumDefines
        {
            Dummy = 0,

            RowNum = 6,

            ColumnNum = 3,

            OffsetWidth = 16,

            OffsetHeight = 10,

            NumOfPage = 16,
        };

        /// <summary>
        /// The four page links in page order; each array index equals that link's Tag and the page
        /// number stored in m_pageNo.
        /// </summary>
        protected LinkLabel[] m_pageLinks = null;
        /// <summary>
        /// Zero-based page on show. It decides which sixteen elements of item 228 the checkboxes
        /// read and write, for example page 2 maps checkbox 5 to element 37.
        /// </summary>
        protected int m_pageNo = 0;

        /// <summary>
        /// Ids passed to MainApp.GetWordString for label texts. CamCh is the first of a run of
        /// consecutive ids, one per channel, which ChangeItemPage offsets by page and slot.
        /// </summary>
        protected enum WordIds
        {
            Dummy = 0,
            NtpSrvAdr = 2262001,
            UserName = 2262002,
            Password = 2262003,
            Mode = 2262004,
            FtpPeriodic = 2262005,
            SrvDirReg = 2262006,
            SendFileName = 2262007,
            SendInterval = 2262008,
            SendCamCh = 2262009,
            AllCamCh = 2262010,
            CamCh = 2000129,

            SendAlm = 2262011,
            SrvDirAlm = 2262012,
            SendPre = 2262013,
            SendPost = 2262014,
            Manipulation = 2262015
        };

        /// <summary>
        /// Sets texts and wires the links only. The channel checkboxes and all stored values are
        /// created and loaded in PageRecSrvFtp_Load.
        /// </summary>
        public PageRecSrvFtp()
        {
            InitializeComponent();
            //
            // ラベルテキストをデータベースより取得した文字列に置き換える
            //
            labelNtpSrvAdr.Text = MainApp.GetWordString((int)WordIds.NtpSrvAdr);
            labelUserName.Text = MainApp.GetWordString((int)WordIds.UserName);
            labelPassword.Text = MainApp.GetWordString((int)WordIds.Password);
            labelMode.Text = MainApp.GetWordString((int)WordIds.Mode);
            labelSndReg.Text = MainApp.GetWordString((int)WordIds.FtpPeriodic);
            labelSrvDirReg.Text = MainApp.GetWordString((int)WordIds.SrvDirReg);
            labelSendFileName.Text = MainApp.GetWordString((int)WordIds.SendFileName);
            labelSendInterval.Text = MainApp.GetWordString((int)WordIds.SendInterval);
            labelCamCh.Text = MainApp.GetWordString((int)WordIds.SendCamCh);
            chkboxCamChAll.Text = MainApp.GetWordString((int)WordIds.AllCamCh);
            chkboxCamCh.Text = MainApp.GetWordString((int)WordIds.CamCh);
            labelSndAlm.Text = MainApp.GetWordString((int)WordIds.SendAlm);
            labelSrvDirAlm.Text = MainApp.GetWordString((int)WordIds.SrvDirAlm);
            labelSrvDirAlm.Text = MainApp.GetWordString((int)WordIds.SrvDirAlm);
            labelPreSndTime.Text = MainApp.GetWordString((int)WordIds.SendPre);
            labelPostSndTime.Text = MainApp.GetWordString((int)WordIds.SendPost);
            labelAlmErr.Text = MainApp.GetWordString((int)WordIds.Manipulation);
            //
            // ラジオボタンのテキストをデータベースより取得した文字列に置き換える
            //
            if (null != MainApp.PropRec)
            {
                // Radio texts come from the option strings of the same property items the page
                // saves, with the option index as the second argument, so each button's text
                // matches the value it stores.
                radioActive.Text = MainApp.PropRec.GetString(223, 0);
                radioPassive.Text = MainApp.PropRec.GetString(223, 1);
                radioDateBase.Text = MainApp.PropRec.GetString(225, 0);
                radioSerialNum.Text = MainApp.PropRec.GetString(225, 1);
                radioSecond.Text = MainApp.PropRec.GetString(227, 0);
                radioMinute.Text = MainApp.PropRec.GetString(227, 1);
                // For item 233, option 1 labels ON and option 0 labels OFF, matching the bool
                // SaveProperties stores: true when ON is checked.
                radioAlmErrOn.Text = MainApp.PropRec.GetString(233, 1);
                radioAlmErrOff.Text = MainApp.PropRec.GetString(233, 0);
            }

            m_pageLinks = new LinkLabel[] { this.linkLabelPage1, this.linkLabelPage2, this.linkLabelPage3, this.linkLabelPage4 };

            //
            // Default Page is 1 - 16 camera ch setting
            //

            for (int cnt = 0; cnt < m_pageLinks.Length; cnt++)
            {
                m_pageLinks[cnt].LinkClicked += new LinkLabelLinkClickedEventHandler(this.PageIndex_LinkClick);
                // The Tag holds the zero-based page index that PageIndex_LinkClick reads back into
                // m_pageNo.
                m_pageLinks[cnt].Tag = cnt;
            }

            // The designer checkbox is only a template: Load copies its position, size, text and
            // styling into the generated boxes, so it stays hidden.
            chkboxCamCh.Visible = false;
        }

        /******************************************************************************************************/
        /// <summary>
        /// 画面上の項目値を、PropertyContainerクラスの派生クラスの該当項目に設定する。
        /// </summary>
        /// <returns>
        /// true .. 正常終了、false .. 異常終了
        /// </returns>
        /******************************************************************************************************/
        public override bool SaveProperties()
        {
            // Returns false at the first value that fails, after CommonControl.Error reports it
            // against the related control. All checks run before any SetValue, so a rejected save
            // leaves PropRec as it was.
            int selectIdx = 0;

            // 入力値正当性チェック
            selectIdx = MainApp.PropRec.CheckValue(220, txtNtpSrvAdr.Text);
            // CheckValue returns 0 for an accepted value; any other result is an error index,
            // handed on to CommonControl.Error.
            if (0 != selectIdx)
            {
                CommonControl.Error(this, txtNtpSrvAdr, selectIdx);
                return false;
            }

            selectIdx = MainApp.PropRec.CheckValue(221, txtUserName.Text);
            if (0 != selectIdx)
            {
                CommonControl.Error(this, txtUserName, selectIdx);
                return false;
            }

            selectIdx = MainApp.PropRec.CheckValue(222, txtPassword.Text);
            if (0 != selectIdx)
            {
                CommonControl.Error(this, txtPassword, selectIdx);
                return false;
            }

            // Mode is checked as an option index, 0 for active and 1 for passive, the same mapping
            // used when writing it below and when reading it in Load.
            if (radioActive.Checked)
            {
                selectIdx = MainApp.PropRec.CheckValue(223, 0);
            }
            else
            {
                selectIdx = MainApp.PropRec.CheckValue(223, 1);
            }
            if (0 != selectIdx)
            {
                CommonControl.Error(this, radioActive, selectIdx);
                return false;
            }
            selectIdx = MainApp.PropRec.CheckValue(224, txtSrvDirReg.Text);
            if (0 != selectIdx)
            {
                CommonControl.Error(this, txtSrvDirReg, selectIdx);
                return false;
            }

            if (radioDateBase.Checked)
            {
                selectIdx = MainApp.PropRec.CheckValue(225, 0);
            }
            else
            {
                selectIdx = MainApp.PropRec.CheckValue(225, 1);
            }
            if (0 != selectIdx)
            {
                CommonControl.Error(this, radioDateBase, selectIdx);
                return false;
            }

            // whichOne keeps the unit index, 0 for seconds and 1 for minutes, so the interval
            // check below can judge the number against the chosen unit.
            int whichOne;
            if (radioSecond.Checked)
            {
                whichOne = 0;
                selectIdx = MainApp.PropRec.CheckValue(227, 0);
            }
            else
            {
                whichOne = 1;
                selectIdx = MainApp.PropRec.CheckValue(227, 1);
            }
            if (0 != selectIdx)
            {
                CommonControl.Error(this, radioMinute, selectIdx);
                return false;
            }

            // Empty or non-numeric interval text is rejected here, before it can reach CheckValue,
            // because item 226 is checked and stored as a float.
            if (String.IsNullOrEmpty(txtSendInterval.Text))
            {
                CommonControl.Error(this, txtSendInterval, selectIdx);
                return false;
            }
            float ftpsndIntvl = 0;
            if (!float.TryParse(txtSendInterval.Text, out ftpsndIntvl))
            {
                CommonControl.Error(this, txtSendInterval, selectIdx);
                return false;
            }
            // Example: text "30" with minutes selected is checked as CheckValue(226, 1, 30).
            selectIdx = MainApp.PropRec.CheckValue(226, whichOne, ftpsndIntvl);
            if (0 != selectIdx)
            {
                CommonControl.Error(this, txtSendInterval, selectIdx);
                return false;
            }


            // ***************************************改ざん関連

            selectIdx = MainApp.PropRec.CheckValue(230, txtSrvDirAlm.Text);
            if (0 != selectIdx)
            {
                CommonControl.Error(this, txtSrvDirAlm, selectIdx);
                return false;
            }
            selectIdx = MainApp.PropRec.CheckValue(231, comboPreSndTime.GetInternalVal());
            if (0 != selectIdx)
            {
                CommonControl.Error(this, comboPreSndTime, selectIdx);
                return false;
            }
            selectIdx = MainApp.PropRec.CheckValue(232, comboPostSndTime.GetInternalVal());
            if (0 != selectIdx)
            {
                CommonControl.Error(this, comboPostSndTime, selectIdx);
                return false;
            }

            // The ON/OFF item is checked as the bool of the ON button.
            selectIdx = MainApp.PropRec.CheckValue(233, radioAlmErrOn.Checked);
            if (0 != selectIdx)
            {
                CommonControl.Error(this, radioAlmErrOn, selectIdx);
                return false;
            }

            // Only the sixteen boxes of the current page are checked here. Other pages were
            // checked before a page link switched away from them.
            if (!CheckItemChecked())
            {
                return false;
            }

            // From here on all input has passed. Each item is read back from PropRec and written
            // only when it differs. Only such a write sets IsChanged, so an unedited page leaves
            // the flag as it was.
            string strValue = null;

            MainApp.PropRec.GetValue(220, ref strValue);
            if (txtNtpSrvAdr.Text != strValue)
            {
                MainApp.PropRec.SetValue(220, txtNtpSrvAdr.Text);
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue(221, ref strValue);
            if (txtUserName.Text != strValue)
            {
                MainApp.PropRec.SetValue(221, txtUserName.Text);
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue(222, ref strValue);
            if (txtPassword.Text != strValue)
            {
                MainApp.PropRec.SetValue(222, txtPassword.Text);
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue(224, ref strValue);
            if (txtSrvDirReg.Text != strValue)
            {
                MainApp.PropRec.SetValue(224, txtSrvDirReg.Text);
                MainApp.PropRec.IsChanged = true;
            }
            float ftpTmpVal = 0;
            MainApp.PropRec.GetValue(226, ref ftpTmpVal);
            // The text already passed TryParse above, so Parse does not fail here; the parsed
            // float is compared directly with the stored one.
            if (float.Parse(txtSendInterval.Text) != ftpTmpVal)
            {
                MainApp.PropRec.SetValue(226, float.Parse(txtSendInterval.Text));
                MainApp.PropRec.IsChanged = true;
            }
            // almInt is the read buffer for each integer item below; each GetValue overwrites it
            // before its comparison.
            int almInt = 0;

            // ***********************************改ざん関連
            MainApp.PropRec.GetValue(230, ref strValue);
            if (txtSrvDirAlm.Text != strValue)
            {
                MainApp.PropRec.SetValue(230, txtSrvDirAlm.Text);
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue(231, ref almInt);
            if (comboPreSndTime.GetInternalVal() != almInt)
            {
                MainApp.PropRec.SetValue(231, comboPreSndTime.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }
            MainApp.PropRec.GetValue(232, ref almInt);
            if (comboPostSndTime.GetInternalVal() != almInt)
            {
                MainApp.PropRec.SetValue(232, comboPostSndTime.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }
            int almMode = 0;
            // Item 223 holds the mode as 0 for active or 1 for passive.
            MainApp.PropRec.GetValue(223, ref almInt);
            if (radioActive.Checked)
            {
                almMode = 0;
            }
            else
            {
                almMode = 1;
            }
            if (almMode != almInt)
            {
                MainApp.PropRec.SetValue(223, almMode);
                MainApp.PropRec.IsChanged = true;
            }
            int optionSel = 0;
            // Item 225 holds 0 when radioDateBase is chosen and 1 for radioSerialNum. optionSel is
            // then reused the same way for the seconds/minutes item 227.
            MainApp.PropRec.GetValue(225, ref almInt);
            if (radioDateBase.Checked)
            {
                optionSel = 0;
            }
            else
            {
                optionSel = 1;
            }
            if (optionSel != almInt)
            {
                MainApp.PropRec.SetValue(225, optionSel);
                MainApp.PropRec.IsChanged = true;
            }


            MainApp.PropRec.GetValue(227, ref almInt);
            if (radioSecond.Checked)
            {
                optionSel = 0;
            }
            else
            {
                optionSel = 1;
            }
            if (optionSel != almInt)
            {
                MainApp.PropRec.SetValue(227, optionSel);
                MainApp.PropRec.IsChanged = true;
            }

            bool checkVal = false;
            MainApp.PropRec.GetValue(233, ref checkVal);
            if (radioAlmErrOn.Checked != checkVal)
            {
                MainApp.PropRec.SetValue(233, radioAlmErrOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }

            // Writes the visible page's checkbox states into item 228 at the offset of m_pageNo,
            // so the save also keeps channel edits made since the last page switch.
            SetItemChecked(m_pageNo);

            return true;
        }

        /// <summary>
        /// Page Index
        /// Bottom Link Click Event
        /// Set to Next Index of Page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageIndex_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //
            // Set the changed value of the save value
            // Get the closure of the selection value by LinkLabel Object
            // Get the checkbox state
            //

            if (!CheckItemChecked())
            {
                //When the irregular parameter is input, return
                return;
            }
            // Runs only if every visible box passed the check above; otherwise the page stays as
            // it is and nothing is stored. The page being left is stored before m_pageNo changes,
            // because SetItemChecked takes its offset from m_pageNo rather than from its argument.
            SetItemChecked(m_pageNo);

            LinkLabel clickedLinkLabel = (LinkLabel)sender;
            // The clicked link's Tag is the new zero-based page.
            m_pageNo = (int)clickedLinkLabel.Tag;

            // Relabels the boxes and disables the new page's link first, then loads that page's
            // sixteen stored flags into the same checkboxes.
            ChangeItemPage(m_pageNo);

            GetItemChecked(m_pageNo);

        }

        /// <summary>
        /// To get the Checkbox Values of Each Camera Channel 
        /// This is to check the validity of the each camera channel checkbox.
        /// </summary>
        /// <returns></returns>
        private bool CheckItemChecked()
        {
            // Checks each of the sixteen visible boxes as a bool for item 228 and stops at the
            // first rejected one, reporting the error on that box. m_camChSetting is created in
            // Load, so Load must have run first.
            int selectIdx = 0;
            for (int i = 0; i < m_camChSetting.Length; i++)
            {
                selectIdx = MainApp.PropRec.CheckValue(228, m_camChSetting[i].CheckValue.Checked);
                if (0 != selectIdx)
                {
                    // Show the error message of the selected value
                    CommonControl.Error(this, m_camChSetting[i].CheckValue, selectIdx);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// To Set the Checkbox Values of Each Camera Channel 
        /// This is to store each camera channel checkbox value of the current page.
        /// </summary>
        /// <returns></returns>
        private void SetItemChecked(int pageIndex)
        {
            // The pageIndex argument is not read; the base offset is m_pageNo times 16. For
            // example, page 3 writes slots 0 to 15 into elements 48 to 63 of item 228.
            bool itemIsVal = false;

            // Get the Page Number
            int pageNumber = m_pageNo * m_camChSetting.Length;

            for (int cnt = 0; cnt < m_camChSetting.Length; cnt++)
            {
                MainApp.PropRec.GetValue(228, (m_pageNo * m_camChSetting.Length) + cnt, ref itemIsVal);

                // Only differing elements are written, so IsChanged is set only when a channel
                // flag actually changes.
                if (m_camChSetting[cnt].CheckValue.Checked != itemIsVal)
                {
                    MainApp.PropRec.SetValue(228, pageNumber + cnt, m_camChSetting[cnt].CheckValue.Checked);
                    MainApp.PropRec.IsChanged = true;
                }
            }
        }

        /// <summary>
        /// To Get the Checkbox Values of Each Camera Channel 
        /// This is to load each camera channel checkbox value of the current page.
        /// </summary>
        /// <returns></returns>
        private void GetItemChecked(int pageIndex)
        {
            // Like SetItemChecked, it takes the offset from m_pageNo rather than pageIndex and
            // overwrites every visible box. Setting Checked in code raises no Click, so loading a
            // page does not clear the all-channels box.
            bool itemIsVal = false;

            // Get the Page Number
            int pageNumber = m_pageNo * m_camChSetting.Length;

            for (int cnt = 0; cnt < m_camChSetting.Length; cnt++)
            {
                MainApp.PropRec.GetValue(228, pageNumber + cnt, ref itemIsVal);
                m_camChSetting[cnt].CheckValue.Checked = itemIsVal;
            }
        }

        /// <summary>
        /// To Change the Camera Name for 16 Per Such as 16 - 32 and 32- 48 and 48 - 64.
        /// This is to change the default Page number, which is 1 - 16
        /// SetTag property are also changed
        /// </summary>
        /// <param name="pageIndex"></param>
        private void ChangeItemPage(int pageIndex)
        {
            for (int cnt = 0; cnt < m_camChSetting.Length; cnt++)
            {
                // The label id is CamCh plus 16 per page plus the slot: page 1, slot 0 uses
                // 2000129 + 16 = 2000145.
                m_camChSetting[cnt].CheckValue.Text = MainApp.GetWordString((int)WordIds.CamCh + ((int)NumDefines.NumOfPage * pageIndex) + cnt);
            }

            //
            // To Enable all the pages
            //
            for (int cnt = 0; cnt < m_pageLinks.Length; cnt++)
            {
                for (int i = 0; i < m_pageLinks[cnt].Links.Count; i++)
                {
                    // Every link is re-enabled first, so the one the previous page disabled
                    // becomes clickable again.
                    m_pageLinks[cnt].Links[i].Enabled = true;
                    m_pageLinks[cnt].TabStop = true;
                }
                m_pageLinks[cnt].LinkBehavior = LinkBehavior.SystemDefault;
            }

            //
            // To Disable the Selected Page
            //
            for (int cnt = 0; cnt < m_pageLinks[pageIndex].Links.Count; cnt++)
            {
                // The current page's link is disabled and taken out of the tab order. With
                // NeverUnderline and the designer's black DisabledLinkColor, it reads as plain
                // text marking the page on show.
                m_pageLinks[pageIndex].Links[cnt].Enabled = false;
                m_pageLinks[pageIndex].TabStop = false;
            }
            m_pageLinks[pageIndex].LinkBehavior = LinkBehavior.NeverUnderline;
        }


        /// <summary>
        /// To Manage the Checkbox All Camera Channel and All Other Camera Channels.
        /// If Checkbox All Camera Channels are OFF, uncheck all other Camera Channel Check box.
        /// Logic : Example :Camera Channel 1 - 16 is OFF, Checkbox All Camera Channels are OFF.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkboxCamChAll_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only while the all-channels box has focus, which is when the user changes it.
            // When camIdx_CheckedChanged clears this box, focus is on the channel box just
            // clicked, so this does nothing and the other flags stay as they were.
            if (this.chkboxCamChAll.Focused == true)
            {
                // Writes all four pages, 4 × 16 = 64 elements of item 228, whether or not their
                // links are visible. It marks the set changed without comparing old values.
                for (int i = 0; i < m_pageLinks.Length; i++)
                {
                    for (int j = 0; j < m_camChSetting.Length; j++)
                    {
                        MainApp.PropRec.SetValue(228, (i * m_camChSetting.Length) + j, this.chkboxCamChAll.Checked);
                    }
                }
                MainApp.PropRec.IsChanged = true;
                // Only the visible boxes are updated on screen; other pages pick up the new flags
                // from PropRec when GetItemChecked loads them.
                for (int i = 0; i < m_camChSetting.Length; i++)
                {
                    m_camChSetting[i].CheckValue.Checked = this.chkboxCamChAll.Checked;
                }
            }
        }

        /// <summary>
        /// To Manage the Checkbox All Camera Channel and All Other Camera Channels.
        /// If any one of the Check box Camear Channels are unchecked,
        /// uncheck Checkbox All Camera Channels are OFF.
        /// Logic : Example :Camera Channel 1 - 16 is OFF, uncheck the Checkbox All Camera Channels.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void camIdx_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to Click on each channel box in Load, so it runs for user clicks only, not
            // when Checked is set in code. Any click, whether it checks or unchecks the box,
            // clears the all-channels box.
            if (this.chkboxCamChAll.Checked == true)
            {
                this.chkboxCamChAll.Checked = false;
            }

        }
        private void PageRecSrvFtp_Load(object sender, EventArgs e)
        {

            // Each text box is passed the property item number it edits, the same numbers used
            // with CheckValue, GetValue and SetValue.
            CommonControl.SetTextProperty(220, txtNtpSrvAdr);
            CommonControl.SetTextProperty(221, txtUserName);
            CommonControl.SetTextProperty(222, txtPassword);
            CommonControl.SetTextProperty(224, txtSrvDirReg);
            CommonControl.SetTextProperty(226, txtSendInterval);
            CommonControl.SetTextProperty(230, txtSrvDirAlm);


            // Sixteen slots, one per channel on a page, filled below column by column.
            m_camChSetting = new CameraChSetInfo[(int)NumDefines.NumOfPage];

            // The columns hold 6, 6 and 4 boxes, 16 in total, matching NumOfPage.
            List<int> iveRowsPerPage = new List<int>();
            iveRowsPerPage.Add((int)NumDefines.RowNum);
            iveRowsPerPage.Add((int)NumDefines.RowNum);
            iveRowsPerPage.Add((int)NumDefines.RowNum - 2);

            for (int numOfCol = 0; numOfCol < 3; numOfCol++)
            {
                for (int numOfRow = 0; numOfRow < iveRowsPerPage[numOfCol]; numOfRow++)
                {
                    CheckBox cbChek = new CheckBox();
                    // Example with the template at (15, 8) and 110 × 22: column 1, row 2 lands at
                    // X = 110 + 15 + 16 = 141 and Y = 2 × (22 + 10) + 8 = 72.
                    cbChek.Location = new Point(
                        numOfCol * chkboxCamCh.Width + chkboxCamCh.Location.X + (numOfCol * (int)NumDefines.OffsetWidth),
                        numOfRow * ((int)chkboxCamCh.Height + (int)NumDefines.OffsetHeight) + chkboxCamCh.Location.Y);
                    cbChek.Text = chkboxCamCh.Text;
                    cbChek.Size = chkboxCamCh.Size;
                    cbChek.ForeColor = chkboxCamCh.ForeColor;
                    cbChek.Padding = chkboxCamCh.Padding;
                    cbChek.TextAlign = chkboxCamCh.TextAlign;
                    cbChek.Margin = chkboxCamCh.Margin;

                    // All boxes of one column share the column number as TabIndex.
                    cbChek.TabIndex = numOfCol;

                    this.panelCamChLink.Controls.Add(cbChek);

                    // The slot index is column × 6 + row, so column 2, row 3 is slot 15. The third
                    // column stops at 4 rows, so the index never passes 15.
                    m_camChSetting[(numOfCol * (int)NumDefines.RowNum) + numOfRow] = new CameraChSetInfo(cbChek);
                    m_camChSetting[(numOfCol * (int)NumDefines.RowNum) + numOfRow].CheckValue.Click += new EventHandler(camIdx_CheckedChanged);
                }
            }

            // デフォルトページ変更用の値
            int chSize = 0;
            // The array length of item 229, divided by 16, gives the page count: 32 gives 2 pages,
            // so only the first two links stay visible.
            MainApp.PropRec.GetArrayLength(229, ref chSize);
            int chChangePageSelect = chSize / (int)NumDefines.NumOfPage;

            for (int i = 0; i < m_pageLinks.Length; i++)
            {
                if (i < chChangePageSelect)
                {
                    // The link panel is narrowed to end at the last visible link; with 2 pages its
                    // width is 70 + 43 = 113.
                    panelPageLink.Size = new Size(m_pageLinks[i].Location.X + m_pageLinks[i].Size.Width, panelPageLink.Size.Height);
                }
                else
                {
                    // With fewer than 16 channels the quotient is 0, so every link is hidden and
                    // the panel keeps its designer width.
                    m_pageLinks[i].Visible = false;
                }
            }

            // Centres the link panel across panelCamChLink: width 113 inside a 389-wide panel
            // gives X = 194 − 56 = 138.
            panelPageLink.Location = new Point((panelCamChLink.Size.Width / 2) - (panelPageLink.Size.Width / 2), panelPageLink.Location.Y);
            int[] selections = null;

            int nvIndex = 0;
            nvIndex = 231;
            // GetOption fills the allowed internal values. Each is added with its display string,
            // so the combo is later set and read by internal value.
            MainApp.PropRec.GetOption(nvIndex, ref selections);
            for (int i = 0; i < selections.Length; i++)
            {
                comboPreSndTime.Add(selections[i], MainApp.PropRec.GetString(nvIndex, selections[i]));
            }

            nvIndex = 232;
            MainApp.PropRec.GetOption(nvIndex, ref selections);
            for (int i = 0; i < selections.Length; i++)
            {
                comboPostSndTime.Add(selections[i], MainApp.PropRec.GetString(nvIndex, selections[i]));
            }
            string getValue = null;
            MainApp.PropRec.GetValue(220, ref getValue);
            txtNtpSrvAdr.Text = getValue;

            // getValue is reset before each read, so a previous item's string cannot carry over if
            // GetValue leaves the reference unchanged.
            getValue = null;
            MainApp.PropRec.GetValue(221, ref getValue);
            txtUserName.Text = getValue;

            getValue = null;
            MainApp.PropRec.GetValue(222, ref getValue);
            txtPassword.Text = getValue;

            int tmpValue = 0;
            // Only 0 selects active; any other stored value selects passive.
            MainApp.PropRec.GetValue(223, ref tmpValue);
            if (0 == tmpValue)
            {
                radioActive.Checked = true;
                radioPassive.Checked = false;
            }
            else
            {
                radioActive.Checked = false;
                radioPassive.Checked = true;
            }

            getValue = null;
            MainApp.PropRec.GetValue(224, ref getValue);
            txtSrvDirReg.Text = getValue;

            tmpValue = 0;
            MainApp.PropRec.GetValue(225, ref tmpValue);
            if (0 == tmpValue)
            {
                radioDateBase.Checked = true;
                radioSerialNum.Checked = false;
            }
            else
            {
                radioDateBase.Checked = false;
                radioSerialNum.Checked = true;
            }

            float tmpFloat = 0;
            MainApp.PropRec.GetValue(226, ref tmpFloat);
            // The stored float is shown truncated toward zero: 2.5 appears as "2", and that is the
            // value SaveProperties later compares and writes back.
            txtSendInterval.Text = ((int)tmpFloat).ToString();

            tmpValue = 0;
            MainApp.PropRec.GetValue(227, ref tmpValue);
            if (0 == tmpValue)
            {
                radioSecond.Checked = true;
                radioMinute.Checked = false;
            }
            else
            {
                radioSecond.Checked = false;
                radioMinute.Checked = true;
            }

            // *******************************************改ざん

            getValue = null;
            MainApp.PropRec.GetValue(230, ref getValue);
            txtSrvDirAlm.Text = getValue;

            int almInt = 0;
            MainApp.PropRec.GetValue(231, ref almInt);
            comboPreSndTime.SetInternalVal(almInt);


            int almInt2 = 0;
            MainApp.PropRec.GetValue(232, ref almInt2);
            comboPostSndTime.SetInternalVal(almInt2);

            // Starts true, so ON is selected if GetValue leaves the bool unchanged; exactly one of
            // the two buttons ends up checked.
            bool almFalseVal = true;
            MainApp.PropRec.GetValue(233, ref almFalseVal);
            radioAlmErrOn.Checked = almFalseVal;
            radioAlmErrOff.Checked = !almFalseVal;

            // Page 0, channels 1 to 16, is shown first: its link is disabled and its flags are
            // loaded into the new checkboxes.
            ChangeItemPage(m_pageNo);
            GetItemChecked(m_pageNo);


        }
    }
}
