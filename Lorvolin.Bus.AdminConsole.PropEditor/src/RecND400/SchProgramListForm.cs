/*
 * Shows and edits the per-device recording settings of one program, read from and written back to
 * MainApp.PropRec. On load it fills the copy-source combo, reads the device count, then reads the
 * program twice: m_pgInfo is the working copy shown in the list, and m_pgInfoBase is the snapshot
 * it is compared against. The Copy button reloads the working copy from another program. The Edit
 * button either opens a nested instance of this form or a SchProgramEditForm for the selected row.
 * SaveRecordingRate writes back only the fields that differ from the snapshot. The SD rate is
 * read, shown and saved under item 440 or 145, depending on the device model version and the
 * compression value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// スケジュール・プロフィール-番組設定-録画レートの設定画面
    /// </summary>
    public class SchProgramListForm : CommonForm
    {
        /// <summary>
        /// リストビューのカラム番号
        /// </summary>
        protected enum ListViewColNo : int
        {
            /// <summary>
            /// Members are in the same order as the columns added in the constructor, so each value
            /// is that column's index; reordering one without the other sets the widths on the
            /// wrong columns.
            /// </summary>
            No,
            Model,
            Compress,
            Live,
            LiveAudio,
            Manual,
            SchRec,
            PreRate,
            PreTime,
            PostRate,
            PostTime,
            AudioRec,
            Sd,
        }
        

        /// <summary>
        /// 文言ID情報
        /// </summary>
        protected enum WordIds : int
        {
            /// <summary>
            /// Each value is a word ID passed to MainApp.WordCtrl.GetWord in the constructor to get
            /// the caption text.
            /// </summary>
            Dummy = 0,
            CopyOtherDay = 2241022, // ”他曜日の設定をコピー”
            Copy = 3000007 ,        // ”コピー”
            Edit = 3000005,         // ”編集”
            ListViewNo = 2212010,   // ”No.”
            ListViewModel = 2221005,// ”機種”
            ListViewCompress = 2221006,// ”圧縮方式”
            ListViewLive = 2241023,// ”ライブ”
            ListViewLiveAudio = 2241024,// ”ライブ音声”
            ListViewManualRec = 2241025,// ”手動録画”
            ListViewSchRec = 2241026,// “予約録画"
            ListViewPreRate = 2241027,// ”イベント録画_録画遡り_録画レート”
            ListViewPreTime = 2241028,// ”イベント録画_録画遡り_時間”
            ListViewPostRate = 2241029,// ”イベント録画_録画延長_録画レート”
            ListViewPostTime = 2241030,// ”イベント録画_録画延長_時間”
            ListViewAudioRec = 2241031,// ”音声録音”
            ListViewSd = 2241032,//”SDカード記録レート”
        }

        /// <summary>
        /// 表示しているプログラムインデックス
        /// </summary>
        public int ProgramId
        {
            // Set this before showing the form, because the Load handler reads the program index
            // from it; btnEdit_Click sets it on the nested form before ShowDialog.
            get { return m_pgIndex; }
            set { m_pgIndex = value; }
        }

        /// <summary>
        /// Filled by GetArrayLength in the Load handler; it sets the length of both ProgramSetInfo
        /// arrays and the total shown in labelListNum.
        /// </summary>
        protected int m_nMaxDeviceCnt;
        /// <summary>
        /// Working copy: shown in the list, passed to the edit form, replaced by Copy, and saved by
        /// SaveRecordingRate.
        /// </summary>
        protected ProgramSetInfo[] m_pgInfo = null;
        /// <summary>
        /// Snapshot read once at load from m_pgIndex and never reloaded here; SaveRecordingRate
        /// writes only the fields where the working copy differs from it, so values copied from
        /// another program are saved wherever they differ.
        /// </summary>
        protected ProgramSetInfo[] m_pgInfoBase = null;
        protected int m_pgIndex;
        private System.Windows.Forms.Panel panelCopyOtherDay;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Label labelCopyOtherPg;
        private System.Windows.Forms.Panel panelPg;
        private System.Windows.Forms.ListView lstVwSetPg;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label labelListNum;
        private ComboBoxExt comboCopyOtherPg;

        private System.ComponentModel.IContainer components = null;

        public SchProgramListForm()
        {
            // Must run before the caption and column setup below, because the controls those lines
            // use are created here.
            InitializeComponent();

            #region 文言設定

            //”他曜日の設定をコピー”
            //”コピー”
            //”編集”
            this.labelCopyOtherPg.Text = MainApp.WordCtrl.GetWord((int)WordIds.CopyOtherDay);
            this.btnCopy.Text = MainApp.WordCtrl.GetWord((int)WordIds.Copy);
            this.btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);

            // Columns are added in ListViewColNo order, and WriteRecordingRate adds sub-items in
            // this same order.
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));           // ”No.”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewModel));       // ”機種”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewCompress));       // ”圧縮方式”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewLive));       // ”ライブ”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewLiveAudio));       // ”ライブ音声”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewManualRec)); // ”手動録画”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewSchRec));     // “予約録画"
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewPreRate));    // ”イベント録画_録画遡り_録画レート”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewPreTime));    // ”イベント録画_録画遡り_時間”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewPostRate));   // ”イベント録画_録画延長_録画レート”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewPostTime));   // ”イベント録画_録画延長_時間”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewAudioRec));   // ”音声録音”
            this.lstVwSetPg.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewSd));         //”SDカード記録レート”（ND400アドマイ）
            

            // 行タイトルの幅を言語ごとに調整
            if (WordingCtrl.LanguageType.LANG_JPN == SharedInstance.Language)
            {
                // Widths are set only for Japanese and English; any other language keeps the
                // default column widths.
                this.lstVwSetPg.Columns[(int)ListViewColNo.No].Width = 31;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Model].Width = 99-20;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Compress].Width = 63;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Live].Width = 70;
                this.lstVwSetPg.Columns[(int)ListViewColNo.LiveAudio].Width = 39;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Manual].Width = 94;
                this.lstVwSetPg.Columns[(int)ListViewColNo.SchRec].Width = 106;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PreRate].Width = 90;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PreTime].Width = 84;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PostRate].Width = 99;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PostTime].Width = 93;
                this.lstVwSetPg.Columns[(int)ListViewColNo.AudioRec].Width = 39;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Sd].Width = 135;
            }
            else if (WordingCtrl.LanguageType.LANG_ENG == SharedInstance.Language)
            {
                this.lstVwSetPg.Columns[(int)ListViewColNo.No].Width = 34;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Model].Width = 81;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Compress].Width = 95;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Live].Width = 70;
                this.lstVwSetPg.Columns[(int)ListViewColNo.LiveAudio].Width = 50;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Manual].Width = 90;
                this.lstVwSetPg.Columns[(int)ListViewColNo.SchRec].Width = 90;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PreRate].Width = 100;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PreTime].Width = 120;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PostRate].Width = 105;
                this.lstVwSetPg.Columns[(int)ListViewColNo.PostTime].Width = 125;
                this.lstVwSetPg.Columns[(int)ListViewColNo.AudioRec].Width = 69;
                this.lstVwSetPg.Columns[(int)ListViewColNo.Sd].Width = 105;
            }
            #endregion
        }

        /// <summary>
        /// 標準画面プロパティ適用をオーバーライド
        /// </summary>
        protected override void ApplyStandardFormProperty()
        {
            // For Traditional Chinese, the base setup is replaced by the standard font at one
            // point smaller and a combobox drop-down width of 500.
            if (SharedInstance.Language == WordingCtrl.LanguageType.LANG_CHT)
            {
                // フォント等プロパティ設定(言語対応フォント)
                CmnForm.UpdateFontAll(this, SharedInstance.StdFontFaceName, SharedInstance.StdFontSize - 1);
                // コンボボックスのドロップダウン幅を調整（コントロールが画面外にならないようにする）
                SetComboboxProperties(this, 500);
            }
            else
            {
                // 標準画面プロパティ適用
                base.ApplyStandardFormProperty();
            }
        }


        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SchProgramListForm_Load(object sender, EventArgs e)
        {
            // タイトルを設定
            this.Text = MainApp.PropRec.GetString(116, m_pgIndex);

            // ”他曜日の設定をコピー”連動
            int[] ids = null;
            int arrayId = 0;

            // The same array ID, 129, is used both to get the option IDs and to get their display
            // strings.
            arrayId = 129;

            // Fills ids with the copy-source program IDs offered for the current program; ids[0]
            // below becomes the default selection, so an empty array throws there.
            MainApp.PropRec.GetOption(arrayId, m_pgIndex, ref ids);

            for (int index = 0; index < ids.Length; index++)
            {
                this.comboCopyOtherPg.Add(ids[index], MainApp.PropRec.GetString(arrayId, ids[index]));
            }
            this.comboCopyOtherPg.SetInternalVal(ids[0]);

            // 端末表示情報
            int arrayLen = 0;

            // A non-zero return means the device count could not be read, and the load stops with
            // error E930 before any array is built.
            arrayLen = MainApp.PropRec.GetArrayLength(148, ref m_nMaxDeviceCnt);
            if (0 != arrayLen)
            {
                throw new PropEditorException(MessageFormatter.MessageType.E930);
            }

            // Two separate calls give two independent arrays of new objects, so editing the
            // working entries leaves the snapshot unchanged.
            this.GetRecordingRate(m_pgIndex, out m_pgInfo);
            this.GetRecordingRate(m_pgIndex, out m_pgInfoBase);

            // 端末レートを画面に表示
            this.WriteRecordingRate(m_pgInfo);
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Reads the selected program's values in copy mode into the working array only; the
            // snapshot keeps the current program's values, so a later save writes the copied
            // values where they differ.
            GetRecordingRate(this.comboCopyOtherPg.GetInternalVal(), out m_pgInfo, true);
            WriteRecordingRate(m_pgInfo);
        }

        private void lstVwSetPg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 1行だけ選択していて
            if (1 == ((ListView)sender).SelectedItems.Count)
            {
            }
            else
            {
            }
        }

        /// <summary>
        /// 番組編集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            //アドマイND400
            if (17 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                // For ND400 with model version 17 or above, a second instance of this form is
                // opened on the same program; its changes are saved when the dialog closes,
                // whatever its result, and then this form rereads its working copy from PropRec.
                SchProgramListForm form = new SchProgramListForm();
                form.ProgramId = m_pgIndex;
                form.ShowDialog();
                form.SaveRecordingRate();
                form.Dispose();
                // 端末レートを画面に表示
                this.GetRecordingRate(m_pgIndex, out m_pgInfo);
                this.WriteRecordingRate(m_pgInfo);
            }
            else
            {
                // This path needs a selected row; with nothing selected the button does nothing.
                if (0 < lstVwSetPg.SelectedItems.Count)
                {
                    ListViewItem selItem = lstVwSetPg.SelectedItems[0];

                    // 現在の行
                    int indexNow = lstVwSetPg.SelectedItems[0].Index;

                    SchProgramEditForm form = new SchProgramEditForm();
                    // The row's Tag holds the device index set in WriteRecordingRate, which is the
                    // index into m_pgInfo, not the row position.
                    form.CamIndex = (int)selItem.Tag;
                    form.ProgramInfo = this.m_pgInfo[(int)selItem.Tag];
                    // Cancel only disposes the form. Otherwise the list is rebuilt from m_pgInfo,
                    // so the edit shows only through changes made to that same ProgramSetInfo
                    // object.
                    if (DialogResult.Cancel == form.ShowDialog())
                    {
                        form.Dispose();
                    }
                    else
                    {
                        form.Dispose();
                        // 端末レートを画面に表示
                        this.WriteRecordingRate(m_pgInfo);

                        // 選択を復元
                        lstVwSetPg.Items[indexNow].Selected = true;
                        // Rebuilding the list clears the selection, so the row is selected again
                        // by its position; IsDisplay is unchanged, so the row count and order stay
                        // the same.
                        lstVwSetPg.Items[indexNow].Focused = true;
                    }
                }
            }
        }

        /// <summary>
        /// PropRecから端末レートを取得
        /// </summary>
        /// <returns></returns>
        protected void GetRecordingRate(int pgIndex, out ProgramSetInfo[] values, bool isCopy = false)
        {
            // value and boolValue are reused for every GetValue call; each call overwrites them
            // before the result is stored.
            int value = 0;
            bool boolValue = false;
            // バッファ確保
            values = new ProgramSetInfo[m_nMaxDeviceCnt];

            for (int camera = 0; camera < m_nMaxDeviceCnt; camera++)
            {
                // Every slot gets an object, even for empty devices, so later loops can test
                // IsDisplay without null checks; empty slots keep the -1/false defaults.
                values[camera] = new ProgramSetInfo();

                // 端末IDが空かどうか
                bool isEmpty = true;
                // Emptiness of item 148 for this program and device decides whether the row is
                // shown, so in copy mode the visible rows follow the source program.
                MainApp.PropRec.IsEmpty(148, pgIndex, camera, ref isEmpty);
                if (isEmpty)
                {
                    // 端末IDが空の時,空行
                    continue;
                }

                values[camera].IsDisplay = true;

                // Model and compression (193) are read per device only, without the program index;
                // the rate items below are read per program and device.
                MainApp.PropRec.GetValue(192, camera, ref value);
                values[camera].CamModel = value;

                bool isCamCompressDivided = false;
                // A model value of 999999 marks a device whose SD rate may be held under item 440
                // even when its compression is not 6 or 7.
                if (value == 999999)
                {
                    isCamCompressDivided = true;
                    // In copy mode such a device is not copied: the whole array is reread for this
                    // form's own program without copy mode, so there is no further recursion, and
                    // only this device's entry is kept.
                    if (isCopy)
                    {
                        //999999端末の場合は、圧縮方式値を領域分けしない
                        ProgramSetInfo[] ownValues;
                        this.GetRecordingRate(m_pgIndex, out ownValues);
                        values[camera] = ownValues[camera];
                        continue;
                    }
                }

                MainApp.PropRec.GetValue(193, camera, ref value);
                values[camera].CamCompress = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(132, pgIndex, camera, ref value);
                values[camera].LiveRate = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(133, pgIndex, camera, ref boolValue);
                values[camera].LiveAudio = boolValue;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(135, pgIndex, camera, ref value);
                values[camera].ManualRate = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(137, pgIndex, camera, ref value);
                values[camera].ScheduleRate = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(138, pgIndex, camera, ref value);
                values[camera].EvtPreRate = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(139, pgIndex, camera, ref value);
                values[camera].EvtPreTime = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(141, pgIndex, camera, ref value);
                values[camera].EvtPostRate = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(142, pgIndex, camera, ref value);
                values[camera].EvtPostTime = value;

                // プログラム指定端末インデックスの録画レートを取得する
                MainApp.PropRec.GetValue(144, pgIndex, camera, ref boolValue);
                values[camera].AudioRec = boolValue;

                // プログラム指定端末インデックスの録画レートを取得する
                //KD600MODELVER=16、ND400MODELVER=12(アドマイND400V03R03-A)
                if (12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains("ND400"))
                {
                    if (values[camera].CamCompress == 6/*H.265*/ || values[camera].CamCompress == 7/*H.265/I-Frame*/)
                    {
                        MainApp.PropRec.GetValue(440, pgIndex, camera, ref value);
                    }
                    else
                    {
                        MainApp.PropRec.GetValue(145, pgIndex, camera, ref value);

                        // Only for 999999 devices: item 440 is also read, and a value of 1
                        // replaces the 145 value. For example, compression 3, item 145 = 4 and
                        // item 440 = 1 give SdRate 1 and CamCompressUnknownModel 6, so display and
                        // save then use item 440.
                        if (isCamCompressDivided)//値を領域分けしている999999の場合のみここを通る。999999端末のH.265のUHR対応分はここで処理しSDカード記録レートに格納。
                        {
                            int idValue = 0;
                            MainApp.PropRec.GetValue(440, pgIndex, camera, ref idValue);
                            if (idValue == 1)//event.idのSD記録レートが1=UHR Videoの場合
                            {
                                value = idValue;
                                values[camera].CamCompressUnknownModel = 6/*H.265*/;
                            }
                        }
                    }
                }
                else
                {
                    MainApp.PropRec.GetValue(145, pgIndex, camera, ref value);
                }
                values[camera].SdRate = value;
            }
        }

        /// <summary>
        /// プログラム情報を画面に表示
        /// </summary>
        /// <param name="values">プログラム情報</param>
        /// <returns></returns>
        protected void WriteRecordingRate(ProgramSetInfo[] values)
        {
            // A null array is rejected before the list is cleared, so the current rows stay on
            // screen.
            if (null == values)
                throw new ArgumentNullException("values");

            // リストビュー更新
            this.lstVwSetPg.Items.Clear();

            // Only entries with IsDisplay set get a row, so row positions and device indexes can
            // differ.
            for (int device = 0; device < values.Length; device++)
            {
                if (!values[device].IsDisplay)
                    continue;

                ListViewItem item = null;

                // The first column shows the 1-based device number, for example device 0 shows
                // "1", while Tag keeps the 0-based index used by btnEdit_Click.
                item = new ListViewItem(String.Format(null, "{0}", device + 1));
                item.Tag = device;

                // Sub-items must be added in ListViewColNo order; each is text from GetString with
                // the same item ID used to read that value.
                this.lstVwSetPg.Items.Add(item);

                // 機種名
                item.SubItems.Add(MainApp.PropRec.GetString(192, values[device].CamModel));

                //圧縮方式
                item.SubItems.Add(MainApp.PropRec.GetString(193, values[device].CamCompress));

                // ライブ
                item.SubItems.Add(MainApp.PropRec.GetString(132, values[device].LiveRate));

                // ライブ音声
                item.SubItems.Add(MainApp.PropRec.GetString(133, values[device].LiveAudio));

                // 手動録画
                item.SubItems.Add(MainApp.PropRec.GetString(135, values[device].ManualRate));

                // 予約録画
                item.SubItems.Add(MainApp.PropRec.GetString(137, values[device].ScheduleRate));

                // イベント録画(録画遡り) 録画レート
                item.SubItems.Add(MainApp.PropRec.GetString(138, values[device].EvtPreRate));

                // イベント録画(録画遡り) 録画秒数
                item.SubItems.Add(MainApp.PropRec.GetString(139, values[device].EvtPreTime));

                // イベント録画(録画延長) 録画レート
                item.SubItems.Add(MainApp.PropRec.GetString(141, values[device].EvtPostRate));

                // イベント録画(録画延長) 録画秒数
                item.SubItems.Add(MainApp.PropRec.GetString(142, values[device].EvtPostTime));

                // 音声録音
                item.SubItems.Add(MainApp.PropRec.GetString(144, values[device].AudioRec));

                //SD記録レート
                //KD600MODELVER=16、ND400MODELVER=12(アドマイND400V03R03-A)
                if (12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains("ND400"))
                {
                    // Chooses the SD text table by the same rule used in GetRecordingRate, plus
                    // the CamCompressUnknownModel flag it may set, so the value is shown with the
                    // table it was read from.
                    if (values[device].CamCompress == 6/*H.265*/ || values[device].CamCompress == 7/*H.265/I-Frame*/)
                    {
                        item.SubItems.Add(MainApp.PropRec.GetString(440, values[device].SdRate));
                    }
                    else if (values[device].CamCompressUnknownModel == 6)//圧縮方式H.265だがModel名が未登録だった場合
                    {
                        item.SubItems.Add(MainApp.PropRec.GetString(440, values[device].SdRate));
                    }
                    else
                    {
                        item.SubItems.Add(MainApp.PropRec.GetString(145, values[device].SdRate));
                    }
                }
                else
                {
                    item.SubItems.Add(MainApp.PropRec.GetString(145, values[device].SdRate));
                }
            }

            // リスト数
            this.labelListNum.Text = String.Format(null, "{0:d}/ {1:d}", lstVwSetPg.Items.Count, m_nMaxDeviceCnt);
        }

        /// <summary>
        /// Schedule - Program List 更新
        /// </summary>
        public void SaveRecordingRate()
        {
            // Needs the arrays built by the Load handler; hidden entries are skipped because they
            // were never read and hold only defaults.
            for (int camera = 0; camera < m_pgInfo.Length; camera++)
            {
                if (!m_pgInfo[camera].IsDisplay)
                    continue;

                // Each field is written back only when it differs from the snapshot, and every
                // write also sets IsChanged on PropRec.
                if (m_pgInfo[camera].LiveRate != m_pgInfoBase[camera].LiveRate)
                {
                    MainApp.PropRec.SetValue(132, m_pgIndex, camera, m_pgInfo[camera].LiveRate);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].LiveAudio != m_pgInfoBase[camera].LiveAudio)
                {
                    MainApp.PropRec.SetValue(133, m_pgIndex, camera, m_pgInfo[camera].LiveAudio);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].ManualRate != m_pgInfoBase[camera].ManualRate)
                {
                    MainApp.PropRec.SetValue(135, m_pgIndex, camera, m_pgInfo[camera].ManualRate);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].ScheduleRate != m_pgInfoBase[camera].ScheduleRate)
                {
                    MainApp.PropRec.SetValue(137, m_pgIndex, camera, m_pgInfo[camera].ScheduleRate);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].EvtPreRate != m_pgInfoBase[camera].EvtPreRate)
                {
                    MainApp.PropRec.SetValue(138, m_pgIndex, camera, m_pgInfo[camera].EvtPreRate);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].EvtPreTime != m_pgInfoBase[camera].EvtPreTime)
                {
                    MainApp.PropRec.SetValue(139, m_pgIndex, camera, m_pgInfo[camera].EvtPreTime);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].EvtPostRate != m_pgInfoBase[camera].EvtPostRate)
                {
                    MainApp.PropRec.SetValue(141, m_pgIndex, camera, m_pgInfo[camera].EvtPostRate);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].EvtPostTime != m_pgInfoBase[camera].EvtPostTime)
                {
                    MainApp.PropRec.SetValue(142, m_pgIndex, camera, m_pgInfo[camera].EvtPostTime);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].AudioRec != m_pgInfoBase[camera].AudioRec)
                {
                    MainApp.PropRec.SetValue(144, m_pgIndex, camera, m_pgInfo[camera].AudioRec);
                    MainApp.PropRec.IsChanged = true;
                }
                if (m_pgInfo[camera].SdRate != m_pgInfoBase[camera].SdRate)
                {

                    //KD600MODELVER=16、ND400MODELVER=12(アドマイND400V03R03-A)
                    if (12/*ND400MODELVER*/ <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains("ND400"))
                    {
                        // The SD rate goes back to item 440 or 145 by the same rule used to read
                        // it, including the CamCompressUnknownModel case.
                        if (m_pgInfo[camera].CamCompress == 6/*H.265*/ || m_pgInfo[camera].CamCompress == 7/*H.265/I-Frame*/ || m_pgInfo[camera].CamCompressUnknownModel == 6)
                        {
                            MainApp.PropRec.SetValue(440, m_pgIndex, camera, m_pgInfo[camera].SdRate);
                        }
                        else
                        {
                            MainApp.PropRec.SetValue(145, m_pgIndex, camera, m_pgInfo[camera].SdRate);
                        }
                    }
                    else
                    {
                        MainApp.PropRec.SetValue(145, m_pgIndex, camera, m_pgInfo[camera].SdRate);
                    }
                    MainApp.PropRec.IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Disposes resources used by the control.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call; the base class releases the
            // form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCopyOtherDay = new System.Windows.Forms.Panel();
            this.comboCopyOtherPg = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.btnCopy = new System.Windows.Forms.Button();
            this.labelCopyOtherPg = new System.Windows.Forms.Label();
            this.panelPg = new System.Windows.Forms.Panel();
            this.labelListNum = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lstVwSetPg = new System.Windows.Forms.ListView();
            this.panelCopyOtherDay.SuspendLayout();
            this.panelPg.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCopyOtherDay
            // 
            this.panelCopyOtherDay.BackColor = MainApp.SettingColor;
            this.panelCopyOtherDay.Controls.Add(this.comboCopyOtherPg);
            this.panelCopyOtherDay.Controls.Add(this.btnCopy);
            this.panelCopyOtherDay.Controls.Add(this.labelCopyOtherPg);
            this.panelCopyOtherDay.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panelCopyOtherDay.Location = new System.Drawing.Point(18, 20);
            this.panelCopyOtherDay.Name = "panelCopyOtherDay";
            this.panelCopyOtherDay.Size = new System.Drawing.Size(980, 32);
            this.panelCopyOtherDay.TabIndex = 1;
            // 
            // comboCopyOtherPg
            // 
            this.comboCopyOtherPg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCopyOtherPg.FormattingEnabled = true;
            this.comboCopyOtherPg.Location = new System.Drawing.Point(295, 6);
            this.comboCopyOtherPg.Name = "comboCopyOtherPg";
            this.comboCopyOtherPg.Size = new System.Drawing.Size(284, 21);
            this.comboCopyOtherPg.TabIndex = 2;
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.SystemColors.Control;
            this.btnCopy.Location = new System.Drawing.Point(870, 5);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(95, 23);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.Text = "コピー";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // labelCopyOtherPg
            // 
            this.labelCopyOtherPg.BackColor = MainApp.TitleColor;
            this.labelCopyOtherPg.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCopyOtherPg.ForeColor = System.Drawing.Color.White;
            this.labelCopyOtherPg.Location = new System.Drawing.Point(0, 0);
            this.labelCopyOtherPg.Name = "labelCopyOtherPg";
            this.labelCopyOtherPg.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCopyOtherPg.Size = new System.Drawing.Size(280, 32);
            this.labelCopyOtherPg.TabIndex = 7;
            this.labelCopyOtherPg.Text = "他曜日の設定をコピー";
            this.labelCopyOtherPg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPg
            // 
            this.panelPg.BackColor = MainApp.SettingColor;
            this.panelPg.Controls.Add(this.labelListNum);
            this.panelPg.Controls.Add(this.btnEdit);
            this.panelPg.Controls.Add(this.lstVwSetPg);
            this.panelPg.Location = new System.Drawing.Point(18, 54);
            this.panelPg.Name = "panelPg";
            this.panelPg.Size = new System.Drawing.Size(980, 517);
            this.panelPg.TabIndex = 2;
            // 
            // labelListNum
            // 
            this.labelListNum.AutoSize = true;
            this.labelListNum.Location = new System.Drawing.Point(15, 484);
            this.labelListNum.Name = "labelListNum";
            this.labelListNum.Size = new System.Drawing.Size(43, 13);
            this.labelListNum.TabIndex = 32;
            this.labelListNum.Text = "0 / 64";
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Location = new System.Drawing.Point(870, 486);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(95, 23);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lstVwSetPg
            // 
            this.lstVwSetPg.FullRowSelect = true;
            this.lstVwSetPg.HideSelection = false;
            this.lstVwSetPg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwSetPg.Location = new System.Drawing.Point(15, 8);
            this.lstVwSetPg.MultiSelect = false;
            this.lstVwSetPg.Name = "lstVwSetPg";
            this.lstVwSetPg.Size = new System.Drawing.Size(950, 470);
            this.lstVwSetPg.TabIndex = 3;
            this.lstVwSetPg.UseCompatibleStateImageBehavior = false;
            this.lstVwSetPg.View = System.Windows.Forms.View.Details;
            this.lstVwSetPg.SelectedIndexChanged += new System.EventHandler(this.lstVwSetPg_SelectedIndexChanged);
            // 
            // SchProgramListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Controls.Add(this.panelPg);
            this.Controls.Add(this.panelCopyOtherDay);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SchProgramListForm";
            this.Load += new System.EventHandler(this.SchProgramListForm_Load);
            this.panelCopyOtherDay.ResumeLayout(false);
            this.panelPg.ResumeLayout(false);
            this.panelPg.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
   }
}
