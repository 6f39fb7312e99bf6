/*
 * Shows the network cameras registered in MainApp.PropRec as one row per occupied slot, and lets
 * the user edit all slots through a modal CamRegistFormV43. On Load the slot count is read from
 * the NwCamEntry array length, and WritNWCamList fills the list. When the dialog closes with
 * anything but Cancel, btnEdit_Click writes each changed field straight into the store, raises
 * PropRec.IsChanged when something differs, and rebuilds the list. Because edits go straight to
 * the store, SaveProperties has nothing left to write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// PageRecCamRegist の概要の説明です。
    /// </summary>
    public class PageRecCamRegistV32 : CommonPageSetup
    {
        // 表示文字列ID
        protected enum WordIds
        {
            /// <summary>
            /// The members other than Dummy are keys passed to MainApp.WordCtrl.GetWord in the
            /// constructor to fetch the section label, the Edit button caption and the thirteen
            /// column headers.
            /// </summary>
            Dummy = 0,                      /// ダミー
            CamList = 2251001,              /// カメラリスト
            Edit = 3000005,                 /// 編集
            ListChNo = 111310004,           /// No(リスト用)
            ListManufacturer = 2251003,     /// メーカー
            LisModel = 2251004,             /// カメラ型式
            LisCompression = 2251011,       /// 圧縮方式
            LisAddress = 2251005,           /// アドレス
            LisPort = 2251006,              /// ポート
            LisGroup = 2251007,             /// グループ
            LisTitle = 2251008,             /// カメラタイトル
            LisUser = 2251009,              /// ユーザー名
            LisTimeZone = 111120005,        /// 時刻補正
            LisRate = 2235000,              /// レート(ips)
            LisResolve = 2221007,           /// 解像度
            LisQuality = 2235001            /// 画質
        }

        // 各リストビューの桁数
        protected enum ListViewSize
        {
            /// <summary>
            /// Column widths in pixels, applied by ColNo position in the constructor; several
            /// members share the value 100, which is harmless because each width is read by member
            /// name.
            /// </summary>
            Dummy = 0,
            ChNo = 60,              /// No(リスト用)
            Manufacturer = 90,      /// メーカー
            Model = 100,            /// カメラ型式
            Compression = 100,      /// 圧縮方式
            Address = 115,          /// アドレス
            Port = 100,             /// ポート
            Group = 65,             /// グループ
            Title = 100,            /// カメラタイトル
            User = 80,              /// ユーザー名
            TimeZone = 80,          /// 時刻補正
            Rate = 80,              /// レート
            Resolve = 85,           /// 解像度
            Quality = 75            /// 画質
        }

        // 列インデックス指定
        protected enum ColNo
        {
            /// <summary>
            /// Positions run from 0 to 12 in the same order in which the constructor adds headers
            /// and WritNWCamList adds cells, so reordering one without the others misaligns widths
            /// and cells.
            /// </summary>
            SeqNo = 0,
            Manufacturer,
            Model,
            Compression,
            Address,
            Port,
            Group,
            Title,
            User,
            TimeZone,
            Rate,
            Resolve,
            Quality
        }

        #region フィールド
        /// <summary>最大ネットワークカメラ台数</summary>
        protected int m_nMaxNWCamCnt;
        private System.Windows.Forms.Panel panelCam;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.ListView lstVwSetCam;
        private System.Windows.Forms.Label labelCamList;
        /// <summary>
        /// Holds the "listed / slots" count that WritNWCamList writes, replacing the designer text
        /// once the page loads.
        /// </summary>
        private System.Windows.Forms.Label labelListNum;
        /// <summary>デザイナでコンポーネントの管理に使用</summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region コンストラクタ／デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageRecCamRegistV32()
        {
            // Windows フォーム デザイナ サポートに必要です。
            this.InitializeComponent();

            // ラベルの名称を初期化
            this.labelCamList.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamList);
            this.btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);

            //カメラリストカラムヘッダ
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListChNo));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListManufacturer));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisModel));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisCompression));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisAddress));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisPort));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisGroup));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisTitle));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisUser));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisTimeZone));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisRate));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisResolve));
            lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisQuality));
            // Widths are set by column index, so this block must follow the thirteen Columns.Add
            // calls above.
            lstVwSetCam.Columns[(int)ColNo.SeqNo].Width = (int)ListViewSize.ChNo;
            lstVwSetCam.Columns[(int)ColNo.Manufacturer].Width = (int)ListViewSize.Manufacturer;
            lstVwSetCam.Columns[(int)ColNo.Model].Width = (int)ListViewSize.Model;
            lstVwSetCam.Columns[(int)ColNo.Compression].Width = (int)ListViewSize.Compression;
            lstVwSetCam.Columns[(int)ColNo.Address].Width = (int)ListViewSize.Address;
            lstVwSetCam.Columns[(int)ColNo.Port].Width = (int)ListViewSize.Port;
            lstVwSetCam.Columns[(int)ColNo.Group].Width = (int)ListViewSize.Group;
            lstVwSetCam.Columns[(int)ColNo.Title].Width = (int)ListViewSize.Title;
            lstVwSetCam.Columns[(int)ColNo.User].Width = (int)ListViewSize.User;
            lstVwSetCam.Columns[(int)ColNo.TimeZone].Width = (int)ListViewSize.TimeZone;
            lstVwSetCam.Columns[(int)ColNo.Rate].Width = (int)ListViewSize.Rate;
            lstVwSetCam.Columns[(int)ColNo.Resolve].Width = (int)ListViewSize.Resolve;
            lstVwSetCam.Columns[(int)ColNo.Quality].Width = (int)ListViewSize.Quality;
        }
        #endregion

        #region 腟Щ

        /// <summary>このページで表示している値を保存する</summary>
        /// <returns>保存に成功した場合はtrue、エラー発生で保存していない場合はfalse</returns>
        public override bool SaveProperties()
        {
            // Always reports success, because btnEdit_Click has already written every edit into
            // MainApp.PropRec when the dialog closed.
            return true;
        }
        #endregion

        #region イベントハンドラ

        /// <summary>編集ボタン処理</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントアグリゲーションパラメータ</param>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            CamRegistFormV43 frm = new CamRegistFormV43();
            // Cancel leaves the store untouched; any other dialog result goes on to apply the
            // form's entries.
            if ( DialogResult.Cancel == frm.ShowDialog())
            {
                frm.Dispose();
                return;
            }
                        
            // The flag is seeded from its current value so the loop can only raise it; a change
            // already recorded elsewhere is never cleared when this edit changes nothing.
            bool isPropChanged = MainApp.PropRec.IsChanged;
            int last;
            string last_s = string.Empty;
            // Entry i of RegistCamInfos is written to slot i of every per-camera property, so the
            // form's array order is the slot order.
            int cnt = frm.RegistCamInfos.Length;
            for (int i = 0; i < cnt; i++)
            {
                // An entry with a nonzero Model and, for example, an empty password is skipped
                // entirely and keeps all its old values. An entry with Model 0 is applied even
                // when its address, user and password are blank.
                if (((frm.RegistCamInfos[i].Addr == "") || (frm.RegistCamInfos[i].User == "") || (frm.RegistCamInfos[i].Pass == "")) && (frm.RegistCamInfos[i].Model != 0))
                {
                    // モデルが設定されていて，アドレス・ユーザー名・パスワードのいずれかが未入力の場合は登録されない
                    continue;
                }
 
                //機種
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamModel, i, ref last);
                // A negative ModelComp (the note names -1) keeps the stored model and also skips
                // the adjustment below, but the remaining fields are still compared and written.
                if (0 <= frm.RegistCamInfos[i].ModelComp)                   //-1：削除各
                {
                    if (0 != last.CompareTo(frm.RegistCamInfos[i].ModelComp))
                    {
                        MainApp.PropRec.SetValue((int)Prop.index.NwCamModel, i, frm.RegistCamInfos[i].ModelComp);
                        // The interface number is derived from the new model with ConvertCamIfNo
                        // and written alongside it, so the two change together.
                        int type = MainApp.PropRec.ConvertCamIfNo( frm.RegistCamInfos[i].ModelComp );
                        MainApp.PropRec.SetValue((int)Prop.index.NwCamInfNo, i, type);
                        isPropChanged = true;
                    }
                }
                //アドレス
                last_s = null;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamAddr, i, ref last_s);
                // CompareTo returns 0 when the values are equal, so each field is written only
                // when it differs from the store; every field below follows the same pattern.
                if (0 != last_s.CompareTo(frm.RegistCamInfos[i].Addr))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NwCamAddr, i, frm.RegistCamInfos[i].Addr);
                    isPropChanged = true;
                }
                //機種・アドレスに変更があった場合も，機種に対応した機能へ強制的に切り替える
                if (0 <= frm.RegistCamInfos[i].ModelComp)
                {
                    // Here last still holds the previous model and last_s the previous address,
                    // both read before the writes above, so AdjustRegCamSetting sees the old and
                    // new values. It must run before last and last_s are reused for the port and
                    // title.
                    MainApp.PropRec.AdjustRegCamSetting(i, frm.RegistCamInfos[i].ModelComp, frm.RegistCamInfos[i].Addr, last, last_s);
                }
                //ポート
                last = 0;
                // Port, group, time offset, rate, resolution and quality are integers compared
                // this way; title, user name and password are strings.
                MainApp.PropRec.GetValue((int)Prop.index.NwCamPort, i, ref last);
                if (0 != last.CompareTo(frm.RegistCamInfos[i].PortNo))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NwCamPort, i, frm.RegistCamInfos[i].PortNo);
                    isPropChanged = true;
                }
                //グループ
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamGroup, i, ref last);
                if (0 != last.CompareTo(frm.RegistCamInfos[i].Group))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NwCamGroup, i, frm.RegistCamInfos[i].Group);
                    isPropChanged = true;
                }
                //カメラ表示名
                last_s = null;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamDispTitle, i, ref last_s);
                if (0 != last_s.CompareTo(frm.RegistCamInfos[i].CamTitle))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NwCamDispTitle, i, frm.RegistCamInfos[i].CamTitle);
                    isPropChanged = true;
                }
                //ユーザー名
                last_s = null;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamUserName, i, ref last_s);
                if (0 != last_s.CompareTo(frm.RegistCamInfos[i].User))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NwCamUserName, i, frm.RegistCamInfos[i].User);
                    isPropChanged = true;
                }
                //パスワード
                last_s = null;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamPassword, i, ref last_s);
                // The password is compared and written like the other string fields, but
                // WritNWCamList never shows it.
                if (0 != last_s.CompareTo(frm.RegistCamInfos[i].Pass))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NwCamPassword, i, frm.RegistCamInfos[i].Pass);
                    isPropChanged = true;
                }
                //TimeOffset
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamTimeOffset, i, ref last);
                if (0 != last.CompareTo(frm.RegistCamInfos[i].TimeZone))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NWCamTimeOffset, i, frm.RegistCamInfos[i].TimeZone);
                    isPropChanged = true;
                }
                //レート
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamRate, i, ref last);
                if (0 != last.CompareTo(frm.RegistCamInfos[i].Rate))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NWCamRate, i, frm.RegistCamInfos[i].Rate);
                    isPropChanged = true;
                }
                //解像度
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamResolve, i, ref last);
                if (0 != last.CompareTo(frm.RegistCamInfos[i].Resolve))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NWCamResolve, i, frm.RegistCamInfos[i].Resolve);
                    isPropChanged = true;
                }
                //画質
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamQuality, i, ref last);
                if (0 != last.CompareTo(frm.RegistCamInfos[i].Quality))
                {
                    MainApp.PropRec.SetValue((int)Prop.index.NWCamQuality, i, frm.RegistCamInfos[i].Quality);
                    isPropChanged = true;
                }
            }

            // Assigned once after the loop, so the flag becomes true if any slot changed and
            // otherwise keeps its earlier value.
            MainApp.PropRec.IsChanged = isPropChanged;

            // The dialog is disposed only after its RegistCamInfos have been read; the list is
            // then rebuilt from the updated store.
            frm.Dispose();

            // カメラ設定内容反映
            WritNWCamList();
        }
       
        /// <summary>このページが動作する時に呼ばれる</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントアグリゲーションパラメータ</param>
        private void PageRecCamRegist_Load(object sender, System.EventArgs e)
        {
            // ネットワークカメラ最大接続台数取得
            MainApp.PropRec.GetArrayLength((int)Prop.index.NwCamEntry, ref m_nMaxNWCamCnt);

            // カメラ設定内容反映
            WritNWCamList();
        }
        #endregion

        #region コントロールイベントハンドラ
        /// <summary>ネットワークカメラリストビュー選択行変更時処理</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントアグリゲーションパラメータ</param>
        private void lstVwSetCam_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListView lst = (ListView)sender;
            // MultiSelect is off, so the count is 0 or 1; editing covers all slots, so it stays
            // enabled whether or not a row is selected.
            if (1 == lst.SelectedItems.Count)
            {
                this.btnEdit.Enabled = true;
            }
            else
            {
                this.btnEdit.Enabled = true;
            }
        }
        #endregion

        #region プロパティ、メソッド

        /// <summary>カメラ設定内容をリスト表示</summary>
        private void WritNWCamList()
        {
            // リストクリア
            lstVwSetCam.Items.Clear();
            bool isEmpty = false;
            int last;
            string last_s;

            // 各カメラ設定内容反映
            for (int i = 0; i < this.m_nMaxNWCamCnt; i++)
            {
                // 登録カメラ情報が取得できないときは登録削除が行われたと見なす．
                MainApp.PropRec.IsEmpty((int)Prop.index.NwCamEntry, i, ref isEmpty);
                // Slots reported empty are treated as deleted and get no row, so the list can hold
                // fewer rows than there are slots.
                if (isEmpty)
                {
                    continue;
                }

                string strFormat = string.Empty;
                //登録番号
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamIndex, i, ref last);
                // The model's display string acts as a second filter: a model value with no
                // string, such as the end marker -1 noted below, gets no row.
                strFormat = MainApp.PropRec.GetString((int)Prop.index.NwCamIndex, last);
                if ( string.IsNullOrEmpty(strFormat) )
                {
                    // 終器(-1)：表示対象外
                    continue;
                }
                // The first cell is the 1-based slot number, not the row number: with only slots 0
                // and 2 filled, the rows read "1" and "3".
                ListViewItem newItem = new ListViewItem((i + 1).ToString());
                lstVwSetCam.Items.Add(newItem);
                //型式
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamType, i, ref last);
                // The manufacturer cell looks up the NwCamType value in the NwCamMaker string
                // table.
                newItem.SubItems.Add(MainApp.PropRec.GetString((int)Prop.index.NwCamMaker, last));
                //機種
                last = 0;
                // The same NwCamIndex value used as the filter above is read again for the model
                // cell.
                MainApp.PropRec.GetValue((int)Prop.index.NwCamIndex, i, ref last);
                newItem.SubItems.Add(MainApp.PropRec.GetString((int)Prop.index.NwCamIndex, last));
                //圧縮方式
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamCompression, i, ref last);
                newItem.SubItems.Add(MainApp.PropRec.GetString((int)Prop.index.NWCamCompression, last));
                // アドレス
                last_s = null;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamAddr, i, ref last_s);
                // Address, title and user name are shown as raw strings, and port as its number.
                // Every other column goes through the store's string table for its property.
                newItem.SubItems.Add(last_s);
                //ポート
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamPort, i, ref last);
                newItem.SubItems.Add(last.ToString());
                //グループ
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamGroup, i, ref last);
                newItem.SubItems.Add(MainApp.PropRec.GetString((int)Prop.index.NwCamGroup, last));
                // カメラ表示名
                last_s = null;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamDispTitle, i, ref last_s);
                newItem.SubItems.Add(last_s);
                // ユーザー
                last_s = null;
                MainApp.PropRec.GetValue((int)Prop.index.NwCamUserName, i, ref last_s);
                newItem.SubItems.Add(last_s);
                //TimeOffset
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamTimeOffset, i, ref last);
                newItem.SubItems.Add(MainApp.PropRec.GetString((int)Prop.index.NWCamTimeOffset, last));
                //レート
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamRate, i, ref last);
                string rate = MainApp.PropRec.GetString((int)Prop.index.NWCamRate, last);
                // A rate whose display string is "All" appears as "30ips" in the list only; the
                // stored value is not changed.
                if (rate == "All")
                {
                    rate = "30ips";
                }
                newItem.SubItems.Add(rate);
                //解像度
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamResolve, i, ref last);
                newItem.SubItems.Add(MainApp.PropRec.GetString((int)Prop.index.NWCamResolve, last));
                //画質
                last = 0;
                MainApp.PropRec.GetValue((int)Prop.index.NWCamQuality, i, ref last);
                newItem.SubItems.Add(MainApp.PropRec.GetString((int)Prop.index.NWCamQuality, last));
            }

            // With three rows listed out of 64 slots, the label reads "3 / 64"; {0:d} and {1:d}
            // format the two integers in decimal.
            labelListNum.Text = String.Format("{0:d} / {1:d}", this.lstVwSetCam.Items.Count, this.m_nMaxNWCamCnt);
        }


        #endregion

        #region Windows フォーム デザイナ生成コード

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は falseです。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose; base.Dispose runs in
            // both cases.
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCam = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lstVwSetCam = new System.Windows.Forms.ListView();
            this.labelCamList = new System.Windows.Forms.Label();
            this.panelCam.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCam
            // 
            this.panelCam.BackColor = MainApp.SettingColor;
            this.panelCam.Controls.Add(this.labelListNum);
            this.panelCam.Controls.Add(this.btnEdit);
            this.panelCam.Controls.Add(this.lstVwSetCam);
            this.panelCam.Controls.Add(this.labelCamList);
            this.panelCam.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelCam.Location = new System.Drawing.Point(18, 20);
            this.panelCam.Name = "panelCam";
            this.panelCam.Size = new System.Drawing.Size(675, 522);
            this.panelCam.TabIndex = 4;
            // 
            // labelListNum
            // 
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point(15, 486);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(43, 13);
            this.labelListNum.TabIndex = 14;
            this.labelListNum.Text = "0 / 64";
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point(560, 491);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(100, 23);
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lstVwSetCam
            // 
            this.lstVwSetCam.FullRowSelect = true;
            this.lstVwSetCam.HideSelection = false;
            this.lstVwSetCam.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetCam.Location = new System.Drawing.Point(15, 40);
            this.lstVwSetCam.MultiSelect = false;
            this.lstVwSetCam.Name = "lstVwSetCam";
            this.lstVwSetCam.Size = new System.Drawing.Size(645, 443);
            this.lstVwSetCam.TabIndex = 9;
            this.lstVwSetCam.UseCompatibleStateImageBehavior = false;
            this.lstVwSetCam.View = System.Windows.Forms.View.Details;
            this.lstVwSetCam.SelectedIndexChanged += new System.EventHandler(this.lstVwSetCam_SelectedIndexChanged);
            // 
            // labelCamList
            // 
            this.labelCamList.BackColor = MainApp.TitleColor;
            this.labelCamList.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCamList.ForeColor = System.Drawing.Color.White;
            this.labelCamList.Location = new System.Drawing.Point(0, 0);
            this.labelCamList.Name = "labelCamList";
            this.labelCamList.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCamList.Size = new System.Drawing.Size(675, 32);
            this.labelCamList.TabIndex = 8;
            this.labelCamList.Text = "ネットワークカメラ登録";
            this.labelCamList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageRecCamRegistV32
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelCam);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecCamRegistV32";
            this.Load += new System.EventHandler(this.PageRecCamRegist_Load);
            this.panelCam.ResumeLayout(false);
            this.panelCam.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
