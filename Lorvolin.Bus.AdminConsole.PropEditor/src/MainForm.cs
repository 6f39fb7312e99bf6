/*
 * Hosts the main window of an editor that loads, edits and saves binary .BIN setup records for a
 * chosen device model and software version. The constructor localizes the menu and tool strip and
 * wires them up, or in other action modes hides them and shifts the three panels upward. Load then
 * fills the panels through CreateNewWindow. New, Open and closing the form first offer to save
 * through SaveEditingData; closing skips this when it hands off to another application.
 * LoadFileDatas builds a model-specific RecProperties and DataFileCtrl pair from
 * MainApp.DevInfo.IdxModelVer and, on success, replaces the shared MainApp.PropRec, after which
 * EraceCurSetup and CreateNewWindow rebuild the panels.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// アプリのメインとなるフォームクラス（共通）
    /// </summary>
    public partial class MainForm : CommonForm
    {
        #region 定数、列挙型
        #region メッセージID
        /// <summary>ワーディングリストIDの定義</summary>
        protected enum WordIds
        {
            /// <summary>
            /// Each member is cast to int and passed to MainApp.WordCtrl.GetWord or
            /// CommonControl.ShowErrMsgBox, which look the text up by that number. The values must
            /// therefore match the wording list and need not follow any order here. Dummy is not
            /// referenced anywhere in this class.
            /// </summary>
            Dummy = 0,
            /// <summary>アプリ名</summary>
            lblMenuConfigRecorder = 110000052,
            /// <summary>メニューバー：ファイル</summary>
            MenuBarFile = 3001002,
            /// <summary>メニューバー：新規作成</summary>
            MenuBarNew= 3001004,
            /// <summary>メニューバー：既存ファイルを開く</summary>
            MenuBarOpen = 3001005,
            /// <summary>メニューバー：保存する</summary>
            ManuBarSave = 3001007,
            /// <summary>メニューバー：閉じる</summary>
            ManuBarExit = 3001008,
            /// <summary>メニューバー：tool tip text 新規作成</summary>
            ToolTipTextNew = 3001012,
            /// <summary>メニューバー：tool tip text 既存ファイルを開く</summary>
            ToolTipTextOpen = 3001013,
            /// <summary>メニューバー：tool tip text 保存する</summary>
            ToolTipTextSave = 3001014,

            /// <summary>エラーメッセージ表題（共通）</summary>
            ErrTitle = 3011002,
            /// <summary>ファイルフィールド表示に関する汎用ワーディング</summary>
            ErrFileText = 3011001,
            /// <summary>ファイルセーブに失敗しました。</summary>
            ErrFileSave = 3011011,
            /// <summary>ファイルロードに失敗しました。</summary>
            ErrFileLoad = 3011012,

            /// <summary>ファイル選択時のフィルター</summary>
            FilterOpenFile = 3205001,

            /// <summary>確認処理の表題</summary>
            ComfirmTitle = 3011003,
            /// <summary>変更を保存してよいかの確認</summary>
            ComfirmSaveFile = 3011010,
            /// <summary>変更を保存してよいかの確認2</summary>
            ComfirmSaveFile2 = 140000016,
        }
        #endregion
        #endregion

        #region フィールド
        #region メンバー
        /// <summary>動作の状態（どんな動作モードで動作しているのか）。</summary>
        private ActionMode m_actionModeValue;

        /// <summary>動作の状態（どんな動作モードで動作しているのか）。</summary>
        protected ActionMode m_actionMode
        {
            // Plain pass-through to m_actionModeValue. In this class the mode is assigned only in
            // the constructor and is then read to choose the menus, the panel layout, the sizing
            // of SetupMain and the save-prompt behavior.
            get { return this.m_actionModeValue; }
            set { this.m_actionModeValue = value; }
        }


        /// <summary>アプリケーションのメイン部分</summary>
        protected SetupMain m_setupConsole;

        /// <summary>現在編集中のファイル(パス名含む)</summary>
        protected string m_nowEditFile = null;
        #endregion

        #region UI部品定義
        /// <summary>
        /// Only the PSSCT and Debug branch of the constructor gives New, Open and Save their texts,
        /// icons and Click handlers. Close is wired by the designer in every mode, and in all other
        /// modes both strips are hidden.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStripEditor;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripEditor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripBtnNew;
        private System.Windows.Forms.ToolStripButton toolStripBtnOpen;
        private System.Windows.Forms.ToolStripButton toolStripBtnSave;
        /// <summary>
        /// panelModel holds a DisplayModelVer, panelMenu a MenuSetupGroup and panelSetup the
        /// SetupMain. EraceCurSetup disposes what they contain and CreateNewWindow fills them
        /// again.
        /// </summary>
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Panel panelSetup;
        private System.Windows.Forms.Panel panelModel;

        /// <summary>必要なデザイナー変数です。</summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>他のアプリケーションに引き渡すための識別子。</summary>
        protected OtherAppIds m_otherApp = OtherAppIds.None;

        #endregion

        #region メソッド
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_bActionMode">どの種類のアプリケーションか</param>
        public MainForm(ActionMode _bActionMode = ActionMode.PSSCT)
        {
            // Must run first, because everything below reads, relabels or moves the controls
            // created here.
            InitializeComponent();

            // The app-name wording is used as a format string with Application.ProductVersion as
            // {0}, and the same version string is stored in AcCommon.SharedInstance.AppVersion.
            this.Text = string.Format(MainApp.WordCtrl.GetWord((int)WordIds.lblMenuConfigRecorder), Application.ProductVersion);
            AcCommon.SharedInstance.AppVersion = Application.ProductVersion;
            this.ShowInTaskbar = true;
            this.m_actionMode = _bActionMode;
            // Only PSSCT and Debug keep the menu and tool strip and attach the New, Open and Save
            // handlers. In any other mode this form has no New, Open or Save entry point, and only
            // closing remains.
            if (( this.m_actionMode == ActionMode.PSSCT )
             || ( this.m_actionMode == ActionMode.Debug ))
            {
                // Labels and tooltips come from the wording list and replace the fixed designer
                // texts.
                this.fileToolStripMenuItem.Text = MainApp.WordCtrl.GetWord((int)WordIds.MenuBarFile);
                this.newToolStripMenuItem.Text = MainApp.WordCtrl.GetWord((int)WordIds.MenuBarNew);
                this.openToolStripMenuItem.Text = MainApp.WordCtrl.GetWord((int)WordIds.MenuBarOpen);
                this.saveToolStripMenuItem.Text = MainApp.WordCtrl.GetWord((int)WordIds.ManuBarSave);
                this.closeToolStripMenuItem.Text = MainApp.WordCtrl.GetWord((int)WordIds.ManuBarExit);
                this.toolStripBtnNew.ToolTipText = MainApp.WordCtrl.GetWord((int)WordIds.ToolTipTextNew);
                this.toolStripBtnOpen.ToolTipText = MainApp.WordCtrl.GetWord((int)WordIds.ToolTipTextOpen);
                this.toolStripBtnSave.ToolTipText = MainApp.WordCtrl.GetWord((int)WordIds.ToolTipTextSave);
                this.newToolStripMenuItem.Image = global::PropEditor.Properties.Resources.NewDocumentHS;
                this.openToolStripMenuItem.Image = global::PropEditor.Properties.Resources.openHS;
                this.saveToolStripMenuItem.Image = global::PropEditor.Properties.Resources.saveHS;
                this.toolStripBtnNew.Image = global::PropEditor.Properties.Resources.NewDocumentHS;
                this.toolStripBtnOpen.Image = global::PropEditor.Properties.Resources.openHS;
                this.toolStripBtnSave.Image = global::PropEditor.Properties.Resources.saveHS;
                // The menu item and the tool button share one handler per action, so both routes
                // run the same save prompt and loading steps.
                this.newToolStripMenuItem.Click += new System.EventHandler(MenuNew_Click);
                this.toolStripBtnNew.Click += new System.EventHandler(MenuNew_Click);
                this.openToolStripMenuItem.Click += new System.EventHandler(MenuOpen_Click);
                this.toolStripBtnOpen.Click += new System.EventHandler(MenuOpen_Click);
                this.saveToolStripMenuItem.Click += new System.EventHandler(MenuSave_Click);
                this.toolStripBtnSave.Click += new System.EventHandler(MenuSave_Click);
            }
            else
            {
                // Hiding the strips frees space above the panels equal to panelModel's designer Y,
                // which is 49: the 24-pixel menu strip plus the 25-pixel tool strip starting at Y
                // 24. That value becomes nHighOffset, and the panels are moved up by it and
                // stretched by it.
                this.menuStripEditor.Visible = false;
                this.toolStripEditor.Visible = false;
                int nHighOffset = 0;
                Point FormLocation = new Point(0, 0);
                FormLocation = this.panelModel.Location;
                nHighOffset = FormLocation.Y;
                FormLocation.X = 0;
                FormLocation.Y = 0;
                // panelModel moves to the top-left corner and keeps its 256 by 77 size.
                this.panelModel.Location = FormLocation;

                Point FormLocation_panelSetup;
                FormLocation_panelSetup = new Point(0, 0);
                Size FormSize_panelSetup;
                FormSize_panelSetup = new Size(0, 0);
                FormLocation_panelSetup.X = this.panelSetup.Location.X;
                FormLocation_panelSetup.Y = 0;
                FormSize_panelSetup = this.panelSetup.Size;
                // panelSetup keeps X 256 and moves to Y 0, and its height grows by the offset, 652
                // + 49 = 701. Its bottom edge therefore stays at 701, the same as with the strips
                // shown.
                this.panelSetup.Location = FormLocation_panelSetup;
                FormSize_panelSetup.Height += nHighOffset;
                this.panelSetup.Size = FormSize_panelSetup;

                Point FormLocation_panelMenu;
                FormLocation_panelMenu = new Point(0, 0);
                Size FormSize_panelMenu;
                FormSize_panelMenu = new Size(0, 0);
                // panelMenu is placed right under the moved panelModel at Y 0 + 77 = 77, with X
                // left at 0. Its height grows by the same offset, 593 + 49 = 642.
                FormLocation_panelMenu.Y = this.panelModel.Location.Y + this.panelModel.Size.Height;
                FormSize_panelMenu = this.panelMenu.Size;
                this.panelMenu.Location = FormLocation_panelMenu;
                FormSize_panelMenu.Height += nHighOffset;
                this.panelMenu.Size = FormSize_panelMenu;
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// このフォームがロードされた際に起動するイベント
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // 実行モードの初期化（新規作成モード）
            MainApp.ApplicationMode = MainApp.ApplicationModes.NewSetupFile;
            // Start-up always begins in NewSetupFile mode without loading anything here, so
            // MainApp.PropRec must already hold a record before the form loads. In PSSCT mode item
            // 12 of that record receives 1 when the shared language is Japanese and 2 for any
            // other language.
            if (this.m_actionMode == ActionMode.PSSCT)
            {
                int nLanguageVal;
                if (WordingCtrl.LanguageType.Japanese == AcCommon.SharedInstance.Language)
                    nLanguageVal = 1;
                else
                    nLanguageVal = 2;
                MainApp.PropRec.SetValue(12, nLanguageVal);
            }

            // This is the first call that creates m_setupConsole. SaveEditingData and
            // MenuSave_Click use it without a null check, so they depend on this having run.
            this.CreateNewWindow();
        }

        /// <summary>
        /// 新規作成メニュー選択処理
        /// </summary>
        private void MenuNew_Click(object sender, System.EventArgs e)
        {
            // 古い編集データを保存するか聞いてくる
            if (false == this.SaveEditingData())
            {// 何も処理しない
                // A false result means SaveCurPage refused, a save failed or was cancelled, or the
                // user chose Cancel. The current document and panels then stay exactly as they
                // were.
                return;
            }

            // デバッグモードの時は、どのモデルを開くか選択させる
            if (this.m_actionMode == ActionMode.Debug)
            {
                // In Debug mode a model is picked first. The dialog is disposed right away, and
                // the code then branches on MainApp.DevInfo.IdxModelVer.
                SelectModelVerForm modelVerForm = new SelectModelVerForm();
                DialogResult materBtn = modelVerForm.ShowDialog();
                modelVerForm.Dispose();

                if (DialogResult.Cancel == materBtn)
                {
                    return;
                }

                // Indices 32 and 33 have no RecProperties or DataFileCtrl mapping in this form.
                // Instead m_otherApp is set and the form closes, and MainForm_FormClosing then
                // skips its own save prompt for these two ids and launches the other application.
                if (32 == MainApp.DevInfo.IdxModelVer)
                {// ND300
                    this.m_otherApp = OtherAppIds.AdminNd300;
                    this.Close();
                }
                else if (33 == MainApp.DevInfo.IdxModelVer)
                {// ND200
                    this.m_otherApp = OtherAppIds.AdminNd200;
                    this.Close();
                }
                else
                {
                    // バイナリファイルを読み込む。
                    if (false == this.LoadFileDatas(MainApp.ApplicationModes.NewSetupFile, MainApp.DevInfo.DefaultFile))
                    {
                        return;
                    }
                    // Reached only after LoadFileDatas succeeded and replaced MainApp.PropRec, so
                    // the mode, item 12 and the cleared flag all apply to the freshly loaded
                    // default record. If the load fails, the old record, mode and panels stay
                    // untouched.
                    MainApp.ApplicationMode = MainApp.ApplicationModes.NewSetupFile;
                    // This is the same 1 or 2 mapping as in MainForm_Load, but New writes it in
                    // every mode, not only in PSSCT.
                    int nLanguageVal;
                    if (WordingCtrl.LanguageType.Japanese == AcCommon.SharedInstance.Language)
                        nLanguageVal = 1;
                    else
                        nLanguageVal = 2;
                    MainApp.PropRec.SetValue(12, nLanguageVal);
                    // The flag is cleared after SetValue, so a document built from the default
                    // file does not count as modified when SaveEditingData next checks IsChanged.
                    MainApp.PropRec.IsChanged = false;	// 変更フラグはクリアしておく。

                    // The old panel controls are disposed before new ones are added.
                    // CreateNewWindow reads MainApp.DevInfo.ListMenuIds, so the rebuilt menu
                    // follows the model selected now.
                    this.EraceCurSetup();
                    this.CreateNewWindow();
                }
            }
            else
            {
                // バイナリファイルを読み込む。
                if (false == this.LoadFileDatas(MainApp.ApplicationModes.NewSetupFile, MainApp.DevInfo.DefaultFile))
                {
                    return;
                }
                // Outside Debug mode the model already set in MainApp.DevInfo is kept and its
                // default file is reloaded. The remaining steps match the Debug branch above.
                MainApp.ApplicationMode = MainApp.ApplicationModes.NewSetupFile;
                int nLanguageVal;
                if (WordingCtrl.LanguageType.Japanese == AcCommon.SharedInstance.Language)
                {
                    nLanguageVal = 1;
                }
                else
                {
                    nLanguageVal = 2;
                }
                MainApp.PropRec.SetValue(12, nLanguageVal);
                MainApp.PropRec.IsChanged = false;	// 変更フラグはクリアしておく。

                this.EraceCurSetup();
                this.CreateNewWindow();
            }
        }
        /// <summary>
        /// 開くメニュー選択処理
        /// </summary>
        private void MenuOpen_Click(object sender, System.EventArgs e)
        {
            // 古い編集データを保存するか聞いてくる
            if (false == this.SaveEditingData())
            {// 何も処理しない
                return;
            }

            // The dialog starts on the desktop, and its filter comes from the wording list. It is
            // disposed both on the cancel path and after FileName has been read.
            OpenFileDialog dlgFile = new OpenFileDialog();
            dlgFile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            dlgFile.Filter = MainApp.WordCtrl.GetWord((int)WordIds.FilterOpenFile);
            // Any result other than OK ends here with nothing changed.
            if (DialogResult.OK != dlgFile.ShowDialog())
            {// 何も処理しない
                dlgFile.Dispose();
                return;
            }

            string strFilePath = dlgFile.FileName;
            dlgFile.Dispose();

            // 拡張子は.BINか？
            string strExt = System.IO.Path.GetExtension(strFilePath);
            // The extension is upper-cased, so .bin, .Bin and .BIN all pass. Any other extension,
            // or none at all (GetExtension then returns an empty string), gets the generic file
            // error.
            strExt = strExt.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
            if (".BIN" != strExt)
            {// .BIN以外はエラー
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileText);
                return;
            }

            string[] arrGot = null;
            // CheckParam.IsSetupNameFormat fills arrGot from the path, and a result of 10 is
            // treated as a rejected name. Later steps read arrGot[0] for the model and arrGot[2]
            // for the version.
            if (10 == CheckParam.IsSetupNameFormat(strFilePath, ref arrGot))
            {
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileText);
                return;
            }

            // ファイル名から機種を判断する
            int nIndexModel = 0;			// モデルのインデックス		
            int nIndexVersion = 0;			// バージョンのインデックス		
            bool blFind = false;			// ループ抜け制御フラグ
            // The model table's keys and values are copied into parallel arrays and sorted
            // together by key, so the search below tries models in ascending index order.
            Hashtable htbModels = MainApp.DevInfo.GetModelList();
            int[] arrKeys = new int[htbModels.Keys.Count];
            SupportModel[] arrValues = new SupportModel[htbModels.Values.Count];
            htbModels.Keys.CopyTo(arrKeys, 0);
            htbModels.Values.CopyTo(arrValues, 0);
            Array.Sort(arrKeys, arrValues);

            string strGot;
            string strTest;
            // Matching is case-insensitive containment: the first model whose InternalModelName
            // occurs anywhere in arrGot[0] wins. When one internal name is contained in another,
            // the lower key decides. Example: arrGot[0] "AB12C" and a model name "ab12" give
            // IndexOf 0, so that key is taken.
            for (int ndx = 0; ndx < arrKeys.Length; ndx++)
            {
                strGot = arrGot[0].ToUpper();
                strTest = arrValues[ndx].InternalModelName.ToUpper();
                if (0 <= strGot.IndexOf(strTest))
                {
                    nIndexModel = arrKeys[ndx];
                    blFind = true;
                    break;
                }
            }
            // No model name was found in the file name, so an error is shown and the method
            // returns before MainApp.DevInfo is touched.
            if (false == blFind)
            {
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileText);
                return;
            }

            // 該当するソフトの一覧表を取得して、そこから同じものを探して、
            // MainApp.DevInfo に設定する
            // ファイル名からソフトバージョンを取得するための大下ごしらえ
            blFind = false;		// ループ抜け制御フラグ再利用
            string strCut;
            // With fewer than four parts, the extension is stripped from arrGot[2]; with four or
            // more parts, arrGot[2] is used as it is.
            if (4 > arrGot.Length)
            {
                strCut = System.IO.Path.GetFileNameWithoutExtension(arrGot[2]);
            }
            else
            {
                strCut = arrGot[2];
            }
            int nLenCut = strCut.Length;
            // The loop cuts strCut at its first digit and then breaks, so only that one position
            // is handled. If there is no digit, strCut stays unchanged, and the regex search below
            // decides whether it matches.
            for (int ndx = 0; ndx < nLenCut; ndx++)
            {
                if (false == Char.IsDigit(strCut[ndx]))
                {// 数字以外は読み飛ばす
                    continue;
                }
                strCut = strCut.Substring(ndx);

                // 切り出した文字列が最低2バイト以上あれば、それが版数
                if (2 <= strCut.Length)
                {
                    int nVer = 0;
                    string strNum;
                    // The first digit becomes nVer. A four-character remainder keeps its two
                    // middle characters, and any other length keeps everything after the first
                    // digit. Example: "3105" gives 3 and "10", so "v3.10x". "5.1" gives ".1", so
                    // "v5..1x", which Replace collapses to "v5.1x". A single-digit remainder is
                    // left unformatted.
                    string strVal = strCut.Substring(0, 1);
                    if (Char.IsDigit(strVal[0]))
                    {
                        nVer = Convert.ToInt32(strVal, null);
                    }
                    strNum = "00";
                    if (4 == strCut.Length)
                    {
                        strNum = strCut.Substring(1, strCut.Length - 2);
                    }
                    else
                    {
                        strNum = strCut.Substring(1);
                    }
                    strCut = string.Format(null, "v{0}.{1}x", nVer, strNum);
                    strCut = strCut.Replace("..", ".");
                }

                break;
            }

            // 取得したバージョン用の準備
            Hashtable htbVers = MainApp.DevInfo.GetVersionList(nIndexModel);
            int[] arrKeysVer = new int[htbVers.Keys.Count];
            string[] arrValuesVer = new string[htbVers.Values.Count];
            htbVers.Keys.CopyTo(arrKeysVer, 0);
            htbVers.Values.CopyTo(arrValuesVer, 0);
            Array.Sort(arrKeysVer, arrValuesVer);

            // ここから比較作業（ソフトの版数が見つかれば）
            for (int ndx = 0; ndx < arrKeysVer.Length; ndx++)
            {
                // Each version text is turned into a regex: "x" becomes one letter or digit, and
                // "." becomes a literal dot. The match is unanchored and case-sensitive. Example:
                // "v3.1x" becomes v3\.1[0-9A-Za-z], which matches "v3.10x" from the example above.
                arrValuesVer[ndx] = arrValuesVer[ndx].Replace("x", "[0-9A-Za-z]");
                arrValuesVer[ndx] = arrValuesVer[ndx].Replace(".", "\\.");
                if (true == System.Text.RegularExpressions.Regex.IsMatch(strCut, arrValuesVer[ndx]))
                {
                    nIndexVersion = arrKeysVer[ndx];
                    blFind = true;
                    break;
                }
            }
            // No version matched, so an error is shown and the method returns with MainApp.DevInfo
            // still unchanged.
            if (false == blFind)
            {
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileText);
                return;
            }

            // ファイル名から機種が特定できたので、それをMainApp.DevInfo に設定する
            if (false == MainApp.DevInfo.SetThisProperties(nIndexModel, nIndexVersion, ActionMode.PSSCT))
            {// 失敗（変数チェック）してたら 元に戻して、結果を知らせる
                // SetThisProperties rejected the pair. The previous selection is reapplied from
                // DevInfo.IndexModel and IndexVersion, which this method assigns only at its very
                // end, and the exception is thrown instead of showing a message box.
                MainApp.DevInfo.SetThisProperties(MainApp.DevInfo.IndexModel, MainApp.DevInfo.IndexVersion, ActionMode.PSSCT);
                throw new PropEditorException(PropEditorException.ErrReasons.NullForForm);
            }

            // This check runs after SetThisProperties, so IdxModelVer reflects the file's model.
            // Opening refuses 32 and 33 and restores the previous selection, whereas New in Debug
            // mode hands those two to another application.
            if (32 == MainApp.DevInfo.IdxModelVer || 33 == MainApp.DevInfo.IdxModelVer)
            {
                // ND200/300 は機種適合エラーにする
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileText);
                MainApp.DevInfo.SetThisProperties(MainApp.DevInfo.IndexModel, MainApp.DevInfo.IndexVersion, ActionMode.PSSCT);
            }
            else
            {
                // バイナリファイルを読み込む。
                // （該当しないバージョンが見つかったらエラーメッセージを出して戻ってくる）
                if (false == this.LoadFileDatas(MainApp.ApplicationModes.OpenSetupFile, strFilePath))
                {
                    // LoadFileDatas has already shown the load error and left MainApp.PropRec as
                    // it was, so only the previous model selection has to be restored here.
                    MainApp.DevInfo.SetThisProperties(MainApp.DevInfo.IndexModel, MainApp.DevInfo.IndexVersion, ActionMode.PSSCT);
                    return;
                }

                // 妥当性検査も済んでるようなので、仕上げ処理
                MainApp.ApplicationMode = MainApp.ApplicationModes.OpenSetupFile;

                // The panels are rebuilt only after a successful load, so a failed open leaves the
                // current view intact.
                this.EraceCurSetup();
                this.CreateNewWindow();

                // 最後に、決まった機種情報をスタティック情報に保管しておく
                MainApp.DevInfo.IndexModel = nIndexModel;
                MainApp.DevInfo.IndexVersion = nIndexVersion;
            }
        }
        /// <summary>
        /// 保存メニュー選択処理
        /// </summary>
        private void MenuSave_Click(object sender, System.EventArgs e)
        {
            // まず先に現在表示している内容を取得して保管する
            if (false == this.m_setupConsole.SaveCurPage())
            {
                // SaveCurPage takes the visible page into the record first. If it refuses, nothing
                // is written.
                return;
            }

            // 現在表示してる内容を別名で保存する
            AcFileIO.DataFileCtrl fileWrite = null;
            // Every save here goes through SaveAsFile and its dialogs to pick a name. Unlike
            // SaveEditingData, this method does not set PSICTMode on the file object.
            this.CreateNewFileObject(ref fileWrite);
            this.SaveAsFile(MainApp.PropRec, fileWrite);
        }

        /// <summary>
        /// 終了メニュー選択処理
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // 閉じる = アプリの終了だからフォームを閉じる
            this.Close();
        }

        /// <summary>
        /// フォームを閉じるときの処理
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A handoff to AdminNd200 or AdminNd300 closes without a prompt, because MenuNew_Click
            // already ran SaveEditingData before that id was set.
            if (OtherAppIds.AdminNd200 != this.m_otherApp && OtherAppIds.AdminNd300 != this.m_otherApp)
            {
                // 古い編集データを保存するか聞いてくる
                if (false == this.SaveEditingData())
                {// 保存の意思がないということなので、戻ることもこれで終わり
                    // Setting e.Cancel keeps the form open. The handoff id is reset to None before
                    // returning.
                    e.Cancel = true;

                    // 他のアプリケーションに引き渡すための識別子をクリアしておく
                    this.m_otherApp = OtherAppIds.None;

                    return;			// もう何もせず抜ける
                }
            }

            // 他のアプリケーションを実行する
            if (OtherAppIds.None != this.m_otherApp)
            {
                // The other application is started from inside the closing event. m_otherApp is
                // then reset, so a later FormClosing on this form would not run it again.
                MainApp.RunOtherApplication(this.m_otherApp);

                // 他のアプリケーションに引き渡すための識別子をクリアしておく
                this.m_otherApp = OtherAppIds.None;
            }
        }
        #endregion

        #region （メインフォームの処理を擬似）
        /// <summary>
        /// （メインフォームの実態を作成し、はめ込む作業について。（MDI化に伴い移行））
        /// </summary>
        private void CreateNewWindow()
        {
            // プロパティ基本設定
            this.panelModel.Controls.Add(new DisplayModelVer());

            // メニュー
            this.panelMenu.Controls.Add(new MenuSetupGroup(MainApp.DevInfo.ListMenuIds));

            // 設定内容
            this.m_setupConsole = new SetupMain();

            // 垂直幅における調整（オーナードロー編）
            if (this.m_actionMode != ActionMode.PSSCT)
            {
                // When the mode is not PSSCT, SetupMain is given panelSetup's height, which the
                // constructor enlarged in modes other than PSSCT and Debug. In Debug mode this is
                // the designer height, and in PSSCT mode SetupMain keeps its own size.
                Size FormSize;
                FormSize = new Size(0, 0);
                FormSize = this.m_setupConsole.Size;
                FormSize.Height = this.panelSetup.Size.Height;
                this.m_setupConsole.Size = FormSize;
            }
            this.panelSetup.Controls.Add(this.m_setupConsole);
        }

        /// <summary>
        /// （メインフォームの実態を外す作業について。（MDI化に伴い移行））
        /// </summary>
        private void EraceCurSetup()
        {
            // Each child of the three panels is cast to UserControl and disposed. In this class
            // the panels receive only what CreateNewWindow adds, and any other control type would
            // make the cast throw. m_setupConsole keeps referring to the disposed SetupMain until
            // CreateNewWindow replaces it, which is why the shown callers always call the two back
            // to back.
            Control.ControlCollection Controls;
            UserControl ctrl;

            // プロパティ基本設定
            Controls = this.panelModel.Controls;
            foreach (Object v in Controls)
            {
                ctrl = (UserControl)v;
                ctrl.Dispose();
            }
            // メニュー
            Controls = this.panelMenu.Controls;
            foreach (Object v in Controls)
            {
                ctrl = (UserControl)v;
                ctrl.Dispose();
            }
            // 設定内容
            Controls = this.panelSetup.Controls;
            foreach (Object v in Controls)
            {
                ctrl = (UserControl)v;
                ctrl.Dispose();
            }
        }

        /// <summary>
        /// （設定内容パネル情報を書き換える作業について。（MDI化に伴い移行））
        /// </summary>
        /// <returns>処理の成立結果（true: 成功、false: 失敗 or ユーザーによる中止）。</returns>
        public bool ChangeSelectMenu(int menuIndex)
        {
            // Before CreateNewWindow has run there is no SetupMain, so false is returned instead
            // of throwing. Otherwise the result of SetupMain.ChangeSelectMenu is passed through
            // unchanged.
            if (null == this.m_setupConsole)
            {
                return false;
            }
            return this.m_setupConsole.ChangeSelectMenu(menuIndex);
        }
        #endregion

        #region 各種ユーティリティ 
        /// <summary>
        /// 古くなった編集作業中内容を削除する。
        /// </summary>
        /// <returns>処理の成立結果（true: 成功、false: 失敗）。</returns>
        protected bool SaveEditingData()
        {
            // 先に画面で変更してしまった、内容を取得する
            if (false == this.m_setupConsole.SaveCurPage())
            {
                // Runs before IsChanged is read and before any save. A false result aborts the
                // caller's New, Open or close.
                return false;
            }

            // 編集途中のデータをファイルに保存してあげるか聞いてみる
            DialogResult btnReturn;
            // In PSSCT and Debug modes the prompt appears only when the record is marked changed.
            // Yes saves through SaveAsFile with its dialogs, and No goes on without saving.
            // Cancel, or a failed or cancelled save, returns false so the caller stops.
            if (this.m_actionMode == ActionMode.Debug || this.m_actionMode == ActionMode.PSSCT)
            {
                if (true == MainApp.PropRec.IsChanged)
                {
                    btnReturn = MessageBox.Show(MainApp.WordCtrl.GetWord((int)WordIds.ComfirmSaveFile),
                                                MainApp.WordCtrl.GetWord((int)WordIds.ComfirmTitle),
                                                MessageBoxButtons.YesNoCancel,
                                                MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1);
                    if (DialogResult.Yes == btnReturn)
                    {
                        AcFileIO.DataFileCtrl fileWrite = null;
                        this.CreateNewFileObject(ref fileWrite);
                        fileWrite.PSICTMode = true;
                        if (false == this.SaveAsFile(MainApp.PropRec, fileWrite))
                        {
                            return false;
                        }
                    }
                    // キャンセルが選択された時は。
                    else if (DialogResult.Cancel == btnReturn)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // In other modes the prompt appears every time. Yes writes the record straight to
                // the MainApp.DevInfo.DefaultFile path without any file dialog.
                btnReturn = MessageBox.Show(MainApp.WordCtrl.GetWord((int)WordIds.ComfirmSaveFile2),
                                            MainApp.WordCtrl.GetWord((int)WordIds.ComfirmTitle),
                                            MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1);
                if (DialogResult.Yes == btnReturn)
                {
                    AcFileIO.DataFileCtrl fileWrite = null;
                    this.CreateNewFileObject(ref fileWrite);
                    fileWrite.PSICTMode = true;
                    if (false == fileWrite.Save(1
                                              , MainApp.DevInfo.DefaultFile
                                              , MainApp.PropRec
                                              )
                       )
                    {
                        CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileSave);
                        return false;
                    }
                }
                // キャンセルが選択された時は、元に戻るだけ
                else if (DialogResult.Cancel == btnReturn)
                {
                    return false;
                }
                // 編集を保存する要求がない場合でも、開いた時点で、基本ファイルの作成をしているが、
                // 開いたタイミングで変更フラグがtrueになっていて、終了時に判定されてしまうため、
                // ここで、変更フラグをクリアしておく。
                MainApp.PropRec.IsChanged = false;
            }

            // true lets the caller continue. In modes other than PSSCT and Debug, IsChanged has
            // been cleared by this point whether Yes or No was chosen.
            return true;
        }
        #endregion

        #region ファイル保存位置探索処理
        /// <summary>
        /// バイナリ情報を扱えるクラスのオブジェクトを作成する。
        /// </summary>
        /// <param name="propObj">作成したい情報を持つオブジェクト。</param>
        protected void CreateNewDataObject(ref RecProperties propObj)
        {
            // Maps MainApp.DevInfo.IdxModelVer to a RecProperties subclass. Several indices share
            // one class: 1 and 2, 6 and 7, 13 and 14, 15 and 16, and 21 and 22. Negative values,
            // 31 to 33 and anything above 37 reach the exception. Example: index 14 creates
            // RecPropertiesNd4V34x.
            Type objType = null;

            // 現在の機種に従ってオブジェクトを作成
            if (0 == MainApp.DevInfo.IdxModelVer)
            {// v10x
                objType = typeof(RecPropertiesNd4V10x);
            }
            else if (1 == MainApp.DevInfo.IdxModelVer
                  || 2 == MainApp.DevInfo.IdxModelVer)
            {// v12x or v12xB
                objType = typeof(RecPropertiesNd4V12x);
            }
            else if (3 == MainApp.DevInfo.IdxModelVer)
            {// v20x
                objType = typeof(RecPropertiesNd4V20x);
            }
            else if (4 == MainApp.DevInfo.IdxModelVer)
            {// v21x
                objType = typeof(RecPropertiesNd4V21x);
            }
            else if (5 == MainApp.DevInfo.IdxModelVer)
            {// v22x
                objType = typeof(RecPropertiesNd4V22x);
            }
            else if (6 == MainApp.DevInfo.IdxModelVer)
            {// v24x
                objType = typeof(RecPropertiesNd4V24x);
            }
            else if (7 == MainApp.DevInfo.IdxModelVer)
            {// v24xB
                objType = typeof(RecPropertiesNd4V24x);
            }
            else if (8 == MainApp.DevInfo.IdxModelVer)
            {// v25x
                objType = typeof(RecPropertiesNd4V25x);
            }
            else if (9 == MainApp.DevInfo.IdxModelVer)
            {// v30x
                objType = typeof(RecPropertiesNd4V30x);
            }
            else if (10 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v30x
                objType = typeof(RecPropertiesNd4V31x);
            }
            else if (11 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v32x
                objType = typeof(RecPropertiesNd4V32x);
            }
            else if (12 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v33x
                objType = typeof(RecPropertiesNd4V33x);
            }
            else if (13 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v33xB
                objType = typeof(RecPropertiesNd4V34x);
            }
            else if (14 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v33xV
                objType = typeof(RecPropertiesNd4V34x);
            }
            else if (15 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v41x
                objType = typeof(RecPropertiesNd4V41x);
            }
            else if (16 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v41xB
                objType = typeof(RecPropertiesNd4V41x);
            }
            else if (17 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v43x
                objType = typeof(RecPropertiesNd4V43x);
            }
            else if (18 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v43xB
                objType = typeof(RecPropertiesNd4V44x);
            }
            else if (19 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v45x
                objType = typeof(RecPropertiesNd4V45x);
            }
            else if (20 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v50x
                objType = typeof(RecPropertiesNd4V50x);
            }
            else if (21 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v51x
                objType = typeof(RecPropertiesNd4V51x);
            }
            else if (22 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v51xB
                objType = typeof(RecPropertiesNd4V51x);
            }
            else if (23 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v53x
                objType = typeof(RecPropertiesNd4V53x);
            }
            else if (24 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v55x
                objType = typeof(RecPropertiesNd4V55x);
            }
            else if (25 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v56x
                objType = typeof(RecPropertiesNd4V56x);
            }
            else if (26 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v57x
                objType = typeof(RecPropertiesNd4V57x);
            }
            else if (27 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v58x
                objType = typeof(RecPropertiesNd4V58x);
            }
            else if (28 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v59x
                objType = typeof(RecPropertiesNd4V59x);
            }
            else if (29 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v60x
                objType = typeof(RecPropertiesNd4V60x);
            }
            else if (30 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v61x
                objType = typeof(RecPropertiesNd4V61x);
            }
            else if (34 == MainApp.DevInfo.IdxModelVer)
            {// HD600用情報 v10x
                objType = typeof(RecPropertiesHd600v10x);
            }
            else if (35 == MainApp.DevInfo.IdxModelVer)
            {// HD600用情報 v22x*
                objType = typeof(RecPropertiesHd600v22x);
            }
            else if (36 == MainApp.DevInfo.IdxModelVer)
            {// HD700用情報 v10x
                objType = typeof(RecPropertiesHd700v10x);
            }
            else if (37 == MainApp.DevInfo.IdxModelVer)
            {// HD700用情報 v22x*
                objType = typeof(RecPropertiesHd700v22x);
            }
            else
            {// 定義されていない機種コード
                throw new PropEditorException(PropEditorException.ErrReasons.InappropriateValue);
            }
            // Activator.CreateInstance calls the type's public parameterless constructor.
            // InitFuncs(true) then runs on the new object before it is returned through the ref
            // parameter.
            propObj = (RecProperties)Activator.CreateInstance(objType);
            propObj.InitFuncs(true);
        }

        /// <summary>
        /// バイナリファイルの読み書きクラスのオブジェクトを作成する。
        /// </summary>
        /// <param name="fileIoObj">バイナリファイルの読み書きクラス。</param>
        protected void CreateNewFileObject(ref DataFileCtrl fileIoObj)
        {
            // 現在の機種に従ってオブジェクトを作成
            if (0 == MainApp.DevInfo.IdxModelVer)
            {// v10x
                // Covers the same indices as CreateNewDataObject (0 to 30 and 34 to 37) but with
                // coarser classes: 13 and 14 use DataFileNd4V33x, 19 and 20 use DataFileNd4V43x,
                // and 21 through 30 all use DataFileNd4V51x. Index 24, for instance, pairs
                // RecPropertiesNd4V55x with DataFileNd4V51x. A new index needs a branch in both
                // methods, or LoadFileDatas throws.
                fileIoObj = new DataFileNd4V10x();
            }
            else if (1 == MainApp.DevInfo.IdxModelVer
                  || 2 == MainApp.DevInfo.IdxModelVer)
            {// v12x or v12xB
                fileIoObj = new DataFileNd4V12x();
            }
            else if (3 == MainApp.DevInfo.IdxModelVer)
            {// v20x
                fileIoObj = new DataFileNd4V20x();
            }
            else if (4 == MainApp.DevInfo.IdxModelVer)
            {// v21x
                fileIoObj = new DataFileNd4V21x();
            }
            else if (5 == MainApp.DevInfo.IdxModelVer)
            {// v22x
                fileIoObj = new DataFileNd4V22x();
            }
            else if (6 == MainApp.DevInfo.IdxModelVer)
            {// v24x
                fileIoObj = new DataFileNd4V24x();
            }
            else if (7 == MainApp.DevInfo.IdxModelVer)
            {// v24xB
                fileIoObj = new DataFileNd4V24x();
            }
            else if (8 == MainApp.DevInfo.IdxModelVer)
            {// v25x
                fileIoObj = new DataFileNd4V25x();
            }
            else if (9 == MainApp.DevInfo.IdxModelVer)
            {// v30x
                fileIoObj = new DataFileNd4V30x();
            }
            else if (10 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v30x
                fileIoObj = new DataFileNd4V31x();
            }
            else if (11 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v32x
                fileIoObj = new DataFileNd4V32x();
            }
            else if (12 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v33x
                fileIoObj = new DataFileNd4V33x();
            }
            else if (13 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v33xB
                fileIoObj = new DataFileNd4V33x();
            }
            else if (14 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v33xV
                fileIoObj = new DataFileNd4V33x();
            }
            else if (15 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v41x
                fileIoObj = new DataFileNd4V41x();
            }
            else if (16 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v41xB
                fileIoObj = new DataFileNd4V41x();
            }
            else if (17 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v43x
                fileIoObj = new DataFileNd4V43x();
            }
            else if (18 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v43xB
                fileIoObj = new DataFileNd4V43x();
            }
            else if (19 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v45x
                fileIoObj = new DataFileNd4V43x();
            }
            else if (20 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v50x
                fileIoObj = new DataFileNd4V43x();
            }
            else if (21 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v51x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (22 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v51xB
                fileIoObj = new DataFileNd4V51x();
            }
            else if (23 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v53x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (24 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v55x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (25 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v56x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (26 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v57x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (27 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v58x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (28 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v59x
                fileIoObj = new DataFileNd4V51x();
            }					
            else if (29 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v60x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (30 == MainApp.DevInfo.IdxModelVer)
            {// B1000 v61x
                fileIoObj = new DataFileNd4V51x();
            }
            else if (34 == MainApp.DevInfo.IdxModelVer
                  || 34 == MainApp.DevInfo.IdxModelVer)
            {// HD600用情報 v10x*
                fileIoObj = new DataFileCtrlHd600v10x();
            }
            else if (35 == MainApp.DevInfo.IdxModelVer
                  || 35 == MainApp.DevInfo.IdxModelVer
                  || 35 == MainApp.DevInfo.IdxModelVer
                  || 35 == MainApp.DevInfo.IdxModelVer
                  || 35 == MainApp.DevInfo.IdxModelVer
                  || 35 == MainApp.DevInfo.IdxModelVer
                  || 35 == MainApp.DevInfo.IdxModelVer
                  || 35 == MainApp.DevInfo.IdxModelVer)
            {// HD600用情報 v22x*
                fileIoObj = new DataFileCtrlHd600v22x();
            }
            else if (36 == MainApp.DevInfo.IdxModelVer
                  || 36 == MainApp.DevInfo.IdxModelVer)
            {// HD700用情報 v10x*
                fileIoObj = new DataFileCtrlHd700v10x();
            }
            else if (37 == MainApp.DevInfo.IdxModelVer
                  || 37 == MainApp.DevInfo.IdxModelVer
                  || 37 == MainApp.DevInfo.IdxModelVer
                  || 37 == MainApp.DevInfo.IdxModelVer
                  || 37 == MainApp.DevInfo.IdxModelVer
                  || 37 == MainApp.DevInfo.IdxModelVer
                  || 37 == MainApp.DevInfo.IdxModelVer
                  || 37 == MainApp.DevInfo.IdxModelVer)
            {// HD700用情報 v22x*
                fileIoObj = new DataFileCtrlHd700v22x();
            }
            else
            {// 定義されていない機種コード
                // Reached for negative values, 31 to 33 and values above 37, the same set that
                // CreateNewDataObject rejects.
                throw new PropEditorException(PropEditorException.ErrReasons.InappropriateValue);
            }
        }
        #endregion

        #region ファイル処理本編
        /// <summary>
        /// ファイルを読み込む。
        /// </summary>
        /// <param name="applicationMode">アプリケーションの実行モード。</param>
        /// <param name="fileName">フルパスのファイル名。</param>
        /// <returns>処理の成立結果（true: 成功、false: 失敗）。</returns>
        public bool LoadFileDatas(MainApp.ApplicationModes applicationMode, string fileName)
        {
            // バイナリ情報を持つクラスのオブジェクトを作成
            RecProperties propObj = null;
            // Both objects follow the model currently set in MainApp.DevInfo, so callers set the
            // model before loading. An unmapped index throws here, before the file is read.
            CreateNewDataObject(ref propObj);

            // ファイルの読み書きをするクラスオブジェクトを作成
            DataFileCtrl fileIoObj = null;
            this.CreateNewFileObject(ref fileIoObj);

            // ファイルの読み込み作業
            bool isSucceeded = fileIoObj.Load(1, fileName, propObj);
            // On failure the error box is shown here, and MainApp.PropRec, the application mode
            // and m_nowEditFile are left untouched. Callers only undo their own DevInfo changes.
            if (false == isSucceeded)
            {
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileLoad);
                return false;
            }

            // 新規モードの場合、一工夫が必要
            if (MainApp.ApplicationModes.NewSetupFile == applicationMode)
            {
                // Applies only to a new document. Entries of array 41 are scanned, empty ones are
                // skipped, and an entry is erased when its value under 27, or failing that under
                // 32, is below MainApp.CurrentYear. Example with CurrentYear N: N-1 under 27 is
                // erased; N under 27 with N-1 under 32 is erased; N or more in both stays. If
                // GetArrayLength leaves nAssert at 0, the loop never runs.
                int nAssert = 0;
                propObj.GetArrayLength(41, ref nAssert);
                int nLogYear = 0;
                // Walking from the last index down means that, even if Erase shifts later entries,
                // the lower indices still to be visited keep their positions.
                for (int nLogIndex = nAssert - 1; 0 <= nLogIndex; nLogIndex--)
                {
                    bool blAssert = true;
                    propObj.IsEmpty(41, nLogIndex, ref blAssert);
                    if (blAssert)
                    {
                        continue;
                    }
                    propObj.GetValue(27, nLogIndex, ref nLogYear);
                    if (MainApp.CurrentYear > nLogYear)
                    {
                        propObj.Erase(41, nLogIndex);
                        continue;
                    }
                    propObj.GetValue(32, nLogIndex, ref nLogYear);
                    if (MainApp.CurrentYear > nLogYear)
                    {
                        propObj.Erase(41, nLogIndex);
                        continue;
                    }
                }
            }

            // 静的なフォーム情報に反映させる
            MainApp.PropRec = propObj;
            // The loaded record, including any erasures above, replaces the shared MainApp.PropRec
            // and starts out unmodified. m_nowEditFile then records the path, which for New is the
            // default file.
            MainApp.PropRec.IsChanged = false;

            // 開いているファイルを覚えておく
            m_nowEditFile = fileName;

            return true;
        }

        /// <summary>
        /// ファイルを別名で保存する。
        /// </summary>
        /// <param name="propObj">ファイルに書き込みたい情報を持つオブジェクト。</param>
        /// <param name="fileIoObj">ファイルを書き込むためのオブジェクト。</param>
        /// <returns>処理の成立結果（true: 成功、false: 失敗）。</returns>
        protected bool SaveAsFile(RecProperties propObj, DataFileCtrl fileIoObj)
        {
            // Null arguments throw before any dialog opens.
            if (null == propObj)
                throw new ArgumentNullException("propObj");
            if (null == fileIoObj)
                throw new ArgumentNullException("fileIoObj");

            string strAdmin = null;
            // Both values are read from the shared MainApp.PropRec. The two callers in this class
            // pass that same object as propObj.
            MainApp.PropRec.GetValue(339, ref strAdmin);
            string strPassword = null;
            MainApp.PropRec.GetValue(340, ref strPassword);
            // The registration form appears only when all five conditions hold: a new document,
            // the two values equal to "ADMIN" and "12345", IdxModelVer at 24 or higher, and
            // ModelString containing "ND400". Cancelling it ends the save with false before the
            // file dialog is shown.
            if ( MainApp.ApplicationModes.NewSetupFile == MainApp.ApplicationMode
              && "ADMIN" == strAdmin
              && "12345" == strPassword
              && 24 <= MainApp.DevInfo.IdxModelVer
              && MainApp.DevInfo.ModelString.Contains("ND400") 
               )
            {
                // ND400で新規作成時、初めてのファイル保存時にのみ機能する。（ユーザー登録ダイアログを表示）
                RecND400.UsrAdminInitialRegistForm ND400UsrRegistForm = new RecND400.UsrAdminInitialRegistForm();
                if (DialogResult.Cancel == ND400UsrRegistForm.ShowDialog())
                {// キャンセルが押されて閉じられたなら、処理を何もしない
                    ND400UsrRegistForm.Dispose();

                    return false;
                }
            }

            // 保存ダイアログ
            SaveDialogForm dlgFileSave = new SaveDialogForm();
            // The dialog receives the value from propObj.GetIpAddr(). After OK, its SaveFileName
            // is the target path for the write.
            dlgFileSave.IpAddress = propObj.GetIpAddr();
            if (DialogResult.Cancel == dlgFileSave.ShowDialog())
            {// キャンセルが押されて閉じられたなら、何もしない
                dlgFileSave.Dispose();
                return false;
            }

            // ファイルの書き込み作業
            if (false == fileIoObj.Save(1
                                      , dlgFileSave.SaveFileName
                                      , propObj
                                      )
               )
            {
                // A failed write leaves IsChanged as it was, so the record still counts as
                // modified at the next prompt.
                CommonControl.ShowErrMsgBox(this, (int)WordIds.ErrTitle, (int)WordIds.ErrFileSave);
                return false;
            }
            // The change flag is cleared only after a successful write.
            propObj.IsChanged = false;
            dlgFileSave.Dispose();

            return true;
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, when disposing is true.
            // base.Dispose then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStripEditor = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripEditor = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnSave = new System.Windows.Forms.ToolStripButton();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.panelSetup = new System.Windows.Forms.Panel();
            this.panelModel = new System.Windows.Forms.Panel();
            this.menuStripEditor.SuspendLayout();
            this.toolStripEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripEditor
            // 
            this.menuStripEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStripEditor.Location = new System.Drawing.Point(0, 0);
            this.menuStripEditor.Name = "menuStripEditor";
            this.menuStripEditor.Size = new System.Drawing.Size(1016, 24);
            this.menuStripEditor.TabIndex = 0;
            this.menuStripEditor.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.toolStripSeparator2,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.newToolStripMenuItem.Text = "新規作成(&N)";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.openToolStripMenuItem.Text = "開く(&O)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.saveToolStripMenuItem.Text = "保存(&S)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.closeToolStripMenuItem.Text = "終了(&X)";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripEditor
            // 
            this.toolStripEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnNew,
            this.toolStripBtnOpen,
            this.toolStripBtnSave});
            this.toolStripEditor.Location = new System.Drawing.Point(0, 24);
            this.toolStripEditor.Name = "toolStripEditor";
            this.toolStripEditor.Size = new System.Drawing.Size(1016, 25);
            this.toolStripEditor.TabIndex = 1;
            this.toolStripEditor.Text = "toolStrip1";
            // 
            // toolStripBtnNew
            // 
            this.toolStripBtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnNew.Name = "toolStripBtnNew";
            this.toolStripBtnNew.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnNew.Text = "toolStripButton1";
            // 
            // toolStripBtnOpen
            // 
            this.toolStripBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnOpen.Name = "toolStripBtnOpen";
            this.toolStripBtnOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnOpen.Text = "toolStripButton1";
            // 
            // toolStripBtnSave
            // 
            this.toolStripBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnSave.Name = "toolStripBtnSave";
            this.toolStripBtnSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnSave.Text = "toolStripButton1";
            // 
            // panelMenu
            // 
            this.panelMenu.Location = new System.Drawing.Point(0, 118);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(256, 593);
            this.panelMenu.TabIndex = 2;
            // 
            // panelSetup
            // 
            this.panelSetup.Location = new System.Drawing.Point(256, 49);
            this.panelSetup.Name = "panelSetup";
            this.panelSetup.Size = new System.Drawing.Size(762, 652);
            this.panelSetup.TabIndex = 3;
            // 
            // panelModel
            // 
            this.panelModel.Location = new System.Drawing.Point(0, 49);
            this.panelModel.Name = "panelModel";
            this.panelModel.Size = new System.Drawing.Size(256, 77);
            this.panelModel.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1016, 700);
            this.Controls.Add(this.panelModel);
            this.Controls.Add(this.panelSetup);
            this.Controls.Add(this.panelMenu);
            this.Controls.Add(this.toolStripEditor);
            this.Controls.Add(this.menuStripEditor);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStripEditor;
            this.MinimizeBox = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStripEditor.ResumeLayout(false);
            this.menuStripEditor.PerformLayout();
            this.toolStripEditor.ResumeLayout(false);
            this.toolStripEditor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
