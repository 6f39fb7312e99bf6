/*
 * Shows two On/Off radio pairs for properties 332 and 333 in MainApp.PropRec. Their captions come
 * from the word table and from the properties' own value strings. Load copies both stored values
 * into the radios, and SaveProperties checks both and then writes back only the ones that differ.
 * VisibleChanged re-reads only property 333, because PageRecUsrHost sets it to false when its host
 * list empties.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public partial class PageRecUsrBasic : CommonPageSetup
    {
        #region ==================== Define ====================

        // 単語帳ID
        protected enum WordIds
        {
            Dummy = 0,
            UsrAuth = 2281001,          // ユーザー認証
            HostAuth = 2281002,         // ホスト認証
        }

        #endregion

        #region ==================== Constructor ====================
        // Constructor
        public PageRecUsrBasic()
        {
            InitializeComponent();
            this.labelUsrAuth.Text = MainApp.WordCtrl.GetWord((int)WordIds.UsrAuth);
            this.labelHostAuth.Text = MainApp.WordCtrl.GetWord((int)WordIds.HostAuth);
            // Index 1 gives the On caption and index 0 the Off caption, matching the true and
            // false that the radios stand for.
            this.radioUsrAuthOn.Text  = MainApp.PropRec.GetString(332, 1);
            this.radioUsrAuthOff.Text = MainApp.PropRec.GetString(332, 0);
            this.radioHostAuthOn.Text = MainApp.PropRec.GetString(333, 1);
            this.radioHostAuthOff.Text = MainApp.PropRec.GetString(333, 0);

        }
        #endregion

        private void PageRecUsrBasic_Load(object sender, EventArgs e)
        {
            bool val = false;

            // ユーザ認証
            MainApp.PropRec.GetValue(332, ref val);
            // Each button of a pair is set explicitly, so exactly one of each pair ends up
            // checked.
            this.radioUsrAuthOn.Checked  =  val;
            this.radioUsrAuthOff.Checked = !val;

            // ホスト認証
            MainApp.PropRec.GetValue(333, ref val);
            this.radioHostAuthOn.Checked = val;
            this.radioHostAuthOff.Checked = !val;
        }

        /// <summary>
        /// Both checks run before anything is written, so a CheckValue error on 333 leaves 332
        /// unwritten as well. The error is shown against that property's On radio, and false is
        /// returned.
        /// </summary>
        public override bool SaveProperties()
        {
            int er;
            bool val = false;

            // プロパティチェック
            er = MainApp.PropRec.CheckValue(332, this.radioUsrAuthOn.Checked);
            if (er != 0)
            {
                CommonControl.Error(this, this.radioUsrAuthOn, er);
                return false;
            }
            er = MainApp.PropRec.CheckValue(333, this.radioHostAuthOn.Checked);
            if (er != 0)
            {
                CommonControl.Error(this, this.radioHostAuthOn, er);
                return false;
            }

            // プロパティ保存
            // ユーザ認証
            MainApp.PropRec.GetValue(332, ref val);
            // Because the stored value is compared first, IsChanged is raised only when the choice
            // differs from what PropRec holds.
            if (this.radioUsrAuthOn.Checked != val)
            {
                MainApp.PropRec.SetValue(332, this.radioUsrAuthOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }
            // ホスト認証
            MainApp.PropRec.GetValue(333, ref val);
            if (this.radioHostAuthOn.Checked != val)
            {
                MainApp.PropRec.SetValue(333, this.radioHostAuthOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }

            return true;
        }

        /// <summary>
        /// Property 333 is re-read here so that a value set to false by PageRecUsrHost shows when
        /// this page is displayed again.
        /// </summary>
        private void PageRecUsrBasic_VisibleChanged(object sender, EventArgs e)
        {
            bool val = false;

            // ホスト認証
            MainApp.PropRec.GetValue(333, ref val);
            this.radioHostAuthOn.Checked = val;
            this.radioHostAuthOff.Checked = !val;
        }
    }
}
