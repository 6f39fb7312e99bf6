/*
 * Runs the recorder's DDNS settings page. The constructor swaps in localized label text, and Load
 * fills the host-name box, four read-only URL labels and three drop-down lists from
 * MainApp.PropRec. Choosing a mode in comboMode then shows at most one of the three detail panels.
 * SaveProperties validates the host name in Update mode and writes back only values that differ
 * from what PropRec holds, setting IsChanged for each write. A change to the mode, either interval
 * list or the host name can also write a derived property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.PropEditorNV;
using Lorvolin.Bus.AdminConsole.PropEditorNU;
using Lorvolin.Bus.AdminConsole.PropEditorNX;
using Lorvolin.Bus.AdminConsole.PropEditorNXADL;
#pragma warning disable 1591

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    public partial class PageRecNetDdnsV31x : CommonPageSetup
    {
        #region Wordid
        /// <summary>
        /// Word ids passed to MainApp.WordCtrl.GetWord. The constructor uses them to replace the
        /// captions set in the designer, and the trailing comments give the caption each id is
        /// expected to yield.
        /// </summary>
        protected enum WordIds
        {
            Dummy = 0,
            Ddns = 2272001,         // DDNS
            HostName = 2272002,     // ホスト名
            UserName = 2272003,     // ユーザ名
            Password = 2272004,     // パスワード
            DdnsInterval = 2272005, // アクセス間隔
            Tr069 = 2272013,        // パソコンとレコーダーを遠くから接続
            ViewNet = 2272014,      // 外出先からの視聴予約
            Update = 2272015,       // DDNS情報登録
            RecorderURL = 2272016,  // 本機のURL
            ServiceURL = 2272017,   // サービスへのリンク
        }
        #endregion
        /// <summary>
        /// InitializeComponent must run first because it creates the labels. Each designer caption
        /// is then overwritten with the word looked up by id.
        /// </summary>
        public PageRecNetDdnsV31x()
        {
            InitializeComponent();
            //モード設定
            labelMode.Text = MainApp.WordCtrl.GetWord((int)WordIds.Ddns);

            //TR-069 URL
            labelTr069RecorderURL.Text = MainApp.WordCtrl.GetWord((int)WordIds.RecorderURL);
            // RecorderURL and ServiceURL are shared by the TR-069 and view-net rows, and
            // DdnsInterval by both interval rows, so one word change renames both rows.
            labelTr069ServiceURL.Text = MainApp.WordCtrl.GetWord((int)WordIds.ServiceURL);
            //視聴予約URL
            labelViewNetRecorderURL.Text = MainApp.WordCtrl.GetWord((int)WordIds.RecorderURL);
            labelViewNetServiceURL.Text = MainApp.WordCtrl.GetWord((int)WordIds.ServiceURL);
            labelViewNetInterval.Text = MainApp.WordCtrl.GetWord((int)WordIds.DdnsInterval);

            //DDNS登録
            labelUpdateHostName.Text = MainApp.WordCtrl.GetWord((int)WordIds.HostName);
            labelUpdateInterval.Text = MainApp.WordCtrl.GetWord((int)WordIds.DdnsInterval);
        }

        /// <summary>
        /// Handles the Load event. It fills the read-only labels and the host-name box from
        /// PropRec, builds the three lists from each property's option values and display strings,
        /// then selects the stored value in each list.
        /// </summary>
        private void PageRecNetDdns_Load(object sender, EventArgs e)
        {
            // Gives CommonControl the host-name property id and the text box before the stored
            // name is loaded into the box.
            CommonControl.SetTextProperty((int)PropRecDefine.SYSTEM_DDNS_HOST_NAME, txtUpdateHostName);
            // Starts as null, and whatever GetValue puts into the ref string becomes the box text.
            // A null Text on a WinForms TextBox reads back as empty.
            string hostName = null;
            MainApp.PropRec.GetValue((int)PropRecDefine.SYSTEM_DDNS_HOST_NAME, ref hostName);
            txtUpdateHostName.Text = hostName;

            string recUrl = null;
            MainApp.PropRec.GetValue((int)PropRecDefine.SERVER_DDNS_RECORDER_URL, ref recUrl);
            // The recorder and service URLs are display-only labels. AutoEllipsis in the designer
            // trims long ones to the 354-pixel label width.
            lblTr069RecorderURL.Text = recUrl;
            string srvUrl = null;
            MainApp.PropRec.GetValue((int)PropRecDefine.SERVER_DDNS_SERVICE_URL, ref srvUrl);
            lblTr069ServiceURL.Text = srvUrl;

            // Reset to null before reuse, so the view-net call starts from null rather than from
            // the TR-069 URL read just above.
            recUrl = null;
            MainApp.PropRec.GetValue((int)PropRecDefine.SERVER_FREE_DDNS_RECORDER_URL, ref recUrl);
            lblViewNetRecorderURL.Text = recUrl;
            srvUrl = null;
            MainApp.PropRec.GetValue((int)PropRecDefine.SERVER_FREE_DDNS_SERVICE_URL, ref srvUrl);
            lblViewNetServiceURL.Text = srvUrl;

            //モード使用可不可
            int[] options = null;
            int propRecId = (int)PropRecDefine.SYSTEM_DDNS_MODE;

            // Device option flags. tr069OP gates the mode list's second entry, and ddnsOP, read
            // from the server-free DDNS option, gates the third.
            bool ddnsOP = false, tr069OP = false;
            MainApp.PropRec.GetValue((int)PropRecDefine.OPTION_SYSTEM_TR_069, ref tr069OP);
            MainApp.PropRec.GetValue((int)PropRecDefine.OPTION_SYSTEM_SERVER_FREE_DDNS, ref ddnsOP);

            // モード選択使用可否設定
            propRecId = (int)PropRecDefine.SYSTEM_DDNS_MODE;
            MainApp.PropRec.GetOption(propRecId, ref options);
            // Position decides here, not value. With options {a, b, c, d}, b is listed only when
            // tr069OP is true and c only when ddnsOP is true, while a, d and any later entries are
            // always listed. Each item pairs the option value with PropRec's display string for
            // it.
            for (int i = 0; i < options.Length; i++)
            {
                if (i == 1)
                {
                    if (tr069OP)
                        comboMode.Add(options[i], MainApp.PropRec.GetString(propRecId, options[i]));
                }
                else if (i == 2)
                {
                    if (ddnsOP)
                        comboMode.Add(options[i], MainApp.PropRec.GetString(propRecId, options[i]));
                }
                else
                    comboMode.Add(options[i], MainApp.PropRec.GetString(propRecId, options[i]));
            }
            int ddnsMode = 0;
            MainApp.PropRec.GetValue((int)PropRecDefine.SYSTEM_DDNS_MODE, ref ddnsMode);
            // Items are added before the stored mode is selected. The switch in
            // DdnsComboBox_SelectedIndexChanged then decides panel visibility from the selected
            // value.
            comboMode.SetInternalVal(ddnsMode);

            // アクセス間隔
            propRecId = (int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL;
            MainApp.PropRec.GetOption(propRecId, ref options);
            // Unlike the mode list, both interval lists take every option PropRec returns.
            for (int i = 0; i < options.Length; i++)
            {
                comboViewNetInterval.Add(options[i], MainApp.PropRec.GetString(propRecId, options[i]));
            }
            int viewNetInterval = 0;
            MainApp.PropRec.GetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL, ref viewNetInterval);
            comboViewNetInterval.SetInternalVal(viewNetInterval);

            // DDNS登録アクセス間隔
            propRecId = (int)PropRecDefine.SYSTEM_DDNS_INTERVAL;
            MainApp.PropRec.GetOption(propRecId, ref options);
            for (int i = 0; i < options.Length; i++)
            {
                comboUpdateInterval.Add(options[i], MainApp.PropRec.GetString(propRecId, options[i]));
            }
            int updateInterval = 0;
            MainApp.PropRec.GetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL, ref updateInterval);
            comboUpdateInterval.SetInternalVal(updateInterval);
        }
        /// <summary>
        /// Wired to comboMode.SelectedIndexChanged in the designer. Mode values 2, 3 and 4 each
        /// show one detail panel and hide the other two, and 0 or any other value hides all three.
        /// </summary>
        private void DdnsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxExt comboBoxExt = (ComboBoxExt)sender;

            switch (comboBoxExt.GetInternalVal())
            {
                case 2://遠隔TR-069
                    // The designer places the panels at different heights (54, 180, 300). The
                    // shown one is moved to y=54, just under the 32-pixel mode row at y=20, so it
                    // sits directly below the mode selector.
                    panelTr069.Location = new Point(18, 54);
                    panelTr069.Visible = true;
                    panelViewNet.Visible = false;
                    panelUpdate.Visible = false;
                    break;
                case 3://遠隔視聴予約
                    panelViewNet.Location = new Point(18, 54);
                    panelTr069.Visible = false;
                    panelViewNet.Visible = true;
                    panelUpdate.Visible = false;
                    break;
                case 4://DDNS更新
                    panelUpdate.Location = new Point(18, 54);
                    panelTr069.Visible = false;
                    panelViewNet.Visible = false;
                    panelUpdate.Visible = true;
                    break;
                case 0://オフ
                default:
                    panelTr069.Visible = false;
                    panelViewNet.Visible = false;
                    panelUpdate.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Returns false without writing anything if the host name fails validation in Update mode.
        /// Otherwise it writes each changed value, sets IsChanged for it, and returns true.
        /// </summary>
        public override bool SaveProperties()
        {
            int result = 0;

            // DDNS
            int mode = comboMode.GetInternalVal();
            // The host name is checked only in Update mode. In any other mode it is still saved
            // further down, without this CheckValue call.
            if (mode == (int)PropRecDefine.SystemDdnsModeDefine.Update)
            {
                // ホスト名
                result = MainApp.PropRec.CheckValue((int)PropRecDefine.SYSTEM_DDNS_HOST_NAME, txtUpdateHostName.Text);
                // A non-zero CheckValue result is an error code, handed to CommonControl.Error
                // along with the text box it concerns.
                if (0 != result)
                {
                    CommonControl.Error(this, txtUpdateHostName, result);
                    return (false);
                }
            }

            // 拡張ネットの使用可否設定
            int old = 0;
            // old is reused for all three integer comparisons, and each GetValue refreshes it
            // before its compare.
            MainApp.PropRec.GetValue((int)PropRecDefine.SYSTEM_DDNS_MODE, ref old);
            if (comboMode.GetInternalVal() != old)
            {
                MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_MODE, comboMode.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
                // Linkage follows the mode: Off writes false and any other mode writes true. This
                // runs only when the mode changed, so an unchanged mode leaves the stored linkage
                // flag as it was.
                if (comboMode.GetInternalVal() == (int)PropRecDefine.SystemDdnsModeDefine.Off)
                {
                    MainApp.PropRec.SetValue((int)PropRecDefine.CUSTOM_FUNCTION_NET_LINKAGE_ENABLED, false);
                }
                else
                {
                    MainApp.PropRec.SetValue((int)PropRecDefine.CUSTOM_FUNCTION_NET_LINKAGE_ENABLED, true);
                }
            }
            // アクセス間隔
            MainApp.PropRec.GetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL, ref old);
            // The intervals are compared whatever mode is selected, so a change made to a list
            // whose panel is now hidden is still written.
            if (comboViewNetInterval.GetInternalVal() != old)
            {
                MainApp.PropRec.SetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL, comboViewNetInterval.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
                // Maps the chosen interval to an index: 10 min gives 0, 30 min 1, 1 h 2, 6 h 3 and
                // 24 h 4. A value outside these five leaves SERVER_FREE_DDNS_INTERVAL_VAL
                // untouched.
                switch (comboViewNetInterval.GetInternalVal())
                {
                    case (int)PropRecDefine.ServerFreeDdnsIntervalDefine.Minute10:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL_VAL, 0);
                        break;
                    case (int)PropRecDefine.ServerFreeDdnsIntervalDefine.Minute30:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL_VAL, 1);
                        break;
                    case (int)PropRecDefine.ServerFreeDdnsIntervalDefine.Hour1:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL_VAL, 2);
                        break;
                    case (int)PropRecDefine.ServerFreeDdnsIntervalDefine.Hour6:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL_VAL, 3);
                        break;
                    case (int)PropRecDefine.ServerFreeDdnsIntervalDefine.Hour24:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SERVER_FREE_DDNS_INTERVAL_VAL, 4);
                        break;
                }
            }
            // アップデートアクセス間隔
            MainApp.PropRec.GetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL, ref old);
            if (comboUpdateInterval.GetInternalVal() != old)
            {
                MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL, comboUpdateInterval.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
                // The same 0–4 scale is used here (10 minutes gives 0 … 24 hours gives 4), and it
                // is written to SYSTEM_DDNS_INTERVAL_VAL.
                switch (comboUpdateInterval.GetInternalVal())
                {
                    case (int)PropRecDefine.SystemDdnsIntervalDefine.Minute10:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL_VAL, 0);
                        break;
                    case (int)PropRecDefine.SystemDdnsIntervalDefine.Minute30:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL_VAL, 1);
                        break;
                    case (int)PropRecDefine.SystemDdnsIntervalDefine.Hour1:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL_VAL, 2);
                        break;
                    case (int)PropRecDefine.SystemDdnsIntervalDefine.Hour6:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL_VAL, 3);
                        break;
                    case (int)PropRecDefine.SystemDdnsIntervalDefine.Hour24:
                        MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_INTERVAL_VAL, 4);
                        break;
                }
            }
            // ホスト名
            string sold = null;
            // Compared by string equality. A null stored value against an empty box counts as a
            // change, since the box's Text is "" and "" != null.
            MainApp.PropRec.GetValue((int)PropRecDefine.SYSTEM_DDNS_HOST_NAME, ref sold);
            {
                if (txtUpdateHostName.Text != sold)
                {
                    MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DDNS_HOST_NAME, txtUpdateHostName.Text);
                    MainApp.PropRec.IsChanged = true;
                    // The same name is also written to SYSTEM_DN, and only when it differs from
                    // the stored host name.
                    MainApp.PropRec.SetValue((int)PropRecDefine.SYSTEM_DN, txtUpdateHostName.Text);
                }
            }

            return (true);
        }
    }
}
#pragma warning restore 1591
