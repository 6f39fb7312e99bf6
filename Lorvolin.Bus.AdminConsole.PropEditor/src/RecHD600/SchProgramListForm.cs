/*
 * Shows one schedule program's per-camera recording settings from MainApp.PropRec as a list, and
 * lets the user edit one camera, copy another program's settings, or change the program's
 * resolution preset. The numbered constructor builds the localized columns. Load then reads the
 * camera count, fills both combos and draws the list. Every change path writes MainApp.PropRec
 * first and then calls RefreshScheduleList, which rebuilds all rows from the store.
 * m_nMaxCameraCount, set in Load, bounds the loops in copying, refreshing and rate adjustment, so
 * none of them does anything before Load has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.PropEditor;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// スケジューリング　プログラムリスト画面
    /// </summary>
    /// <remarks>
    /// FormID = 2241
    /// </remarks>
    public class SchProgramListForm : CommonForm
    {
        #region メンバ変数
        /// <summary>
        /// カメラ数
        /// </summary>
        protected int m_nMaxCameraCount = 0;
        #endregion

        #region コントロールメンバ
        protected Panel panelPg;
        /// <summary>
        /// Holds the program's resolution preset; a change of its selection runs
        /// comboResolution_SelectedIndexChanged, which compares the combo against the stored preset
        /// before doing anything.
        /// </summary>
        protected Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboResolution;
        /// <summary>
        /// One row per camera in camera order, so a row index is also the camera index passed to
        /// the store; only one row can be selected at a time.
        /// </summary>
        protected ListView lstVwSetPg;
        protected Button btnEdit;
        /// <summary>
        /// The internal value of the chosen entry is used directly as the source program number in
        /// btnCopy_Click.
        /// </summary>
        protected Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboCopyOtherPg;
        protected Label labelCopyOtherPg;
        protected Panel panelCopyOtherDay;
        protected Button btnCopy;
        protected Panel panel1;
        protected Label labelResolution;
        #endregion

        #region ListView用	列番号定義
        /// <summary>
        /// ListView用	列番号定義
        /// </summary>
        protected enum ListViewColNo
        {
            /// <summary>
            /// These indexes must follow the order of Columns.Add in the constructor and of
            /// SubItems.Add in RefreshScheduleList; CamNo is the row's own text, and the others are
            /// subitems 1 to 8.
            /// </summary>
            CamNo = 0, //カメラ番号
            ManRecQuality, //録画画質
            ManRecRate, //録画FPS
            SchRecQuality, //スケジュール録画画質
            SchRecRate, //スケジュール録画FPS
            EventRecQuality, //イベント録画画質
            EventRecRate, //イベント録画FPS
            EventPreRecTime, //イベントプリレック時間
            EventPostRecTime, //イベントポストレック時間
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 識別子	(プログラム)
        /// </summary>
        public int ProgramNo
        {
            get
            {
                return m_programNo;
            }

            set
            {
                m_programNo = value;
            }
        }
        /// <summary>
        /// Program index passed to every store read and write on this screen; stays 0 when only the
        /// parameterless constructor is used.
        /// </summary>
        protected int m_programNo = 0;
        #endregion

        #region 文言ID
        /// <summary>
        /// Keys passed to MainApp.WordCtrl.GetWord to fetch displayed text; the numbers are lookup
        /// ids and carry no order.
        /// </summary>
        protected enum WordIds
        {
            Dummy = 0,
            CopyOtherDay = 2241015,	//他曜日の設定をコピー
            Copy = 3000007,	//コピー
            Edit = 3000005,	//編集
            LabelResolution = 2221007,	//解像度
            ListViewCamera = 2232005,	//カメラ名
            ListViewManualRecQuality = 2241035,	//録画画質
            ListViewManualRecRate = 2241036,	//録画FPS
            ListViewSchRecQuality = 2241037,	//スケジュール録画画質
            ListViewSchRecRate = 2241038,	//スケジュール録画FPS
            ListViewEventRecQuality = 2241039,	//イベント録画画質
            ListViewEventRecRate = 2241040,	//イベント録画FPS
            ListViewPreTime = 2241028,	//プリレック時間
				ListViewPostTime = 2241030,	//ポストレック時間
				ComfirmTitleChangeResolution = 3011003,	//「解像度変更確認」タイトル
				ComfirmMsgChangeResolution = 3011025,	//「解像度変更確認」メッセージ
			}
        #endregion

        #region メンバ
        /// <summary>
        /// True only while btnCopy_Click runs; comboResolution_SelectedIndexChanged reads it in its
        /// confirmation test.
        /// </summary>
        protected bool m_nowCopying = false;
        #endregion

        #region 全般
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SchProgramListForm()
        {
            // Only creates the controls; without the numbered constructor the list has no columns,
            // texts keep their designer defaults and ProgramNo is 0.
            InitializeComponent();
        }
        /// <summary>
        /// Sets the program before Load runs, so Load and every handler address that program, then
        /// localizes the texts and adds the nine columns.
        /// </summary>
        public SchProgramListForm(int programNo) : this()
        {
            m_programNo = programNo;

            // 文言を再設定
            labelCopyOtherPg.Text = MainApp.WordCtrl.GetWord((int)WordIds.CopyOtherDay); //他曜日の設定をコピー
            btnCopy.Text = MainApp.WordCtrl.GetWord((int)WordIds.Copy); //コピー
            btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit); //編集
            labelResolution.Text = MainApp.WordCtrl.GetWord((int)WordIds.LabelResolution); //解像度
            //カラム再設定
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewCamera)); //カメラ名
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewManualRecQuality)); //録画	画質
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewManualRecRate)); //録画	フレーム/s
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewSchRecQuality)); //スケジュール録画	画質
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewSchRecRate)); //スケジュール録画	フレーム/s
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewEventRecQuality)); //イベント録画	画質
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewEventRecRate)); //イベント録画	フレーム/s
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewPreTime)); //プリレック時間
            lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewPostTime)); //ポストレック時間
            // Only Japanese and English get fixed widths; any other language keeps the default
            // widths from Columns.Add, so a new column needs a width in both branches.
            if (WordingCtrl.LanguageType.IDS_JAPANESE == AcCommon.SharedInstance.Language)
            {
                lstVwSetPg.Columns[(int)ListViewColNo.CamNo].Width = 70;
                lstVwSetPg.Columns[(int)ListViewColNo.ManRecQuality].Width = 130;
                lstVwSetPg.Columns[(int)ListViewColNo.ManRecRate].Width = 135;
                lstVwSetPg.Columns[(int)ListViewColNo.SchRecQuality].Width = 145;
                lstVwSetPg.Columns[(int)ListViewColNo.SchRecRate].Width = 145;
                lstVwSetPg.Columns[(int)ListViewColNo.EventRecQuality].Width = 120;
                lstVwSetPg.Columns[(int)ListViewColNo.EventRecRate].Width = 120;
                lstVwSetPg.Columns[(int)ListViewColNo.EventPreRecTime].Width = 99;
				lstVwSetPg.Columns[(int)ListViewColNo.EventPostRecTime].Width = 93;
			}
            else if (WordingCtrl.LanguageType.IDS_ENGLISH == AcCommon.SharedInstance.Language)
            {
                lstVwSetPg.Columns[(int)ListViewColNo.CamNo].Width = 70;
                lstVwSetPg.Columns[(int)ListViewColNo.ManRecQuality].Width = 130;
                lstVwSetPg.Columns[(int)ListViewColNo.ManRecRate].Width = 120;
                lstVwSetPg.Columns[(int)ListViewColNo.SchRecQuality].Width = 140;
                lstVwSetPg.Columns[(int)ListViewColNo.SchRecRate].Width = 130;
                lstVwSetPg.Columns[(int)ListViewColNo.EventRecQuality].Width = 120;
                lstVwSetPg.Columns[(int)ListViewColNo.EventRecRate].Width = 110;
                lstVwSetPg.Columns[(int)ListViewColNo.EventPreRecTime].Width = 125;
                lstVwSetPg.Columns[(int)ListViewColNo.EventPostRecTime].Width = 125;
            }
            // Nothing is selected yet; lstVwSetPg_SelectedIndexChanged turns Edit on once a row is
            // chosen.
            btnEdit.Enabled = false;
        }

        /// <summary>
        /// フォーマットロード処理
        /// </summary>
        /// <param name="sender">ソース</param>
        /// <param name="e">イベント引数</param>
        protected virtual void SchProgramListForm_Load(object sender, EventArgs e)
        {
            // タイトル文字列
            if (null != MainApp.PropRec)
                this.Text = MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_NAME, ProgramNo);

            // Receives the return code of GetArrayLength, where zero means success and anything
            // else throws.
            int nCnt;
            // 他曜日の設定コピー先の曜日の表示
            CommonForm.AddComboBoxItems((int)Cm.RecId.RID_PROGRAM_WEEK, ProgramNo, comboCopyOtherPg);
            // Setting SelectedIndex to 0 on an empty combo would throw, so the first entry is
            // chosen only when the week list has items.
            if (0 < comboCopyOtherPg.Items.Count)
                comboCopyOtherPg.SelectedIndex = 0;
            
            // 画質
            CommonForm.AddComboBoxItems((int)Cm.RecId.RID_PROGRAM_RESOLUTION_PRESET, comboResolution);
            // The camera count is still 0 here, so if setting the default index fires
            // comboResolution_SelectedIndexChanged, its AdjustRates and refresh loops run zero
            // times.
            CommonForm.SetComboBoxDefaultIndex((int)Cm.RecId.RID_PROGRAM_RESOLUTION_PRESET, ProgramNo, comboResolution);

            // カメラ数
            if (null != MainApp.PropRec)
            {
                // The camera count is taken from the length of the camera name array; when PropRec
                // is null it stays 0 and the list shows no rows.
                nCnt = MainApp.PropRec.GetArrayLength((int)Cm.RecId.RID_CAM_NAME, ref m_nMaxCameraCount);
                if (0 != nCnt)
                    throw new PropEditorException(Err.UNEXPECT_CHK);
            }

            // 情報をビューに催促
            RefreshScheduleList();

            // The refresh cleared all items and with them any selection, so Edit is disabled to
            // match.
            btnEdit.Enabled = false;
        }

        /// <summary>
        /// 他曜日の設定をコピーボタンクリック処理
        /// </summary>
        /// <param name="sender">ソース</param>
        /// <param name="e">イベント引数</param>
        protected virtual void btnCopy_Click(object sender, EventArgs e)
        {
            // Raised for the whole copy so the resolution handler can tell a copy from a user
            // change; it is lowered again at the end.
            m_nowCopying = true;

            // The chosen entry's internal value is taken as the program number to read from; the
            // current ProgramNo is the target.
            int copySrcProgramNum = (int)comboCopyOtherPg.GetInternalVal();
            int wkInt = 0;
            // 解像度
            // プロパティにコピー
            // この画面に表示
            MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_RESOLUTION_PRESET, copySrcProgramNum, ref wkInt);
            // Writing the store before setting the combo means the combo handler, if it runs,
            // reads the new value as the stored one, finds no change and returns without a dialog,
            // AdjustRates or refresh.
            MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_RESOLUTION_PRESET, ProgramNo, wkInt);
            comboResolution.SetInternalVal(wkInt);

            // Each camera's eight values are copied unchanged, with no rate clamping because they
            // arrive together with the source's own preset; with 4 cameras this is 32 reads and 32
            // writes.
            for (int nCnt = 0; nCnt < m_nMaxCameraCount; nCnt++)
            {
                // 録画画質
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_REC_QUALITY, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_REC_QUALITY, ProgramNo, nCnt, wkInt);

                // 録画レート
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, ProgramNo, nCnt, wkInt);

                // スケジュール録画画質
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_QUALITY, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_QUALITY, ProgramNo, nCnt, wkInt);

                // スケジュール録画レート
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, ProgramNo, nCnt, wkInt);

                // イベント録画画質
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_QUALITY, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_QUALITY, ProgramNo, nCnt, wkInt);

                // イベント録画レート
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, ProgramNo, nCnt, wkInt);

                // イベント録画プリレック時間
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_PRE_TIME, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_PRE_TIME, ProgramNo, nCnt, wkInt);

                // イベント録画ポストレック時間
                // プロパティにコピー
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_POST_TIME, copySrcProgramNum, nCnt, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_POST_TIME, ProgramNo, nCnt, wkInt);
            }

            // 情報をビューに催促
            RefreshScheduleList();

            // The rebuilt list has no selection, so Edit is disabled until the user picks a row
            // again.
            btnEdit.Enabled = false;

            m_nowCopying = false;
        }

        /// <summary>
        /// リストビューの選択が変更されたときの反応
        /// </summary>
        /// <param name="sender">ソース</param>
        /// <param name="e">イベント引数</param>
        protected virtual void lstVwSetPg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is false, so the count is 0 or 1, and Edit is enabled only while one
            // camera row is chosen.
            if (1 == ((ListView)sender).SelectedItems.Count)
                btnEdit.Enabled = true;
            else
                btnEdit.Enabled = false;
        }

        /// <summary>
        /// 編集ボタンクリック
        /// </summary>
        /// <param name="sender">ソース</param>
        /// <param name="e">イベント引数</param>
        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit is normally disabled with no selection, but the handler still returns rather
            // than index an empty collection.
            if (0 >= lstVwSetPg.SelectedItems.Count)
                return;

            ListViewItem lvItem = lstVwSetPg.SelectedItems[0];
            // Rows are added in camera order from 0, so this row index is the camera index used
            // for the store and for the edit dialog.
            int selectIndex = lstVwSetPg.SelectedItems[0].Index;
            // The dialog gets the program, the preset now shown in the combo and the camera; its
            // edited values are later read from its own PropRec, not from MainApp.PropRec.
            SchProgramEditForm frmProgEdit = new SchProgramEditForm(ProgramNo, comboResolution.GetInternalVal(), selectIndex);
            if (DialogResult.OK == frmProgEdit.ShowDialog())
            {
                // On OK, the eight per-camera values are copied from the dialog's store into the
                // main store for the same program and camera; the resolution preset is not copied
                // back.
                int wkInt = 0;

                // 録画画質
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_REC_QUALITY, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_REC_QUALITY, ProgramNo, selectIndex, wkInt);

                // 録画レート
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, ProgramNo, selectIndex, wkInt);

                // スケジュール録画画質
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_QUALITY, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_QUALITY, ProgramNo, selectIndex, wkInt);

                // スケジュール録画レート
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, ProgramNo, selectIndex, wkInt);

                // イベント録画画質
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_QUALITY, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_QUALITY, ProgramNo, selectIndex, wkInt);

                // イベント録画レート
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, ProgramNo, selectIndex, wkInt);

                // イベントプリレック時間
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_PRE_TIME, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_PRE_TIME, ProgramNo, selectIndex, wkInt);

                // イベントポストレック時間
                frmProgEdit.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_POST_TIME, ProgramNo, selectIndex, ref wkInt);
                MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_POST_TIME, ProgramNo, selectIndex, wkInt);

                // 情報をビューに催促
                RefreshScheduleList();

                // Disposed only after all its values have been read; the cancel branch disposes it
                // too.
                frmProgEdit.Dispose();

                // The refresh rebuilt the same number of rows, so selectIndex is still valid;
                // reselecting keeps the edited row highlighted, since HideSelection is false, and
                // lets the selection handler enable Edit again.
                lstVwSetPg.Items[selectIndex].Selected = true;
                lstVwSetPg.Items[selectIndex].Focused = true;
            }
            else
            {
                frmProgEdit.Dispose();
            }
        }
        #endregion

        #region 専用
        /// <summary>
        /// 情報をビューに催促
        /// </summary>
        protected virtual void RefreshScheduleList()
        {
            // Rows are rebuilt from scratch each time, so the view always matches the store, but
            // any selection is lost.
            lstVwSetPg.Items.Clear();
            ListViewItem lv = null;
            int chkInt = 0;
            string wkStr = string.Empty;

            // Camera 0 is shown as "1"; for example, 3 cameras give rows labelled 1, 2 and 3.
            for (int nCnt = 0; nCnt < m_nMaxCameraCount; nCnt++)
            {
                lv = new ListViewItem((nCnt + 1).ToString()); //カメラ番号

                // 録画画質
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_REC_QUALITY, ProgramNo, nCnt, ref chkInt);
                // Each setting is read as a stored number and then turned into display text by
                // GetString under the same id; chkInt and wkStr are reused for every field.
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_REC_QUALITY, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr); //画質

                // 録画レート
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, ProgramNo, nCnt, ref chkInt);
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_REC_RATE, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr); //FPS

                // スケジュール録画画質
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_QUALITY, ProgramNo, nCnt, ref chkInt);
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_QUALITY, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr);

                // スケジュール録画レート
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, ProgramNo, nCnt, ref chkInt);
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr);

                // イベント録画画質
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_QUALITY, ProgramNo, nCnt, ref chkInt);
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_EVENT_REC_QUALITY, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr);

                // イベント録画レート
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, ProgramNo, nCnt, ref chkInt);
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr);

                // プリレック時間
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_PRE_TIME, ProgramNo, nCnt, ref chkInt);
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_EVENT_REC_PRE_TIME, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr);

                // ポストレック時間
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_POST_TIME, ProgramNo, nCnt, ref chkInt);
                MainApp.PropRec.GetString((int)Cm.RecId.RID_PROGRAM_EVENT_REC_POST_TIME, chkInt, ref wkStr);
                lv.SubItems.Add(wkStr);

                // The row is added only after all eight subitems exist, so every row has a cell
                // for each column.
                lstVwSetPg.Items.Add(lv);
            }
        }

        /// <summary>
        /// 解像度	プロパティ変更イベント
        /// </summary>
        /// <param name="sender">イベント発信元</param>
        /// <param name="e">イベント時パラメータ</param>
        protected virtual void comboResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt ctrl = comboResolution;
            // nowInt is the newly chosen preset, while befInt is read from the store, which this
            // handler writes only after the checks below.
            int nowInt = ctrl.GetInternalVal();
            int befInt = 0;
            // Equal values end the handler at once, which covers a cancel restoring the old value
            // and the combo update made during a copy.
            MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_RESOLUTION_PRESET, ProgramNo, ref befInt);

            // 変更がなければ抜ける
            if (nowInt == befInt)
                return;

            // 確認ダイアログを出すケース
            if ((false == m_nowCopying)
                && (2 == befInt) && ((0 == nowInt) || (1 == nowInt))
                || (2 == nowInt) && ((0 == befInt) || (1 == befInt)))
            {
                // Shown when the preset moves from 2 to 0 or 1 while no copy is running, or from 0
                // or 1 to 2 (&& binds tighter than ||); other changes, such as 0 to 1, go through
                // without asking. Cancel is the default button.
                DialogResult result = MessageBox.Show(MainApp.WordCtrl.GetWord((int)WordIds.ComfirmMsgChangeResolution),
                    MainApp.WordCtrl.GetWord((int)WordIds.ComfirmTitleChangeResolution), MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                // Any answer but OK puts the combo back to befInt and leaves the store untouched;
                // if that fires this handler again, it returns at the equality check.
                if (DialogResult.OK != result)
                {
                    // キャンセル。保持しておいた内部値を戻す
                    ctrl.SetInternalVal(befInt);
                    return;
                }
            }

            // ここに来たら値設定を行うケース
            MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_RESOLUTION_PRESET, ProgramNo, nowInt);

            // Rates are clamped to the new preset before the refresh, so the list shows the
            // adjusted values.
            AdjustRates(nowInt);

            // 情報をビューに催促
            RefreshScheduleList();
        }

		/// <summary>
		/// FPS 調整
		/// </summary>
		/// <param name="newResolution">新解像度</param>
		protected virtual void AdjustRates(int newResolution)
        {
            // Holds the CheckValue result; nonzero means the current rate is not accepted for the
            // new resolution.
            int ret;
            int curVal = 0;
            int[] options = null;

            // Only the three frame-rate settings of each camera are checked; quality and pre- or
            // post-record times keep their values.
            for (int nCnt = 0; nCnt < m_nMaxCameraCount; nCnt++)
            {
                // 録画
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, ProgramNo, nCnt, ref curVal);
                // Validates the stored rate against the new resolution rather than the old one;
                // only a rejected rate goes on to the option list.
                ret = MainApp.PropRec.CheckValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, newResolution, curVal);
                if (0 != ret)
                {
                    // 限界値を超える場合	limit	最大値セットで				まあ、もしかして最低値かも知れないけど。ほかにあてがないので。
                    options = null;
                    MainApp.PropRec.GetOption((int)Cm.RecId.RID_PROGRAM_REC_RATE, newResolution, ref options);
                    // The last option is taken as the ceiling and a rejected rate is lowered only
                    // if it is above it; with options {1, 5, 10, 15}, a rate of 30 becomes 15,
                    // while a rejected 7 stays 7.
                    if (options[options.Length - 1] < curVal)
                        MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_REC_RATE, ProgramNo, nCnt, options[options.Length - 1]);
                }

                // スケジュール	録画
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, ProgramNo, nCnt, ref curVal);
                // Same clamp rule as above, applied to the scheduled recording rate of this
                // camera.
                ret = MainApp.PropRec.CheckValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, newResolution, curVal);
                if (0 != ret)
                {
                    // 限界値を超える場合	limit	最大値セットで				まあ、もしかして最低値かも知れないけど。ほかにあてがないので。
                    options = null;
                    MainApp.PropRec.GetOption((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, newResolution, ref options);
                    if (options[options.Length - 1] < curVal)
                        MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_SCHEDULE_REC_RATE, ProgramNo, nCnt, options[options.Length - 1]);
                }

                // イベント 録画
                MainApp.PropRec.GetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, ProgramNo, nCnt, ref curVal);
                // Same clamp rule again, applied to the event recording rate of this camera.
                ret = MainApp.PropRec.CheckValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, newResolution, curVal);
                if (0 != ret)
                {

                    // 限界値を超える場合	limit	最大値セットで				まあ、もしかして最低値かも知れないけど。ほかにあてがないので。
                    options = null;
                    MainApp.PropRec.GetOption((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, newResolution, ref options);
					if (options[options.Length - 1] < curVal)
						MainApp.PropRec.SetValue((int)Cm.RecId.RID_PROGRAM_EVENT_REC_RATE, ProgramNo, nCnt, options[options.Length - 1]);
				}
            }
        }
		#endregion

		#region 能開放処理
		/// <summary>
		/// クリーンナップ	中途で生成物の破棄
		/// </summary>
		/// <param name="disposing">生成物破棄：ディスポーザ利用か否か</param>
		protected override void Dispose(bool disposing)
		{
			// The container is released only on explicit disposal (disposing true), not when
			// called from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base form then disposes its child controls and window handle.
			base.Dispose(disposing);
		}

        /// <summary>
        /// 専用コンポーネント初期化
        /// </summary>
        private void InitializeComponent()
		{
            this.panelCopyOtherDay = new System.Windows.Forms.Panel();
            this.comboCopyOtherPg = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.btnCopy = new System.Windows.Forms.Button();
            this.labelCopyOtherPg = new System.Windows.Forms.Label();
            this.panelPg = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lstVwSetPg = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboResolution = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelResolution = new System.Windows.Forms.Label();
            this.panelCopyOtherDay.SuspendLayout();
            this.panelPg.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCopyOtherDay
            // 
            this.panelCopyOtherDay.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelCopyOtherDay.Controls.Add(this.comboCopyOtherPg);
            this.panelCopyOtherDay.Controls.Add(this.btnCopy);
            this.panelCopyOtherDay.Controls.Add(this.labelCopyOtherPg);
            this.panelCopyOtherDay.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelCopyOtherDay.Location = new System.Drawing.Point(18, 20);
            this.panelCopyOtherDay.Name = "panelCopyOtherDay";
            this.panelCopyOtherDay.Size = new System.Drawing.Size(980, 32);
            this.panelCopyOtherDay.TabIndex = 0;
            // 
            // comboCopyOtherPg
            // 
            this.comboCopyOtherPg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCopyOtherPg.FormattingEnabled = true;
            this.comboCopyOtherPg.Location = new System.Drawing.Point(295, 6);
            this.comboCopyOtherPg.Name = "comboCopyOtherPg";
            this.comboCopyOtherPg.Size = new System.Drawing.Size(284, 21);
            this.comboCopyOtherPg.TabIndex = 1;
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.SystemColors.Control;
            this.btnCopy.Location = new System.Drawing.Point(890, 5);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "コピー";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // labelCopyOtherPg
            // 
            this.labelCopyOtherPg.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelCopyOtherPg.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCopyOtherPg.ForeColor = System.Drawing.Color.White;
            this.labelCopyOtherPg.Location = new System.Drawing.Point(0, 0);
            this.labelCopyOtherPg.Name = "labelCopyOtherPg";
            this.labelCopyOtherPg.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCopyOtherPg.Size = new System.Drawing.Size(280, 32);
            this.labelCopyOtherPg.TabIndex = 0;
            this.labelCopyOtherPg.Text = "他曜日の設定をコピー";
            this.labelCopyOtherPg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPg
            // 
            this.panelPg.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panelPg.Controls.Add(this.btnEdit);
            this.panelPg.Controls.Add(this.lstVwSetPg);
            this.panelPg.Location = new System.Drawing.Point(18, 103);
            this.panelPg.Name = "panelPg";
            this.panelPg.Size = new System.Drawing.Size(980, 478);
            this.panelPg.TabIndex = 2;
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point(890, 441);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lstVwSetPg
            // 
            this.lstVwSetPg.FullRowSelect = true;
            this.lstVwSetPg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetPg.HideSelection = false;
            this.lstVwSetPg.Location = new System.Drawing.Point(15, 8);
            this.lstVwSetPg.MultiSelect = false;
            this.lstVwSetPg.Name = "lstVwSetPg";
            this.lstVwSetPg.Size = new System.Drawing.Size(950, 421);
            this.lstVwSetPg.TabIndex = 0;
            this.lstVwSetPg.UseCompatibleStateImageBehavior = false;
            this.lstVwSetPg.View = System.Windows.Forms.View.Details;
            this.lstVwSetPg.SelectedIndexChanged += new System.EventHandler(this.lstVwSetPg_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
            this.panel1.Controls.Add(this.comboResolution);
            this.panel1.Controls.Add(this.labelResolution);
            this.panel1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panel1.Location = new System.Drawing.Point(18, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(980, 32);
            this.panel1.TabIndex = 1;
            // 
            // comboResolution
            // 
            this.comboResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboResolution.FormattingEnabled = true;
            this.comboResolution.Location = new System.Drawing.Point(295, 6);
            this.comboResolution.Name = "comboResolution";
            this.comboResolution.Size = new System.Drawing.Size(284, 21);
            this.comboResolution.TabIndex = 1;
            this.comboResolution.SelectedIndexChanged += new System.EventHandler(this.comboResolution_SelectedIndexChanged);
            // 
            // labelResolution
            // 
            this.labelResolution.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
            this.labelResolution.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelResolution.ForeColor = System.Drawing.Color.White;
            this.labelResolution.Location = new System.Drawing.Point(0, 0);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelResolution.Size = new System.Drawing.Size(280, 32);
            this.labelResolution.TabIndex = 0;
            this.labelResolution.Text = "解像度";
            this.labelResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SchProgramListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Controls.Add(this.panelPg);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCopyOtherDay);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SchProgramListForm";
            this.Load += new System.EventHandler(this.SchProgramListForm_Load);
            this.panelCopyOtherDay.ResumeLayout(false);
            this.panelPg.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 必須のデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
