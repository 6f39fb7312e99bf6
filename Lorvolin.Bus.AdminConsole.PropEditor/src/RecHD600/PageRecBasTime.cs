/*
 * Edits a recorder's time settings held in MainApp.PropRec: scalar properties 20 and 22 to 26,
 * shown in combo boxes and radio buttons, plus a table of summer time start and end slots under
 * property 41. Load fills each combo from its property's options, then copies the stored values
 * into the controls. SaveProperties first checks all six scalar values and writes nothing if any
 * check fails. After all pass, it writes only the values that differ and sets PropRec.IsChanged.
 * Summer time slots skip that step: the add, edit and delete buttons write them into PropRec at
 * once, through SumTimeForm and the In/Out time helpers, and then WriteSummerTimeList rebuilds the
 * list from the stored slots. Switching between 12h and 24h rebuilds the hour combo, which needs a
 * temporary write to property 22.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.PropEditorNV;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// 録画機の時刻設定ページです。
    /// </summary>
    public partial class PageRecBasTime : CommonPageSetup
    {

#region Enum
        /// <summary>
        /// サマータイムリスト用カラムのenum
        /// </summary>
        protected enum ColNo
        {
            /// <summary>
            /// Column indexes into lstVwSetSummerTime.Columns. They hold only because the
            /// constructor adds the headers in this same order: number, start, end.
            /// </summary>
            SeqNo = 0,                         ///シーケンス番号
            SummerTimeIn,                      ///サマータイム開始日時
            SummerTimeOut                      ///サマータイム終了日時
        };

        /// <summary>
        /// 文言リストのID
        /// </summary>
        protected enum WordIds
        {
            /// <summary>
            /// IDs passed to MainApp.WordCtrl.GetWord for label, button and column header text. The
            /// constructor picks each one by name, so the values need not be contiguous or follow
            /// the column order.
            /// </summary>
            Dummy = 0,
            DateFormat = 2212001,
            TimeFormat = 2212002,
            TimeZone = 2212003,
            AutoAdjustTime = 2212004,
            AdjustHour = 2212005,
            SummerTime = 2212006,
            SummerTimeList = 2212007,
            ListNo = 2212010,
            ListIn = 2212008,
            ListOut = 2212009,
            Add = 3000004,
            Edit = 3000005,
            Del = 3000006
        };
#endregion

#region メンバ変数
        /// <summary>
        /// Number of slots in the property 41 array, read in Load by GetArrayLength. It bounds the
        /// loop in WriteSummerTimeList and is the right-hand figure of the count label. When every
        /// slot is filled, the add button turns off.
        /// </summary>
        private int m_cntSummerTime = 0;
#endregion

#region 表示イベント

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PageRecBasTime()
        {
            // Must run before anything else here, because every control referenced below is
            // created inside InitializeComponent.
            InitializeComponent();

            //名前設定
            labelDateFormat.Text = MainApp.WordCtrl.GetWord((int)WordIds.DateFormat);
            labelTimeFormat.Text = MainApp.WordCtrl.GetWord((int)WordIds.TimeFormat);
            labelTimeZone.Text = MainApp.WordCtrl.GetWord((int)WordIds.TimeZone);
            labelAutoAdjustTime.Text = MainApp.WordCtrl.GetWord((int)WordIds.AutoAdjustTime);
            labelAdjustHour.Text = MainApp.WordCtrl.GetWord((int)WordIds.AdjustHour);
            labelSummerTime.Text = MainApp.WordCtrl.GetWord((int)WordIds.SummerTime);
            labelSummerTimeList.Text = MainApp.WordCtrl.GetWord((int)WordIds.SummerTimeList);
            btnAdd.Text = MainApp.WordCtrl.GetWord((int)WordIds.Add);
            btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
            btnDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Del);
            //ラジオボタン設定
            radioTimeFormat12H.Text = MainApp.PropRec.GetString(22, 12);
            // Radio captions are the display strings that PropRec gives for property 22 values 12
            // and 24 and property 26 values 0 and 1. These are the same numbers the Tags below
            // store.
            radioTimeFormat24H.Text = MainApp.PropRec.GetString(22, 24);
            radioSummerTimeOut.Text = MainApp.PropRec.GetString(26, 0);
            radioSummerTimeAuto.Text = MainApp.PropRec.GetString(26, 1);
            //値保持
            radioTimeFormat12H.Tag = 12;
            // Each Tag holds a boxed int, which SaveProperties and radioTimeFormatCheckedChanged
            // read back with an (int) cast. Storing any other type here would make those casts
            // throw.
            radioTimeFormat24H.Tag = 24;
            radioSummerTimeOut.Tag = 0;
            radioSummerTimeAuto.Tag = 1;
            //サマータイムリスト
            lstVwSetSummerTime.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListNo));
            lstVwSetSummerTime.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListIn));
            lstVwSetSummerTime.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListOut));
            // Widths are set by ColNo index. The columns were added with no width, so these three
            // lines decide the visible layout.
            lstVwSetSummerTime.Columns[(int)ColNo.SeqNo].Width = 35;
            lstVwSetSummerTime.Columns[(int)ColNo.SummerTimeIn].Width = 120;
            lstVwSetSummerTime.Columns[(int)ColNo.SummerTimeOut].Width = 120;       //名前を変更したら要変更

            //イベント呼び出し登録
            radioTimeFormat12H.CheckedChanged += new EventHandler(radioTimeFormatCheckedChanged);
            // Both time format radios share one handler. It is attached only after
            // InitializeComponent, so the designer's default Checked on 12h does not trigger a
            // rebuild. Each change to either radio's Checked raises the handler for that radio.
            radioTimeFormat24H.CheckedChanged += new EventHandler(radioTimeFormatCheckedChanged);
        }

        /// <summary>
        /// Pageロード時の処理です。
        /// </summary>
        /// <param name="sender">使わない。</param>
        /// <param name="e">　使わない。</param>
        private void PageRecBasTime_Load(
            object sender, 
            EventArgs e
            )
        {
            // One array is reused for all four combos. Each GetOption call hands back the option
            // list of the property through the ref argument.
            int[] options = null;
            int prop = 0;

            prop = 20;              //日付表示形式
            MainApp.PropRec.GetOption(prop, ref options);
            for (int i = 0; i < options.Length; i++) {
                // Add pairs an option's internal value with its display string. SetInternalVal and
                // GetInternalVal later select and read the combo by that value rather than by item
                // position.
                comboDateFormat.Add(options[i], MainApp.PropRec.GetString(prop, options[i]));
            }

            prop = 23;              //タイムゾーン
            MainApp.PropRec.GetOption(prop, ref options);
            for (int i = 0; i < options.Length; i++) {
                comboTimeZone.Add(options[i], MainApp.PropRec.GetString(prop, options[i]));
            }

            prop = 24;              //自動時刻合わせ
            MainApp.PropRec.GetOption(prop, ref options);
            for (int i = 0; i < options.Length; i++) {
                comboAutoAdjustTime.Add(options[i], MainApp.PropRec.GetString(prop, options[i]));
            }

            prop = 25;              //動作時刻
            MainApp.PropRec.GetOption(prop, ref options);
            for (int i = 0; i < options.Length; i++) {
                comboAdjustHour.Add(options[i], MainApp.PropRec.GetString(prop, options[i]));
            }

            //値取り出し・設定
            int data = 0;

            //時刻表示形式
            MainApp.PropRec.GetValue(22, ref data);
            // Setting Checked here raises radioTimeFormatCheckedChanged. The hour combo was
            // already filled above, so its items are rebuilt for the loaded format. A stored value
            // other than 12 or 24 leaves the designer default, 12h, checked.
            if (12 == data)
            {
                radioTimeFormat12H.Checked = true;
                radioTimeFormat24H.Checked = false;
            }
            else if (24 == data)
            {
                radioTimeFormat12H.Checked = false;
                radioTimeFormat24H.Checked = true;
            }

            //サマータイム設定
            int summerTimeEnable = 0;
            MainApp.PropRec.GetValue(26, ref summerTimeEnable);
            // A stored value other than 0 or 1 leaves the designer default, Out, checked.
            // SaveProperties will then see 0 and write it if that differs from the record.
            if (0 == summerTimeEnable)
            {
                radioSummerTimeOut.Checked = true;
                radioSummerTimeAuto.Checked = false;
            }
            else if (1 == summerTimeEnable)
            {
                radioSummerTimeOut.Checked = false;
                radioSummerTimeAuto.Checked = true;
            }

            //日付表示形式
            data = 0;
            MainApp.PropRec.GetValue(20, ref data);
            // The combos were filled above, so SetInternalVal has items to match the stored value
            // against. Each data = 0 reset only gives GetValue a starting value.
            comboDateFormat.SetInternalVal(data);

            //タイムゾーン
            data = 0;
            MainApp.PropRec.GetValue(23, ref data);
            comboTimeZone.SetInternalVal(data);

            //自動時刻合わせ
            data = 0;
            MainApp.PropRec.GetValue(24, ref data);
            comboAutoAdjustTime.SetInternalVal(data);

            //動作時刻
            data = 0;
            MainApp.PropRec.GetValue(25, ref data);
            comboAdjustHour.SetInternalVal(data);
            
            //サマータイム設定リスト
            MainApp.PropRec.GetArrayLength(41, ref m_cntSummerTime);
            // The slot count has to be read before WriteSummerTimeList, which uses it as its loop
            // bound and in the count label.
            WriteSummerTimeList();

            // The list has just been rebuilt with nothing selected, so edit and delete start
            // disabled until SelectedIndexChanged turns them on.
            btnEdit.Enabled = false;
            btnDel.Enabled = false;
        }

#endregion

#region リストビュー操作

        /// <summary>
        /// サマータイム設定リストボックスの選択が変更されたときの処理です。
        /// </summary>
        /// <param name="sender">⇒   リストが渡されます。</param>
        /// <param name="e">使わない。</param>
        private void lstVwSetSummerTime_SelectedIndexChanged(
            object sender,
            EventArgs e
            ) 
        {
            //型チェック
            if (typeof(ListView) != sender.GetType())
                return;
            //選択されているものが1個ならば「編集」有効
            if (1 == ((ListView)sender).SelectedItems.Count)
            {
                // A sender that is not exactly ListView, even a derived type, returns early. Edit
                // needs exactly one selected row because it opens a single slot. Delete accepts
                // any number: three selected rows enable delete but not edit.
                btnEdit.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = false;
            }
            //選択されているものが1個以上ならば「削除」有効
            if (0 < ((ListView)sender).SelectedItems.Count)
            {
                btnDel.Enabled = true;
            }
            else
            {
                btnDel.Enabled = false;
            }
        }
        
#endregion

#region ボタン押下

        /// <summary>
        /// 「追加」ボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">使わない。</param>
        /// <param name="e">使わない。</param>
        private void btnAddSummerTime_Click(
            object sender,
            EventArgs e
            )
        {
            //インデックスの空きの最小値を参照
            int index = CommonControl.GetSmallestNum(41);
            //[サマータイム切り替え設定]の内容書き込み(「編集」と同じ)
            SumTimeForm sumTimeDlg = new SumTimeForm();
            // Add targets the index that CommonControl.GetSmallestNum returns for property 41. The
            // dialog is then prefilled with whatever start and end values PropRec already holds at
            // that index, the same way edit does.
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int minute = 0;

            //[サマータイム切り替え設定]の初期時刻設定
            sumTimeDlg.Index = index;

            //「開始日時」の設定値を取得
            GetInTime(index, ref year, ref month, ref day, ref hour, ref minute);
            sumTimeDlg.TimeInYear = year;
            sumTimeDlg.TimeInMonth = month;
            sumTimeDlg.TimeInDay = day;
            sumTimeDlg.TimeInHour = hour;
            sumTimeDlg.TimeInMin = minute;

            //「終了日時」の設定値を取得
            GetOutTime(index, ref year, ref month, ref day, ref hour, ref minute);
            sumTimeDlg.TimeOutYear = year;
            sumTimeDlg.TimeOutMonth = month;
            sumTimeDlg.TimeOutDay = day;
            sumTimeDlg.TimeOutHour = hour;
            sumTimeDlg.TimeOutMin = minute;

            //ダイアログ表示
            if (DialogResult.Cancel == sumTimeDlg.ShowDialog())
            {
                // Cancel only disposes the dialog. No slot value is written and the list is left
                // as it was.
                sumTimeDlg.Dispose();
            }
            else
            {

                //セットタイム設定値を保存
                SetInTime(index, sumTimeDlg.TimeInYear, sumTimeDlg.TimeInMonth, sumTimeDlg.TimeInDay, sumTimeDlg.TimeInHour, sumTimeDlg.TimeInMin);
                // SetInTime and SetOutTime each compare every field with the stored one and write
                // only the fields that differ. Accepting the dialog unchanged therefore leaves
                // IsChanged untouched.
                SetOutTime(index, sumTimeDlg.TimeOutYear, sumTimeDlg.TimeOutMonth, sumTimeDlg.TimeOutDay, sumTimeDlg.TimeOutHour, sumTimeDlg.TimeOutMin);

                sumTimeDlg.Dispose();
                // The list must be rebuilt before the highlight, because SetLineHighlight looks up
                // the row by its Tag among the newly created items.
                WriteSummerTimeList();
                SetLineHighlight(index);
            }
            
        }

        /// <summary>
        /// 「編集」ボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">使わない。</param>
        /// <param name="e">使わない。</param>
        private void btnEditSummerTime_Click(
            object sender,
            EventArgs e
            )
        {
            //選択中のテーブル番号を参照
            if (!(0 < lstVwSetSummerTime.SelectedItems.Count))
                return;

            ListViewItem item;
            // With several rows selected, edit acts on the first one. Its Tag is the zero-based
            // slot index that WriteSummerTimeList stored.
            item = lstVwSetSummerTime.SelectedItems[0];
            int index = (int)item.Tag;
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int minute = 0;
            SumTimeForm sumTimeDlg = new SumTimeForm();

            //[サマータイム切り替え設定]の初期時刻設定
            sumTimeDlg.Index = index;

            //「開始日時」の設定値を取得
            GetInTime(index, ref year, ref month, ref day, ref hour, ref minute);
            sumTimeDlg.TimeInYear = year;
            sumTimeDlg.TimeInMonth = month;
            sumTimeDlg.TimeInDay = day;
            sumTimeDlg.TimeInHour = hour;
            sumTimeDlg.TimeInMin = minute;

            //「終了日時」の設定値を取得
            GetOutTime(index, ref year, ref month, ref day, ref hour, ref minute);
            sumTimeDlg.TimeOutYear = year;
            sumTimeDlg.TimeOutMonth = month;
            sumTimeDlg.TimeOutDay = day;
            sumTimeDlg.TimeOutHour = hour;
            sumTimeDlg.TimeOutMin = minute;

            //ダイアログ表示
            if (DialogResult.Cancel == sumTimeDlg.ShowDialog())
            {
                // Cancel discards the dialog without writing, as in add.
                sumTimeDlg.Dispose();
            }
            else
            {

                //セットタイム設定値を保存
                SetInTime(index, sumTimeDlg.TimeInYear, sumTimeDlg.TimeInMonth, sumTimeDlg.TimeInDay, sumTimeDlg.TimeInHour, sumTimeDlg.TimeInMin);
                SetOutTime(index, sumTimeDlg.TimeOutYear, sumTimeDlg.TimeOutMonth, sumTimeDlg.TimeOutDay, sumTimeDlg.TimeOutHour, sumTimeDlg.TimeOutMin);

                sumTimeDlg.Dispose();
                WriteSummerTimeList();
                SetLineHighlight(index);
            }
        }

        /// <summary>
        /// サマータイムの削除ボタンが押されたときの処理です。
        /// </summary>
        /// <param name="sender">⇒　「削除」ボタンが渡されます。</param>
        /// <param name="e">使わない。</param>
        private void btnDel_Click(
            object sender, 
            EventArgs e
            )
        {
            //選択中のテーブル番号を参照
            if (!(0 < lstVwSetSummerTime.SelectedItems.Count))
                return;

            //削除確認メッセージボックスを表示
            if (DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this))
            {
                // Choosing No leaves the selection and all stored slots untouched.
                return;
            }

            ListViewItem item;

            // Each selected row's Tag names a slot to erase, walked from the last selected to the
            // first. The list is not rebuilt until after the loop, so SelectedItems stays the same
            // while it runs.
            int nSelectCount = lstVwSetSummerTime.SelectedItems.Count;
            for (int cnt = nSelectCount ;cnt > 0 ; cnt--)
            {
                item = lstVwSetSummerTime.SelectedItems[cnt - 1];
                int index = (int)item.Tag;
                // The slot's data is erased in PropRec itself. Unlike the scalar settings, this
                // does not wait for SaveProperties.
                MainApp.PropRec.Erase(41, index);
            }

            WriteSummerTimeList();

            // After the rebuild no row is selected, so both buttons are disabled to match.
            btnEdit.Enabled = false;
            btnDel.Enabled = false;
        }

#endregion

#region ページ保持

        /// <summary>
        /// このページのデータを保存します。
        /// </summary>
        /// <returns>
        /// true あるいは false
        /// </returns>
        public override bool SaveProperties()
        {
            // Works in two passes over properties 20, 22, 23, 24, 25 and 26. The first pass only
            // checks each value with CheckValue. The second writes the values that differ from the
            // record.
            int errCode;
            int data;

            data = comboDateFormat.GetInternalVal();
            errCode = MainApp.PropRec.CheckValue(20, data);
            if (0 != errCode)
            {
                // The first nonzero error code is reported against its control and returns false
                // before any SetValue, so a failed save writes none of the six values.
                CommonControl.Error(this, this.comboDateFormat, errCode);
                return false;
            }

            // If neither radio is checked, the 24h Tag is used. The same rule applies to summer
            // time below, where Auto is used unless Out is checked.
            if (this.radioTimeFormat12H.Checked)
            {
                data = (int)radioTimeFormat12H.Tag;
            }
            else
            {
                data = (int)radioTimeFormat24H.Tag;
            }
            errCode = MainApp.PropRec.CheckValue(22, data);
            if (0 != errCode)
            {
                // A time format error is reported against the 24h radio whichever radio is
                // checked.
                CommonControl.Error(this, this.radioTimeFormat24H, errCode);
                return false;
            }

            data = comboTimeZone.GetInternalVal();
            errCode = MainApp.PropRec.CheckValue(23, data);
            if (0 != errCode)
            {
                CommonControl.Error(this, this.comboTimeZone, errCode);
                return false;
            }

            data = comboAutoAdjustTime.GetInternalVal();
            errCode = MainApp.PropRec.CheckValue(24, data);
            if (0 != errCode)
            {
                CommonControl.Error(this, this.comboAutoAdjustTime, errCode);
                return false;
            }

            data = comboAdjustHour.GetInternalVal();
            errCode = MainApp.PropRec.CheckValue(25, data);
            if (0 != errCode)
            {
                CommonControl.Error(this, this.comboAdjustHour, errCode);
                return false;
            }

            if (this.radioSummerTimeOut.Checked)
            {
                data = (int)radioSummerTimeOut.Tag;
            }
            else
            {
                data = (int)radioSummerTimeAuto.Tag;
            }
            errCode = MainApp.PropRec.CheckValue(26, data);
            if (0 != errCode)
            {
                CommonControl.Error(this, this.radioSummerTimeOut, errCode);
                return false;
            }
            #region 値変更チェック

            //日付表示形式
            int defaultData;
            int recordData = 0;
            // Second pass. It is reached only when all six checks passed. Each value is compared
            // with the stored one, and only a difference is written and sets IsChanged, so an
            // untouched page leaves IsChanged as it was.
            defaultData = this.comboDateFormat.GetInternalVal();
            MainApp.PropRec.GetValue(20, ref recordData);
            if (defaultData != recordData)
            {
                MainApp.PropRec.SetValue(20, defaultData);
                MainApp.PropRec.IsChanged = true;
            }

            //時刻表示形式
            if (this.radioTimeFormat12H.Checked)
            {
                defaultData = (int)radioTimeFormat12H.Tag;
            }
            else
            {
                defaultData = (int)radioTimeFormat24H.Tag;
            }
            recordData = 0;
            // Property 22 still holds the stored value here, because radioTimeFormatCheckedChanged
            // restores it after rebuilding the hour combo.
            MainApp.PropRec.GetValue(22, ref recordData);
            if (defaultData != recordData)
            {
                MainApp.PropRec.SetValue(22, defaultData);
                MainApp.PropRec.IsChanged = true;
            }

            //タイムゾーン
            defaultData = this.comboTimeZone.GetInternalVal();
            recordData = 0;
            MainApp.PropRec.GetValue(23, ref recordData);
            if (defaultData != recordData)
            {
                MainApp.PropRec.SetValue(23, defaultData);
                MainApp.PropRec.IsChanged = true;
            }

            //自動時刻合わせ
            defaultData = this.comboAutoAdjustTime.GetInternalVal();
            recordData = 0;
            MainApp.PropRec.GetValue(24, ref recordData);
            if (defaultData != recordData)
            {
                MainApp.PropRec.SetValue(24, defaultData);
                MainApp.PropRec.IsChanged = true;
            }

            //動作時刻
            defaultData = this.comboAdjustHour.GetInternalVal();
            recordData = 0;
            MainApp.PropRec.GetValue(25, ref recordData);
            if (defaultData != recordData)
            {
                MainApp.PropRec.SetValue(25, defaultData);
                MainApp.PropRec.IsChanged = true;
            }

            //サマータイム
            if (this.radioSummerTimeOut.Checked)
            {
                // The Tags give 0 for Out and 1 for Auto, matching the values Load compared
                // against.
                defaultData = (int)radioSummerTimeOut.Tag;
            }
            else
            {
                defaultData = (int)radioSummerTimeAuto.Tag;
            }
            recordData = 0;
            MainApp.PropRec.GetValue(26, ref recordData);
            if (defaultData != recordData)
            {
                MainApp.PropRec.SetValue(26, defaultData);
                MainApp.PropRec.IsChanged = true;
            }
            #endregion

            // True means every value passed its check and any differing values are now in PropRec.
            return true;
        }
#endregion
#region 表示周り
        /// <summary>
        /// サマータイムリストに表示します。
        /// </summary>
        protected void WriteSummerTimeList()
        {

            // The list is rebuilt from scratch each time, so rows always mirror the slots
            // currently stored in PropRec.
            lstVwSetSummerTime.Items.Clear();
            ListViewItem lvi = null;

            for (int i = 0; i < m_cntSummerTime; i++)
            {
                bool isEmpty = true;
                // Empty slots get no row, so row positions and slot indexes can differ. With slots
                // 0 and 2 filled there are two rows, tagged 0 and 2 and numbered "1" and "3".
                MainApp.PropRec.IsEmpty(41, i, ref isEmpty);
                if (isEmpty)
                    continue;

                int year = 0, month = 0, day = 0;
                int hour = 0, minute = 0;

                // The visible number is the slot index plus one, and the Tag keeps the zero-based
                // index that edit, delete and SetLineHighlight use.
                lvi = new ListViewItem(String.Format("{0}", i + 1));
                lvi.Tag = i;
                lstVwSetSummerTime.Items.Add(lvi);
                // サマータイムリスト 開始日時
                GetInTime(i, ref year, ref month, ref day, ref hour, ref minute);
                // Builds year/month/day hour:minute. Month, day, hour and minute are padded to two
                // digits, so month 3 and minute 5 appear as "03" and "05"; the year is not padded.
                string timeStr = year.ToString() + "/";  //年
                timeStr += month.ToString("00") + "/";   //月
                timeStr += day.ToString("00") + " ";     //日
                timeStr += hour.ToString("00") + ":";   //時
                timeStr += minute.ToString("00");        //分
                lvi.SubItems.Add(timeStr);
                // サマータイムリスト 終了日時
                GetOutTime(i, ref year, ref month, ref day, ref hour, ref minute);
                timeStr = year.ToString() + "/";  //年
                timeStr += month.ToString("00") + "/";   //月
                timeStr += day.ToString("00") + " ";     //日
                timeStr += hour.ToString("00") + ":";   //時
                timeStr += minute.ToString("00");        //分
                lvi.SubItems.Add(timeStr);

            }
 
            // Shows the shown rows against the slot count; five filled slots out of eight read "5
            // / 8".
            labelListNum.Text = String.Format("{0:d} / {1:d}", lstVwSetSummerTime.Items.Count, m_cntSummerTime);

            //追加ボタンの制御
            if (m_cntSummerTime == lstVwSetSummerTime.Items.Count) 
            {
                // Add is disabled when every slot has a row, for example when the rows equal
                // m_cntSummerTime. A slot count of zero also disables it.
                btnAdd.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
            }

        }
#endregion
#region データ取得・書き込み
        /// <summary>
        /// サマータイム開始時間を取得します。
        /// </summary>
        /// <param name="index">テーブル番号</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="hour">時</param>
        /// <param name="minute">分</param>
        protected void GetInTime(int index, ref int year, ref int month, ref int day, ref int hour, ref int minute)
        {
            // Start date and time are read from properties 27 to 31 at the given slot index, one
            // property per field. Each ref argument is overwritten by GetValue.
            MainApp.PropRec.GetValue(27, index, ref year);
            MainApp.PropRec.GetValue(28, index, ref month);
            MainApp.PropRec.GetValue(29, index, ref day);
            MainApp.PropRec.GetValue(30, index, ref hour);
            MainApp.PropRec.GetValue(31, index, ref minute);
        }

        /// <summary>
        /// サマータイム終了時間を取得します。
        /// </summary>
        /// <param name="index">テーブル番号</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="hour">時</param>
        /// <param name="minute">分</param>
        protected void GetOutTime(int index, ref int year, ref int month, ref int day, ref int hour, ref int minute)
        {
            // End date and time use properties 32 to 36, in the same field order as the start
            // time.
            MainApp.PropRec.GetValue(32, index, ref year);
            MainApp.PropRec.GetValue(33, index, ref month);
            MainApp.PropRec.GetValue(34, index, ref day);
            MainApp.PropRec.GetValue(35, index, ref hour);
            MainApp.PropRec.GetValue(36, index, ref minute);
        }

        /// <summary>
        /// サマータイム開始時間を設定します。
        /// </summary>
        /// <param name="index">テーブル番号</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="hour">時</param>
        /// <param name="minute">分</param>
        protected void SetInTime(int index, int year, int month, int day, int hour, int minute)
        {
            int dataYear = 0;
            int dataMonth = 0;
            int dataDay = 0;
            int dataHour = 0;
            int dataMinute = 0;
            // Reads the stored start values first, so that only fields that actually differ are
            // written and mark PropRec as changed.
            GetInTime(index, ref dataYear, ref dataMonth, ref dataDay, ref dataHour, ref dataMinute);

            if (year != dataYear)
            {
                MainApp.PropRec.SetValue(27, index, year);
                MainApp.PropRec.IsChanged = true;
            }
            if (month != dataMonth)
            {
                MainApp.PropRec.SetValue(28, index, month);
                MainApp.PropRec.IsChanged = true;
            }
            if (day != dataDay)
            {
                MainApp.PropRec.SetValue(29, index, day);
                MainApp.PropRec.IsChanged = true;
            }
            if (hour != dataHour)
            {
                MainApp.PropRec.SetValue(30, index, hour);
                MainApp.PropRec.IsChanged = true;
            }
            if (minute != dataMinute)
            {
                MainApp.PropRec.SetValue(31, index, minute);
                MainApp.PropRec.IsChanged = true;
            }
        }

        /// <summary>
        /// サマータイム終了時間を設定します。
        /// </summary>
        /// <param name="index">テーブル番号</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="hour">時</param>
        /// <param name="minute">分</param>
        protected void SetOutTime(int index, int year, int month, int day, int hour, int minute)
        {
            int dataYear = 0;
            int dataMonth = 0;
            int dataDay = 0;
            int dataHour = 0;
            int dataMinute = 0;
            // Same comparison as SetInTime, applied to the end time properties 32 to 36.
            GetOutTime(index, ref dataYear, ref dataMonth, ref dataDay, ref dataHour, ref dataMinute);

            if (year != dataYear)
            {
                MainApp.PropRec.SetValue(32, index, year);
                MainApp.PropRec.IsChanged = true;
            }
            if (month != dataMonth)
            {
                MainApp.PropRec.SetValue(33, index, month);
                MainApp.PropRec.IsChanged = true;
            }
            if (day != dataDay)
            {
                MainApp.PropRec.SetValue(34, index, day);
                MainApp.PropRec.IsChanged = true;
            }
            if (hour != dataHour)
            {
                MainApp.PropRec.SetValue(35, index, hour);
                MainApp.PropRec.IsChanged = true;
            }
            if (minute != dataMinute)
            {
                MainApp.PropRec.SetValue(36, index, minute);
                MainApp.PropRec.IsChanged = true;
            }
        }

        /// <summary>
        /// 該当行のハイライト
        /// </summary>
        /// <param name="tblNum">テーブル番号</param>
        protected void SetLineHighlight(int tblNum)
        {
            //ハイライト対象を取得
            int newHighlight = -1;
            // Searches rows by Tag, because row position and slot index can differ. If the slot
            // has no row, newHighlight stays -1 and nothing is selected.
            for (int i = 0; i < lstVwSetSummerTime.Items.Count; i++)
            {
                if (tblNum == (int)lstVwSetSummerTime.Items[i].Tag)
                {
                    newHighlight = i;
                }
            }
            //ハイライト
            if (-1 != newHighlight)
            {
                // Selecting the row raises SelectedIndexChanged, which enables edit and delete for
                // it. HideSelection is off, so the highlight stays visible even without focus.
                lstVwSetSummerTime.Items[newHighlight].Selected = true;
                lstVwSetSummerTime.Items[newHighlight].Focused = true;
            }
        }

#endregion

/// <summary>
/// Rebuilds the hour combo so its items match the chosen 12h or 24h format, without leaving the new
/// format written to PropRec.
/// </summary>
private void radioTimeFormatCheckedChanged(object sender, EventArgs e)
{
    int data;

    if (this.radioTimeFormat12H.Checked)
    {
        data = (int)radioTimeFormat12H.Tag;
    }
    else
    {
        data = (int)radioTimeFormat24H.Tag;
    }
    // Writes property 22 for the hour combo rebuild below, which runs after this write. The stored
    // value is put back afterwards, so SaveProperties decides whether it changed.
    int storedData = 0;
    MainApp.PropRec.GetValue(22, ref storedData);
    MainApp.PropRec.SetValue(22, data);

    // 動作時刻を更新する
    if (0 < this.comboAdjustHour.Items.Count)
    {
        // The item count guard skips the rebuild until Load has filled the combo. When the rebuild
        // runs, the selected value is remembered, AddComboBoxItems refills the combo from property
        // 25, and the same value is re-selected.
        int defaultData = this.comboAdjustHour.GetInternalVal();

        CommonForm.AddComboBoxItems(25, this.comboAdjustHour);

        this.comboAdjustHour.SetInternalVal(defaultData);
    }
    // The stored value goes back even when the rebuild was skipped.
    MainApp.PropRec.SetValue(22, storedData);
}

    }
}
