/*
 * Builds a fixed-size WinForms dialog entirely in code, with one of three layouts chosen by the
 * type number passed to the constructor. For PRINT and FILEOUT, the user ticks what to output and
 * confirms; the caller then reads CancelFlag and the flag properties, which read the checkboxes
 * directly. For TEXT, the dialog shows only a waiting label. The caller sets MessageType, SqlPOS
 * and that operation's inputs before showing it. OnShown then makes the one POS server call on the
 * UI thread and closes the form, leaving the outcome in Result, RetList or ScList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索画面のダイアログ: 印刷、ファイル出力の選択(DialogType.PRINT / FILEOUT)と、
    /// POSサーバへの問い合わせ中の表示(DialogType.TEXT: 表示している間に MessageType の処理を行い、終われば閉じる)
    /// </summary>
    /// <remarks>
    /// MessageType: 0 検索、1 検索条件の削除、2 検索条件の追加、3 検索条件の更新、4 検索条件の一覧
    /// </remarks>
    public class DialogControl : Form
    {
        /// <summary>
        /// Kept for OnShown, which acts only for TEXT, and for MovieFlag.
        /// </summary>
        private readonly int _type;
        /// <summary>
        /// Image, transaction data, notes and video start ticked; viewer, before and after start
        /// unticked.
        /// </summary>
        private readonly CheckBox _image = new CheckBox { AutoSize = true, Checked = true };
        private readonly CheckBox _transaction = new CheckBox { AutoSize = true, Checked = true };
        private readonly CheckBox _note = new CheckBox { AutoSize = true, Checked = true };
        private readonly CheckBox _movie = new CheckBox { AutoSize = true, Checked = true };
        private readonly CheckBox _viewer = new CheckBox { AutoSize = true };
        private readonly CheckBox _before = new CheckBox { AutoSize = true };
        private readonly CheckBox _after = new CheckBox { AutoSize = true };
        /// <summary>
        /// Only listed items can be chosen, and ExpandTime returns the index (0 to 2), not the
        /// text.
        /// </summary>
        private readonly ComboBox _expand = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox _path = new TextBox { Width = 240 };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">ダイアログの種類(DialogType)</param>
        public DialogControl(int type)
        {
            _type = type;
            // Starts as cancelled, so closing with the cancel button or the title bar reports a
            // cancel; only OK clears it.
            CancelFlag = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            Controls.Add(panel);
            // The query layout has only a label, with no title and no buttons, because OnShown
            // closes the form itself.
            if (type == (int)DialogType.TEXT)
            {
                panel.Controls.Add(new Label { AutoSize = true, Text = MainAPResource.POS_CONNECT_SEARCH });
                return;
            }
            // Any type other than PRINT, including FILEOUT, takes the export texts and the extra
            // controls below.
            bool print = type == (int)DialogType.PRINT;
            Text = print ? MainAPResource.POS_PRINT : MainAPResource.POS_EXPORT;
            _image.Text = print ? MainAPResource.POS_PRINT_IMAGE : MainAPResource.POS_EXPORT_IMAGE;
            _transaction.Text = print ? MainAPResource.POS_PRINT_TRANSACTION : MainAPResource.POS_EXPORT_TRANSACTION;
            _note.Text = print ? MainAPResource.POS_PRINT_NOTES : MainAPResource.POS_EXPORT_NOTES;
            panel.Controls.AddRange(new Control[] { _image, _transaction, _note });
            // For PRINT these controls are never added to the panel, yet their flag properties
            // still read their defaults. That is why MovieFlag also checks the type, since _movie
            // starts ticked. ExpandTime would then be -1, because no items are added.
            if (!print)
            {
                _movie.Text = MainAPResource.POS_EXPORT_VIDEO;
                _viewer.Text = MainAPResource.POS_EXPORT_VIEWER;
                _before.Text = MainAPResource.POS_EXPORT_BEFORE;
                _after.Text = MainAPResource.POS_EXPORT_AFTER;
                _expand.Items.AddRange(new object[] { MainAPResource.POS_EXPORT_EXPAND_1M, MainAPResource.POS_EXPORT_EXPAND_2M, MainAPResource.POS_EXPORT_EXPAND_3M });
                _expand.SelectedIndex = 0;
                // The output folder defaults to the user's desktop until it is changed by typing
                // or browsing.
                _path.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var browse = new Button { Text = "...", AutoSize = true };
                browse.Click += (s, e) =>
                {
                    // The browser opens at the current path, and only OK replaces it; the using
                    // block disposes the dialog each time.
                    using (var folder = new FolderBrowserDialog { SelectedPath = _path.Text })
                    {
                        if (folder.ShowDialog(this) == DialogResult.OK)
                        {
                            _path.Text = folder.SelectedPath;
                        }
                    }
                };
                panel.Controls.AddRange(new Control[] { _movie, _viewer, new Label { AutoSize = true, Text = MainAPResource.POS_EXPORT_EXPAND }, _expand, _before, _after, _path, browse });
            }
            var ok = new Button { AutoSize = true, Text = print ? MainAPResource.POS_PRINT_BUTTON : MainAPResource.POS_EXPORT_BUTTON };
            var cancel = new Button { AutoSize = true, Text = print ? MainAPResource.POS_PRINT_CANCEL_BUTTON : MainAPResource.POS_EXPORT_CANCEL_BUTTON };
            // CancelFlag is cleared before Close so that the caller sees a confirmation once the
            // dialog returns.
            ok.Click += (s, e) => { CancelFlag = false; Close(); };
            cancel.Click += (s, e) => Close();
            panel.Controls.AddRange(new Control[] { ok, cancel });
        }

        #region 問い合わせ(DialogType.TEXT)

        /// <summary>処理の種類(0 検索、1 削除、2 追加、3 更新、4 一覧)</summary>
        public int MessageType { get; set; }

        /// <summary>POSサーバ</summary>
        public SqlPOSInfo SqlPOS { get; set; }

        /// <summary>検索条件の内部ID(追加は0)</summary>
        public int TransactionID { get; set; }

        /// <summary>追加前の検索条件の数</summary>
        public int ScItemCount { get; set; }

        /// <summary>検索条件の題名</summary>
        public string ScName { get; set; }

        /// <summary>検索条件の項目</summary>
        public List<POSSearchConditionItemModel> ScItemList { get; set; }

        /// <summary>検索するページ(0から)</summary>
        public int SearchPage { get; set; }

        /// <summary>処理の結果</summary>
        public SqlPOSInfo.SqlResult Result { get; private set; }

        /// <summary>検索結果</summary>
        public Dictionary<int, POSSearchResultModel> RetList { get; private set; }

        /// <summary>検索条件の一覧</summary>
        public List<POSSearchConditionModel> ScList { get; private set; } = new List<POSSearchConditionModel>();

        #endregion

        #region 印刷・ファイル出力

        /// <summary>レシート</summary>
        public string ReceiptText { get; set; }

        /// <summary>備考</summary>
        public string MemoText { get; set; }

        /// <summary>出力する画像</summary>
        public VideoImage ImageInfo { get; set; }

        /// <summary>出力するカメラ</summary>
        public int LinkageCameraID { get; set; }

        /// <summary>操作ログの取引のキー</summary>
        public string LogStr { get; set; }

        /// <summary>取り消されたか</summary>
        public bool CancelFlag { get; private set; }

        /// <summary>画像を出力する</summary>
        public bool ImageFlag { get { return _image.Checked; } }

        /// <summary>取引データを出力する</summary>
        public bool TransactionDataFlag { get { return _transaction.Checked; } }

        /// <summary>備考を出力する</summary>
        public bool NoteFlag { get { return _note.Checked; } }

        /// <summary>録画映像を出力する</summary>
        public bool MovieFlag { get { return _movie.Checked && _type == (int)DialogType.FILEOUT; } }

        /// <summary>ビューワを出力する</summary>
        public bool NDViewerFlag { get { return _viewer.Checked; } }

        /// <summary>前の映像を追加する</summary>
        public bool BeforeFlag { get { return _before.Checked; } }

        /// <summary>後の映像を追加する</summary>
        public bool AfterFlag { get { return _after.Checked; } }

        /// <summary>追加する時間(選択の番号)</summary>
        public int ExpandTime { get { return _expand.SelectedIndex; } }

        /// <summary>出力先フォルダ</summary>
        public string OutputPath { get { return _path.Text; } }

        #endregion

        /// <summary>
        /// 問い合わせダイアログは表示したら処理を行い、終われば閉じる
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // The base call comes first so Shown subscribers run before the blocking query.
            base.OnShown(e);
            if (_type != (int)DialogType.TEXT)
            {
                return;
            }
            // The query below blocks the UI thread, so the label is painted now; otherwise the
            // dialog could stay blank while the server is queried.
            Refresh();
            string userId = PermissionController.Instance.LogOnUserInfo.UserId;
            // A MessageType outside 0 to 4 calls nothing, but Result is still copied below.
            switch (MessageType)
            {
                case 0:
                    RetList = SqlPOS.GetPOSSearchResult(userId, ScItemList, SearchPage);
                    break;
                case 1:
                    SqlPOS.DeletePOSSearchConditionInfo(TransactionID);
                    break;
                case 2:
                    // Adding passes ID 0 and the count plus one as a byte, e.g. 4 existing
                    // conditions give 5; a count of 255 wraps to 0 in the unchecked cast.
                    SqlPOS.SetPOSSearchConditionInfo(0, userId, (byte)(ScItemCount + 1), ScName, ScItemList);
                    break;
                case 3:
                    // Updating keeps the stored ID and passes 0 where adding passes the count.
                    SqlPOS.SetPOSSearchConditionInfo(TransactionID, userId, 0, ScName, ScItemList);
                    break;
                case 4:
                    // Replaces the empty list set at construction, so the other message types
                    // leave ScList empty.
                    ScList = SqlPOS.GetPOSSearchConditionInfo(userId);
                    break;
            }
            // Result is copied from SqlPOS after whichever call ran, so callers read it from the
            // dialog once it closes.
            Result = SqlPOS.Result;
            Close();
        }
    }
}
