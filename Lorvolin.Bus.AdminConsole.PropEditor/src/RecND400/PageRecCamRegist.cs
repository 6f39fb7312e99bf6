/*
 * Shows the registered network cameras in a read-only list and applies edits from a camera
 * registration dialog directly to MainApp.PropRec. On Load the slot count is read from property
 * 201 and WritNWCamList fills one row per occupied slot that has a model name. The Edit button
 * opens CamRegistForm; unless it is cancelled, each returned entry is compared field by field with
 * the stored values, changed fields are written back, IsChanged is raised and the list is rebuilt.
 * Because writes happen in the click handler, SaveProperties has nothing left to do.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// ネットワークカメラ登録ページ
	/// </summary>
	public class PageRecCamRegist : CommonPageSetup
	{
		#region メンバ変数
		/// <summary>
		/// 最大ネットワークカメラ登録数
		/// </summary>
		protected int m_nMaxNWCamCnt ;
        /// <summary>
        /// カメラ一覧領域
        /// </summary>
        private System.Windows.Forms.Panel panelCam;
        /// <summary>
        /// 編集ボタン
        /// </summary>
        private System.Windows.Forms.Button btnEdit;
        /// <summary>
        /// カメラリスト
        /// </summary>
        private System.Windows.Forms.ListView lstVwSetCam;
        /// <summary>
        /// カメラリストタイトル
        /// </summary>
        private System.Windows.Forms.Label labelCamList;
        /// <summary>
		/// Designer で使用する変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 設定リスト登録件数
        /// </summary>
        private System.Windows.Forms.Label labelListNum;

		#endregion
		#region 列挙子
        /// <summary>
        /// リストコラム番号
        /// </summary>
        protected enum ColNo : int
        {
            /// <summary>
            /// CH No
            /// </summary>
            SeqNo = 0,
            /// <summary>
            /// メーカー
            /// </summary>
            Manufacturer,
            /// <summary>
            /// 型式
            /// </summary>
            Model,
            /// <summary>
            /// HTTP通信動作
            /// </summary>
            Compression,
            /// <summary>
            /// アドレス
            /// </summary>
            Address,
            /// <summary>
            /// 送受信ポート
            /// </summary>
            Port,
            /// <summary>
            /// グループ
            /// </summary>
            Group,
            /// <summary>
            /// カメラタイトル
            /// </summary>
            Title,
            /// <summary>
            /// ユーザー名
            /// </summary>
            User,
            /// <summary>
            /// カメラ上のタイムゾーン
            /// </summary>
            TimeZone
        }
        /// <summary>
        /// リストビューサイズ(pixel)
        /// </summary>
        protected enum ListViewSize : int
        {
            /// <summary>
            /// ダミー
            /// </summary>
            Dummy = 0,
            /// <summary>
            /// CH No
            /// </summary>
            ChNo = 60,
            /// <summary>
            /// メーカー
            /// </summary>
            Manufacturer = 90,
            /// <summary>
            /// 型式
            /// </summary>
            Model = 100,
            /// <summary>
            /// HTTP通信動作
            /// </summary>
            Compression = 100,
            /// <summary>
            /// アドレス
            /// </summary>
            Address = 115,
            /// <summary>
            /// 送受信ポート
            /// </summary>
            Port = 100,
            /// <summary>
            /// グループ
            /// </summary>
            Group = 65,
            /// <summary>
            /// カメラタイトル
            /// </summary>
            Title = 100,
            /// <summary>
            /// ユーザー名
            /// </summary>
            User = 80,
            /// <summary>
            /// カメラ上のタイムゾーン
            /// </summary>
            TimeZone = 80
        }
		/// <summary>
		/// ワード集ID
		/// </summary>
		protected enum WordIds : int
		{
			/// <summary>
			/// ダミー
			/// </summary>
			Dummy = 0,
			/// <summary>
			/// ネットワークカメラ登録
			/// </summary>
			CamList = 2251001,
			/// <summary>
			/// 編集
			/// </summary>
			Edit = 3000005,
			/// <summary>
			/// CH No
			/// </summary>
			ListChNo = 111310004,
			/// <summary>
			/// メーカー
			/// </summary>
			ListManufacturer = 2251003,
			/// <summary>
			/// 型式
			/// </summary>
            LisModel = 2251004,
			/// <summary>
			/// HTTP通信動作
			/// </summary>
			LisCompression = 2251011,
			/// <summary>
			/// アドレス
			/// </summary>
			LisAddress = 2251005,
			/// <summary>
			/// 送受信ポート
			/// </summary>
			LisPort = 2251006,
			/// <summary>
			/// グループ
			/// </summary>
			LisGroup = 2251007,
			/// <summary>
			/// カメラタイトル
			/// </summary>
			LisTitle = 2251008,
			/// <summary>
			/// ユーザー名
			/// </summary>
			LisUser = 2251009,
			/// <summary>
			/// カメラ上のタイムゾーン
			/// </summary>
			LisTimeZone = 111120005
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// PageRecCamRegist のコンストラクタです。
		/// </summary>
		public PageRecCamRegist()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

			this.labelCamList.Text		= MainApp.WordCtrl.GetWord((int)WordIds.CamList);
			this.btnEdit.Text			= MainApp.WordCtrl.GetWord((int)WordIds.Edit);
			// タイトルセット
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListChNo));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListManufacturer));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisModel));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisCompression));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisAddress));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisPort));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisGroup));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisTitle));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisUser));
			this.lstVwSetCam.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.LisTimeZone));
			// Columns are reached by ColNo index, so the Add calls above must stay in ColNo order;
			// adding a column in one place but not the other shifts every following width.
			this.lstVwSetCam.Columns[(int)ColNo.SeqNo		].Width = (int)ListViewSize.ChNo;
			this.lstVwSetCam.Columns[(int)ColNo.Manufacturer].Width = (int)ListViewSize.Manufacturer;
			this.lstVwSetCam.Columns[(int)ColNo.Model		].Width = (int)ListViewSize.Model;
			this.lstVwSetCam.Columns[(int)ColNo.Compression	].Width = (int)ListViewSize.Compression;
			this.lstVwSetCam.Columns[(int)ColNo.Address		].Width = (int)ListViewSize.Address;
			this.lstVwSetCam.Columns[(int)ColNo.Port		].Width = (int)ListViewSize.Port;
			this.lstVwSetCam.Columns[(int)ColNo.Group		].Width = (int)ListViewSize.Group;
			this.lstVwSetCam.Columns[(int)ColNo.Title		].Width = (int)ListViewSize.Title;
			this.lstVwSetCam.Columns[(int)ColNo.User		].Width = (int)ListViewSize.User;
			this.lstVwSetCam.Columns[(int)ColNo.TimeZone	].Width = (int)ListViewSize.TimeZone;
		}
		#endregion

		#region パブリックメンバ
		/// <summary>
		/// プロパティの保存
		/// </summary>
		/// <returns>成功時true</returns>
        public override bool SaveProperties()
		{
			// Edits are already written to PropRec when the dialog closes in btnEdit_Click, so
			// nothing is validated or stored here and saving this page never fails.
			return true;
		}
		#endregion
		#region プロテクトメンバ
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">disposing</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region プライベートメンバ
        #region ハンドラ
        /// <summary>
        /// 編集ボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // カメラ編集ダイアログ表示
            // 通常はダイアログ内から確認画面が表示されるのでメッセージボックスは表示しない。
            CamRegistForm form = new CamRegistForm();
            // Cancel leaves PropRec untouched; the dialog is disposed by hand because a form shown
            // with ShowDialog is not disposed when it closes.
            if (DialogResult.Cancel == form.ShowDialog())
            {
                form.Dispose();
                return;
            }

            // Starting from the current flag keeps an earlier unsaved change from being cleared
            // when this dialog changes nothing.
            bool isChanged = MainApp.PropRec.IsChanged;

            // 変更
            int nVal = 0;
            string strVal = string.Empty;
            // Entry i of RegistCamInfos is applied to slot i of every property array, so the
            // dialog's order must match the slot order.
            int count = form.RegistCamInfos.Length;
            for (int i = 0; i < count; i++)
            {
                // An entry with a nonzero Model but an empty address, user or password is skipped
                // whole, leaving every stored value of that slot as it was; an entry with Model 0
                // is applied even when those fields are empty.
                if ((form.RegistCamInfos[i].Addr == "" || form.RegistCamInfos[i].User == "" || form.RegistCamInfos[i].Pass == "")
                    && form.RegistCamInfos[i].Model != 0)
                {
                    continue;
                }

                // 機種
                nVal = 0;
                // nVal keeps the model value read here, before any write, because
                // AdjustRegCamSetting below needs the old model.
                MainApp.PropRec.GetValue(191, i, ref nVal);
                // A negative ModelComp leaves both 191 and 189 unchanged; it is ModelComp, not
                // Model, that is stored in 191.
                if (0 <= form.RegistCamInfos[i].ModelComp)
                {
                    if (0 != nVal.CompareTo(form.RegistCamInfos[i].ModelComp))
                    {
                        MainApp.PropRec.SetValue(191, i, form.RegistCamInfos[i].ModelComp);
                        // iOptMCU振り分けのために
                        int nIfNo = MainApp.PropRec.ConvertCamIfNo(form.RegistCamInfos[i].ModelComp);
                        // 189 is derived from the new model through ConvertCamIfNo and is only
                        // rewritten together with 191, so the two stay in step.
                        MainApp.PropRec.SetValue(189, i, nIfNo);
                        isChanged = true;
                    }
                }

                strVal = null;
                // アドレス
                MainApp.PropRec.GetValue(194, i, ref strVal);
                // strVal likewise keeps the stored address from before the write.
                if (0 != strVal.CompareTo(form.RegistCamInfos[i].Addr))
                {
                    MainApp.PropRec.SetValue(194, i, form.RegistCamInfos[i].Addr);
                    isChanged = true;
                }

                // 機種のワードセットを行う
                if (0 <= form.RegistCamInfos[i].ModelComp)
                {
                    // Receives the new model and address together with the values read before they
                    // were written, old model in nVal and old address in strVal; it runs whenever
                    // ModelComp is not negative, even if neither changed.
                    MainApp.PropRec.AdjustRegCamSetting(i,
                        form.RegistCamInfos[i].ModelComp,
                        form.RegistCamInfos[i].Addr,
                        nVal,
                        strVal);
                }

                // nVal and strVal are reused for each field from here on, so the old model and
                // address are lost; anything that needs them must run above.
                nVal = 0;
                // 受信ポート番号
                MainApp.PropRec.GetValue(195, i, ref nVal);
                // Port, group and time zone are compared as integers and title, user and password
                // as strings; each field is written only when it differs.
                if (0 != nVal.CompareTo(form.RegistCamInfos[i].PortNo))
                {
                    MainApp.PropRec.SetValue(195, i, form.RegistCamInfos[i].PortNo);
                    isChanged = true;
                }

                nVal = 0;
                // グループ
                MainApp.PropRec.GetValue(196, i, ref nVal);
                if (0 != nVal.CompareTo(form.RegistCamInfos[i].Group))
                {
                    MainApp.PropRec.SetValue(196, i, form.RegistCamInfos[i].Group);
                    isChanged = true;
                }

                strVal = null;
                // カメラタイトル
                MainApp.PropRec.GetValue(197, i, ref strVal);
                if (0 != strVal.CompareTo(form.RegistCamInfos[i].CamTitle))
                {
                    MainApp.PropRec.SetValue(197, i, form.RegistCamInfos[i].CamTitle);
                    isChanged = true;
                }

                strVal = null;
                // ユーザー名
                MainApp.PropRec.GetValue(198, i, ref strVal);
                if (0 != strVal.CompareTo(form.RegistCamInfos[i].User))
                {
                    MainApp.PropRec.SetValue(198, i, form.RegistCamInfos[i].User);
                    isChanged = true;
                }

                strVal = null;
                // パスワード
                MainApp.PropRec.GetValue(199, i, ref strVal);
                if (0 != strVal.CompareTo(form.RegistCamInfos[i].Pass))
                {
                    MainApp.PropRec.SetValue(199, i, form.RegistCamInfos[i].Pass);
                    isChanged = true;
                }

                nVal = 0;
                // カメラ上のタイムゾーン
                MainApp.PropRec.GetValue(200, i, ref nVal);
                if (0 != nVal.CompareTo(form.RegistCamInfos[i].TimeZone))
                {
                    MainApp.PropRec.SetValue(200, i, form.RegistCamInfos[i].TimeZone);
                    isChanged = true;
                }
            }
            // Writing the flag once after the loop keeps it true if any field of any entry
            // changed.
            MainApp.PropRec.IsChanged = isChanged;
            form.Dispose();
            // The list is rebuilt from PropRec, not from the dialog, so skipped entries show their
            // stored values.
            WritNWCamList();
        }

        /// <summary>
        /// ページを開いた時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void PageRecCamRegist_Load(object sender, System.EventArgs e)
        {
            // 最大ネットワークカメラ登録数取得
            MainApp.PropRec.GetArrayLength(201, ref m_nMaxNWCamCnt);

            // The slot count must be read before WritNWCamList, which loops up to it; a count of 0
            // gives an empty list and the label "0 / 0".
            WritNWCamList();
        }

        /// <summary>
        /// リストビューで選択状態が変わった時の動き
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void lstVwSetCam_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Editing covers all slots, so Edit stays enabled whether or not a row is selected.
            // MultiSelect is off, so the count is 0 or 1.
            if(((ListView)sender).SelectedItems.Count == 1)
            {
                btnEdit.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = true;
            }
        }
        #endregion
        /// <summary>
        /// 各通番のネットワークカメラ情報を画面に表示
        /// </summary>
        private void WritNWCamList()
        {
            // The list is cleared and rebuilt in full on each call, so calling it after every edit
            // cannot leave duplicate rows.
            this.lstVwSetCam.Items.Clear();
            bool bEmpty = false;

            // After the loop the count label reads shown / max, counting only rows that passed
            // both skips, e.g. 3 rows out of 64 slots gives "3 / 64".
            for (int i = 0; i < this.m_nMaxNWCamCnt; i++)
            {
                // A slot is skipped when 201 reports it empty, or below when its model value has
                // no name in the 192 string table.
                MainApp.PropRec.IsEmpty(201, i, ref bEmpty);
                if (bEmpty)
                {
                    continue;
                }

                // 型式の名称が無いものは表示しない
                string set_Str = string.Empty;
                int nVal = 0;
                MainApp.PropRec.GetValue(192, i, ref nVal);
                set_Str = MainApp.PropRec.GetString(192, nVal);
                if (string.IsNullOrEmpty(set_Str))
                {
                    continue;
                }

                // The first column is the 1-based slot number, not a running count, so skipped
                // slots leave gaps, e.g. filled slots 0 and 2 show 1 and 3.
                ListViewItem newItem = new ListViewItem((i + 1).ToString());
                lstVwSetCam.Items.Add(newItem);

                // メーカー
                nVal = 0;
                // SubItems are appended in ColNo order after the slot number, so each Add lines up
                // with the column of the same index; coded fields such as maker, model, mode,
                // group and time zone are turned into display text through GetString.
                MainApp.PropRec.GetValue(190, i, ref nVal);
                newItem.SubItems.Add(MainApp.PropRec.GetString(190, nVal));

                // 型式
                nVal = 0;
                MainApp.PropRec.GetValue(192, i, ref nVal);
                newItem.SubItems.Add(MainApp.PropRec.GetString(192, nVal));

                // HTTP通信動作
                nVal = 0;
                MainApp.PropRec.GetValue(193, i, ref nVal);
                newItem.SubItems.Add(MainApp.PropRec.GetString(193, nVal));

                // アドレス
                string strVal = null;
                MainApp.PropRec.GetValue(194, i, ref strVal);
                newItem.SubItems.Add(strVal);

                // ポート番号
                nVal = 0;
                MainApp.PropRec.GetValue(195, i, ref nVal);
                // The port is shown as its raw number, unlike the coded fields.
                newItem.SubItems.Add(nVal.ToString());

                // グループ
                nVal = 0;
                MainApp.PropRec.GetValue(196, i, ref nVal);
                newItem.SubItems.Add(MainApp.PropRec.GetString(196, nVal));

                // カメラタイトル
                strVal = null;
                MainApp.PropRec.GetValue(197, i, ref strVal);
                newItem.SubItems.Add(strVal);

                // ユーザー名
                strVal = null;
                MainApp.PropRec.GetValue(198, i, ref strVal);
                newItem.SubItems.Add(strVal);

                // カメラ上のタイムゾーン
                nVal = 0;
                // The password (199) is never read here, so it does not appear in the list.
                MainApp.PropRec.GetValue(200, i, ref nVal);
                newItem.SubItems.Add(MainApp.PropRec.GetString(200, nVal));

            }
            // ラベル表示更新
            labelListNum.Text = string.Format("{0:d} / {1:d}", this.lstVwSetCam.Items.Count, this.m_nMaxNWCamCnt);
        }
        #endregion
        #region コンポーネント デザイナで生成されたコード 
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
            // PageRecCamRegist
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.Controls.Add(this.panelCam);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.Name = "PageRecCamRegist";
            this.Load += new System.EventHandler(this.PageRecCamRegist_Load);
            this.panelCam.ResumeLayout(false);
            this.panelCam.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
