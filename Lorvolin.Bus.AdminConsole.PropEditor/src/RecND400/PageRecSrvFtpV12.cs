/*
 * Extends a base FTP recording-settings page with handling of the send interval stored as property
 * 226, which may be fractional. On load it reads that value into the interval text box. The
 * seconds and minutes radio buttons change the box's input rules. SaveProperties runs the base
 * save first, then checks the interval together with the selected unit.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// Backup、再生、定周期送信
    /// </summary>
    public class PageRecSrvFtpV12 : PageRecSrvFtp
    {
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
            Manipulation = 2262015,
        }

        public PageRecSrvFtpV12()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            radioMinute.CheckedChanged += new System.EventHandler(this.radioMinute_CheckedChanged);
            radioSecond.CheckedChanged += new System.EventHandler(this.radioSecond_CheckedChanged);
            this.Load += new System.EventHandler(this.PageRecSrvFtp_Load);
            base.ResumeLayout(false);
        }


        private void PageRecSrvFtp_Load(object sender, EventArgs e)
        {

            //Word226 記録画像送信動作状態(FTP) 定周期送信間隔
            float loadvalue = 0f;
            MainApp.PropRec.GetValue(226, ref loadvalue);

            //1未満の場合は小数点ありで表示
            if (1f > loadvalue)
            {
                this.txtSendInterval.Text = loadvalue.ToString();
            }
            else
            {
                // The int cast truncates, so 2.7 shows as "2".
                this.txtSendInterval.Text = ((int)loadvalue).ToString();
            }


        }

        private void radioSecond_CheckedChanged(object sender, EventArgs e)
        {
            // Reapplies the text-box settings that CommonControl holds for property 226 when the
            // unit changes.
            CommonControl.SetTextProperty(226, this.txtSendInterval);
        }

        private void radioMinute_CheckedChanged(object sender, EventArgs e)
        {
            // 強制入力に切り替える
            this.txtSendInterval.ValidCharcters = string.Empty;
        }

        public override bool SaveProperties()
        {
            // If the base save fails, the method returns at once and the interval is never
            // checked.
            if (!base.SaveProperties())
            {
                return false;
            }

            //0 = 秒、1 = 分
            int reg_unit;
            if (this.radioSecond.Checked)
            {
                reg_unit = 0;
            }
            else
            {
                reg_unit = 1;
            }
            int rtn = MainApp.PropRec.CheckValue(226, reg_unit, float.Parse(this.txtSendInterval.Text));
            // A nonzero result from CheckValue is an error code; it is reported against the
            // interval box and blocks the save.
            if (0 != rtn)
            {
                CommonControl.Error(this, this.txtSendInterval, rtn);
                return false;
            }

            return true;
        }
    }
}
