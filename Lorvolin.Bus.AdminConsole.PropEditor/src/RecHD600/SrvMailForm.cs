/*
 * Edits one mail destination in a dialog. The caller sets Index, ToAddress, MailWarning and
 * MailAlm before showing it, and the load handler copies them into the address box and the two
 * check boxes. Save checks each entry against property items 241, 242 and 243, writes them back
 * and returns OK. Cancel returns without touching the stored values, so callers should read the
 * properties only after an OK result.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.PropEditor;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    public partial class SrvMailForm : CommonForm
    {
        // コンストラクタ
        public SrvMailForm()
        {
            InitializeComponent();

            labelToAdr.Text          = MainApp.WordCtrl.GetWord((int)WordIds.ToAdr);      // 送信先メールアドレス
            btnSave.Text             = MainApp.WordCtrl.GetWord((int)WordIds.Save);       // 設定保存
            btnCancel.Text           = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);     // キャンセル
            chkboxWarning.Text       = MainApp.WordCtrl.GetWord((int)WordIds.Warning);    // 障害
            chkboxAlarm.Text         = MainApp.WordCtrl.GetWord((int)WordIds.Alarm);      // アラーム
        }

        // ロードイベント
        private void SrvMailForm_Load(object sender, EventArgs e)
        {
            // 宛先タイトル
            this.Text = string.Format("No.{0}", m_index + 1);
            // Applies input settings for item 241 to the address box before any text is put in it.
            CommonControl.SetTextProperty(241, txtToAdr);

            // A null address means there is no existing entry, so the check boxes keep their
            // designer state and Save stays off until something is typed.
            if (m_ToAdr != null)
            {
                // Setting Text raises TextChanged when the value differs, so the handler below
                // decides Save's state for a non-empty address.
                txtToAdr.Text = m_ToAdr;
                chkboxWarning.Checked = m_mailWarning;
                chkboxAlarm.Checked = m_mailAlmMail;
            }
            else
            {
                btnSave.Enabled = false;
            }
        }

        // キャンセルボタンのイベント関数
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int ret = 0;

            // A non-zero result is an error code that CommonControl.Error reports against the
            // offending control. The first failing check returns early, so nothing is stored and
            // the dialog stays open.
            ret = MainApp.PropRec.CheckValue(241, txtToAdr.Text);
            if (ret != 0)
            {
                // エラーメッセージ表示
                CommonControl.Error(this, txtToAdr, ret);
                return;
            }

            ret = MainApp.PropRec.CheckValue(242, chkboxWarning.Checked);
            if (ret != 0)
            {
                // エラーメッセージ表示
                CommonControl.Error(this, chkboxWarning, ret);
                return;
            }

            ret = MainApp.PropRec.CheckValue(243, chkboxAlarm.Checked);
            if (ret != 0)
            {
                // エラーメッセージ表示
                CommonControl.Error(this, chkboxAlarm, ret);
                return;
            }

            // 問題なければ、OK
            m_ToAdr = txtToAdr.Text;
            m_mailWarning = chkboxWarning.Checked;
            m_mailAlmMail = chkboxAlarm.Checked;
            DialogResult = DialogResult.OK;
        }

        private void txtToAdr_TextChanged(object sender, EventArgs e)
        {
            if (txtToAdr.Text == null || txtToAdr.Text == "")
            {
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
        }
    }
}
