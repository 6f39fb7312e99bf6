/*
 * Edits the clock settings: date format, 12h/24h time format, time zone, automatic time
 * adjustment, the hour it runs, the summer-time mode, and a table of summer-time In/Out switch
 * times. Load fills the combos from the option lists of MainApp.PropRec and shows the stored
 * values. SaveProperties checks every scalar value first and then writes only the ones that
 * differ. The Add, Edit and Delete buttons write table slots of property 41 straight away through
 * SetInTime/SetOutTime or Erase, then rebuild the list with WriteSummerTimeList. The bulk row
 * keeps two BulkSetting objects in step with ten combos; once all ten are chosen, the update
 * button regenerates one slot per year from the current year.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.PropEditorNV;
using System;
using System.Windows.Forms;



namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public partial class PageRecBasTime : CommonPageSetup
    {
        /// <summary>
        /// Word IDs passed to MainApp.WordCtrl.GetWord to replace the designer's label and button
        /// texts. SumTimeInTitle and SumTimeOutTitle reuse the same IDs as ListIn and ListOut, so
        /// the bulk row titles match the list headers.
        /// </summary>
        protected enum WordIds
        {
            Dummy					= 0,
            DateFormat				= 2212001,      // 日付表示形式
            TimeFormat				= 2212002,      // 時刻表示形式
            TimeZone				= 2212003,      // タイムゾーン
            AutoAdjustTime			= 2212004,      // 自動時刻合わせ
            AdjustHour				= 2212005,      // 動作時刻
            SummerTime				= 2212006,      // サマータイム
            SummerTimeList			= 2212007,      // サマータイム切り替え設定
            ListNo					= 2212010,      // No
            ListIn					= 2212008,      // In
            ListOut					= 2212009,      // Out
            Add						= 3000004,      // 追加
            Edit					= 3000005,      // 編集
            Del						= 3000006,      // 削除
            SumTimeMonth		    = 4000033,      // V31月
            SumTimeHour			    = 4000035,      // V31時
            SumTimeMinute		    = 4000036,      // V31分
            SumTimeDayOfWeek	    = 4110009,      // 曜日
            SumTimeInTitle		    = 2212008,      // In
            SumTimeOutTitle		    = 2212009,      // Out
            SumTimeBulkDescription  = 4110008,      // V31※以下でIn/Outを設定し、[更新]ボタンをクリックすると、上記の表を一括更新できます。
            SumTimeBulkUpdate	    = 4000797,      // V31更新
        };

        /// <summary>
        /// 項目一括変更用の設定値クラス
        /// </summary>
        private class BulkSetting
        {
            /// <summary>
            /// Each field holds the internal value of its bulk combo. The value 99 means nothing
            /// has been chosen yet.
            /// </summary>
            public int Month { get; set; }
            public int Week { get; set; }
            public int DayOfWeek { get; set; }
            public int Hour { get; set; }
            public int Minute { get; set; }

            /// <summary>
            /// Every field starts at the 99 sentinel, so a new instance fails Validate until every
            /// field has been assigned a real value.
            /// </summary>
            public BulkSetting()
            {
                this.Month = 99;
                this.Week = 99;
                this.DayOfWeek = 99;
                this.Hour = 99;
                this.Minute = 99;
            }

            /// <summary>
            /// 値の妥当性チェック。
            /// </summary>
            /// <returns></returns>
            public bool Validate()
            {
                // The checks run field by field and return false at the first 99. True therefore
                // means all five fields hold a chosen value.
                if (this.Month == 99)
                {
                    return false;
                }

                if (this.Week == 99)
                {
                    return false;
                }

                if (this.DayOfWeek == 99)
                {
                    return false;
                }

                if (this.Hour == 99)
                {
                    return false;
                }

                if (this.Minute == 99)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The In and Out settings are created once in the constructor and refilled on every bulk
        /// combo change by GetBulkSetting. btn_Update_Click reads them later, so they must be
        /// current before the button is enabled.
        /// </summary>
        private BulkSetting _inBulkSetting;
        private BulkSetting _outBulkSetting;

        /// <summary>
        /// The column order of lstVwSetSummerTime, matching the order in which the constructor adds
        /// the No, In and Out headers.
        /// </summary>
        protected enum ColNo
        {
            SeqNo			= 0,
            SummerTimeIn	= 1,
            SummerTimeOut	= 2,
        };
		/// <summary>
		/// Capacity of the summer-time table: the array length of property 41, read in Load.
		/// WriteSummerTimeList scans this many slots, the counter label shows it as the
		/// denominator, and the bulk update writes at most this many slots.
		/// </summary>
		private int m_cntSummerTime	= 0;

        public PageRecBasTime()
        {
            // Must run first, because every line below replaces text or sets properties on
            // controls that InitializeComponent creates.
            InitializeComponent();

			// 日本語表記修正
            labelDateFormat.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.DateFormat);
			labelTimeFormat.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.TimeFormat);
			labelTimeZone.Text						= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.TimeZone);
			labelAutoAdjustTime.Text				= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.AutoAdjustTime);
			labelAdjustHour.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.AdjustHour);
			labelSummerTime.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SummerTime);
			labelSummerTimeList.Text				= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SummerTimeList);
			btnAdd.Text								= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.Add);
			btnEdit.Text							= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.Edit);
			btnDel.Text								= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.Del);
			labelBulkSetInfo.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeBulkDescription);
			lbl_Bulk_Month.Text						= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeMonth);
			lbl_Bulk_DayOfWeek.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeDayOfWeek);
			lbl_Bulk_Hour.Text						= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeHour);
			lbl_Bulk_Minute.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeMinute);
            lbl_Bulk_In.Text						= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeInTitle);
            lbl_Bulk_Out.Text						= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeOutTitle);
			this.btn_Update.Text					= MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.SumTimeBulkUpdate);

            // The radio texts come from the option strings of properties 22 and 26.
            radioTimeFormat12H.Text					= MainApp.PropRec.GetString(22, 12);
            radioTimeFormat24H.Text					= MainApp.PropRec.GetString(22, 24);
            radioSummerTimeOut.Text					= MainApp.PropRec.GetString(26, 0);
            radioSummerTimeAuto.Text				= MainApp.PropRec.GetString(26, 2);
            // Each Tag holds the stored value the radio stands for. SaveProperties and
            // radioTimeFormatCheckedChanged cast these Tags to int, so they must stay boxed ints.
            radioTimeFormat12H.Tag					= 12;
            radioTimeFormat24H.Tag					= 24;
            radioSummerTimeOut.Tag					= 0;
            radioSummerTimeAuto.Tag					= 2;
            lstVwSetSummerTime.Columns.Add(MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.ListNo));
			lstVwSetSummerTime.Columns.Add(MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.ListIn));
			lstVwSetSummerTime.Columns.Add(MainApp.WordCtrl.GetWord((int)PageRecBasTime.WordIds.ListOut));
            // The widths 35 + 116 + 116 = 267 fit inside the 271-pixel list view from the
            // designer, so no horizontal scroll bar is needed.
            lstVwSetSummerTime.Columns[0].Width		= 35;
            lstVwSetSummerTime.Columns[1].Width		= 116;
            lstVwSetSummerTime.Columns[2].Width		= 116;

			// 時刻表示形式変更で、動作時刻の選択肢も切り替えるため
			radioTimeFormat12H.CheckedChanged		+= new System.EventHandler(radioTimeFormatCheckedChanged);
            // Both radios are wired to the same handler, so one toggle raises it twice, once for
            // each radio that changes state.
            radioTimeFormat24H.CheckedChanged		+= new System.EventHandler(radioTimeFormatCheckedChanged);

            // Both settings start at all-99, which keeps the update button disabled until every
            // bulk combo has a value.
            _inBulkSetting = new BulkSetting();
            _outBulkSetting = new BulkSetting();

            // Stays disabled until BulkSet_SelectedIndexChanged finds both rows complete.
            this.btn_Update.Enabled = false;
            this.btn_Update.Click += new EventHandler(this.btn_Update_Click);
        }

        /// <summary>
        /// For the BRP and CHC language types every control gets the standard font one point
        /// smaller. All other languages get the standard size. Both branches set the combo boxes
        /// with the same value of 500.
        /// </summary>
        protected override void ApplyStandardFormProperty()
        {
            if (AcCommon.SharedInstance.Language == WordingCtrl.LanguageType.BRP || AcCommon.SharedInstance.Language == WordingCtrl.LanguageType.CHC)
            {
                UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize - 1.0f);
                SetComboboxProperties(this, 500);
            }
            else
            {
                UpdateFontAll(this, AcCommon.SharedInstance.StdFontFaceName, AcCommon.SharedInstance.StdFontSize);
                SetComboboxProperties(this, 500);
            }
        }

		// 画面初期化
		private void PageRecBasTime_Load(object sender, System.EventArgs e)
		{
			// One values array and one param are reused by every GetOption call below. Each loop
			// adds an item whose internal value is the option and whose text is GetString for that
			// option.
			int[]	values	= null;
			int		param	= 0;

			// 日付表示形式
			param	= 20;
			// Property 20 supplies the date formats. Later in this method its stored value also
			// decides which month list the bulk combos use.
			MainApp.PropRec.GetOption(param, ref values);
			for (int i = 0; i < values.Length; i++)
			{
				comboDateFormat.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
			}
			// タイムゾーン
			param	= 23;
			MainApp.PropRec.GetOption(param, ref values);
			for (int i = 0; i < values.Length; i++)
			{
				comboTimeZone.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
			}
			// 時刻合わせ
			param	= 24;
			MainApp.PropRec.GetOption(param, ref values);
			for (int i = 0; i < values.Length; i++)
			{
				comboAutoAdjustTime.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
			}
			// 動作時刻
			param	= 25;
			MainApp.PropRec.GetOption(param, ref values);
			for (int i = 0; i < values.Length; i++)
			{
				comboAdjustHour.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
			}

			// 24/12時間背景表示
			int		timeFormat		= 0;
			// Only 12 and 24 change the radios. Any other stored value leaves the designer
			// default, 12h checked. Setting Checked here can raise radioTimeFormatCheckedChanged.
			// comboAdjustHour is already filled at this point, so the handler rebuilds it for the
			// stored format.
			MainApp.PropRec.GetValue(22, ref timeFormat);
			if ( 12 == timeFormat )
			{
				radioTimeFormat12H.Checked		= true;
				radioTimeFormat24H.Checked		= false;
			 }
			 else if ( 24 == timeFormat )
			{
				radioTimeFormat12H.Checked		= false;
				radioTimeFormat24H.Checked		= true;
			 }
			 // サマータイム有効
			 int		summerTimeEnable	= 0;
			 // Only 0 (Out) and 2 (Auto) are mapped. Any other value keeps the designer default,
			 // Out.
			 MainApp.PropRec.GetValue(26, ref summerTimeEnable);
			 if ( 0 == summerTimeEnable )
			{
				radioSummerTimeOut.Checked		= true;
				radioSummerTimeAuto.Checked		= false;
			 }
			 else if ( 2 == summerTimeEnable )
			{
				radioSummerTimeOut.Checked		= false;
				radioSummerTimeAuto.Checked		= true;
			 }

			int		propVal	= 0;
			// 日付表示形式
			int		dateFormat	= 0;
			MainApp.PropRec.GetValue(20, ref dateFormat);
			// dateFormat is kept in its own variable because it is needed again below to pick the
			// month list.
			comboDateFormat.SetInternalVal(dateFormat);
			// タイムゾーン
			MainApp.PropRec.GetValue(23, ref propVal);
			comboTimeZone.SetInternalVal(propVal);
			// 時刻合わせ
			propVal	= 0;
			MainApp.PropRec.GetValue(24, ref propVal);
			comboAutoAdjustTime.SetInternalVal(propVal);
			// 動作時刻
			propVal	= 0;
			MainApp.PropRec.GetValue(25, ref propVal);
			// The stored hour is applied after the radios are set. Any list rebuild caused by the
			// time-format radio has therefore already happened.
			comboAdjustHour.SetInternalVal(propVal);

			// サマータイム切り替え設定
            MainApp.PropRec.GetArrayLength(41, ref m_cntSummerTime);
			// The list must be built after m_cntSummerTime is read, since WriteSummerTimeList
			// scans exactly that many slots.
			WriteSummerTimeList();

            // Nothing is selected after the rebuild, so Edit and Delete start disabled until
            // lstVwSetSummerTime_SelectedIndexChanged enables them.
            this.btnEdit.Enabled		= false;
            this.btnDel.Enabled			= false;

            bool    fSubMonth = false;
            // Date formats 1 and 2 take the month labels from property 42. Every other format uses
            // the option list of property 28, the In-month field of the table.
            if (1 == dateFormat || 2 == dateFormat)
            {
                fSubMonth = true;
            }

            if (fSubMonth)
            {
                param = 42;
            }
            else
            {
                param = 28;
            }

            MainApp.PropRec.GetOption(param, ref values);
            for (int i = 0; i < values.Length; i++)
            {
                // The In and Out combos of each bulk column share one option list, so both rows
                // offer the same choices.
                this.cmb_Bulk_In_Month.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
                this.cmb_Bulk_Out_Month.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
            }
            // Both month combos are set to the 99 sentinel so that no month counts as chosen.
            this.cmb_Bulk_In_Month.SetInternalVal(99);
            this.cmb_Bulk_Out_Month.SetInternalVal(99);

            // Property 43 supplies the week ordinals. GetTargetDateTime treats 1 to 4 as the first
            // to fourth occurrence and 5 as the last one.
            param = 43;
            MainApp.PropRec.GetOption(param, ref values);
            for (int i = 0; i < values.Length; i++)
            {
                this.cmb_Bulk_In_Week.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
                this.cmb_Bulk_Out_Week.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
            }
            this.cmb_Bulk_In_Week.SetInternalVal(99);
            this.cmb_Bulk_Out_Week.SetInternalVal(99);

            // Property 44 supplies the day-of-week values. ConvertDayOfWeek_SystemToRecProp later
            // maps them to System.DayOfWeek.
            param = 44;
            MainApp.PropRec.GetOption(param, ref values);
            for (int i = 0; i < values.Length; i++)
            {
                this.cmb_Bulk_In_DayOfWeek.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
                this.cmb_Bulk_Out_DayOfWeek.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
            }
            this.cmb_Bulk_In_DayOfWeek.SetInternalVal(99);
            this.cmb_Bulk_Out_DayOfWeek.SetInternalVal(99);

            // The hour and minute choices reuse the option lists of properties 35 and 31, the
            // Out-hour and In-minute fields of the table.
            param = 35;
            MainApp.PropRec.GetOption(param, ref values);
            for (int i = 0; i < values.Length; i++)
            {
                this.cmb_Bulk_In_Hour.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
                this.cmb_Bulk_Out_Hour.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
            }
            this.cmb_Bulk_In_Hour.SetInternalVal(99);
            this.cmb_Bulk_Out_Hour.SetInternalVal(99);

            param = 31;
            MainApp.PropRec.GetOption(param, ref values);
            for (int i = 0; i < values.Length; i++)
            {
                this.cmb_Bulk_In_Minute.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
                this.cmb_Bulk_Out_Minute.Add(values[i], MainApp.PropRec.GetString(param, values[i]));
            }
            this.cmb_Bulk_In_Minute.SetInternalVal(99);
            this.cmb_Bulk_Out_Minute.SetInternalVal(99);

            // The handlers are attached only after every bulk combo has been filled and set to 99.
            // The setup above therefore cannot raise BulkSet_SelectedIndexChanged.
            this.cmb_Bulk_In_Month.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_In_Week.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_In_DayOfWeek.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_In_Hour.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_In_Minute.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_Out_Month.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_Out_Week.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_Out_DayOfWeek.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_Out_Hour.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
            this.cmb_Bulk_Out_Minute.SelectedIndexChanged += new EventHandler(this.BulkSet_SelectedIndexChanged);
        }

        /// <summary>
        ///	リストビュー切り替え時の選択項目チェック
        /// </summary>
		private void lstVwSetSummerTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The exact type is compared, so a sender of a ListView subclass would be ignored.
			if ( typeof(System.Windows.Forms.ListView) != sender.GetType() ) return;

			// Edit opens one entry, so it needs exactly one selected row. Delete works on any
			// number of selected rows.
			if ( 1 == (sender as System.Windows.Forms.ListView).SelectedItems.Count )
			{
				this.btnEdit.Enabled		= true;
			}
			else
			{
				this.btnEdit.Enabled		= false;
			}
			if ( 0 < (sender as System.Windows.Forms.ListView).SelectedItems.Count )
			{
				this.btnDel.Enabled			= true;
			}
			else
			{
				this.btnDel.Enabled			= false;
			}
		}

		/// <summary>
		///	サマータイムの追加ボタンクリック
		/// </summary>
        private void btnAddSummerTime_Click(object sender, EventArgs e)
        {
			// The slot index comes from CommonControl.GetSmallestNum for property 41. The same
			// index becomes the row's Tag once the list is rebuilt.
			int		newTblNum		= CommonControl.GetSmallestNum(41);	// 設定値の空きテーブルを取得
			SumTimeForm		frm		= new SumTimeForm();
			frm.Index				= newTblNum;		// 番号
			int		timeInYear		= 0;
			int		timeInMonth		= 0;
			int		timeInDay		= 0;
			int		timeInHour		= 0;
			int		timeInMin		= 0;
			// The dialog is seeded with whatever the target slot currently stores.
			GetInTime(newTblNum, ref timeInYear, ref timeInMonth, ref timeInDay, ref timeInHour, ref timeInMin);
            frm.TimeInYear			= timeInYear;		// In 年
			frm.TimeInMonth			= timeInMonth;		// In 月
			frm.TimeInDay			= timeInDay;		// In 日
			frm.TimeInHour			= timeInHour;		// In 時
			frm.TimeInMin			= timeInMin;		// In 分
			// The Out locals start as copies of the In values. Any Out field that GetOutTime
			// leaves unassigned therefore shows the In value in the dialog.
			int		timeOutYear		= timeInYear;
			int		timeOutMonth	= timeInMonth;
			int		timeOutDay		= timeInDay;
			int		timeOutHour		= timeInHour;
			int		timeOutMin		= timeInMin;
			GetOutTime(newTblNum, ref timeOutYear, ref timeOutMonth, ref timeOutDay, ref timeOutHour, ref timeOutMin);
			frm.TimeOutYear			= timeOutYear;		// Out 年
			frm.TimeOutMonth		= timeOutMonth;		// Out 月
			frm.TimeOutDay			= timeOutDay;		// Out 日
			frm.TimeOutHour			= timeOutHour;		// Out 時
			frm.TimeOutMin			= timeOutMin;		// Out 分
            // Only Cancel discards the dialog. Any other result is treated as accept.
            if (System.Windows.Forms.DialogResult.Cancel == frm.ShowDialog())
            {
                frm.Dispose();
                return;
            }

            // 値を設定
			SetInTime(newTblNum,  frm.TimeInYear,  frm.TimeInMonth,  frm.TimeInDay,  frm.TimeInHour,  frm.TimeInMin);
			// SetInTime and SetOutTime write only the fields that differ from the stored slot, and
			// set IsChanged only when something was written.
			SetOutTime(newTblNum, frm.TimeOutYear, frm.TimeOutMonth, frm.TimeOutDay, frm.TimeOutHour, frm.TimeOutMin);

			frm.Dispose();

			// 一覧
			WriteSummerTimeList();
            // 追加した行をハイライトする
            SetLineHighlight(newTblNum);
        }

		/// <summary>
		///	サマータイムの編集ボタンクリック
		/// </summary>
        private void btnEditSummerTime_Click(object sender, EventArgs e)
        {
            // This guard keeps SelectedItems[0] below from being read on an empty selection.
            if (0 >= lstVwSetSummerTime.SelectedItems.Count)
            {
                return;
            }

			ListViewItem	item			= lstVwSetSummerTime.SelectedItems[0];
			// The Tag is the slot index in property 41 set by WriteSummerTimeList, not the row
			// position. Rows for empty slots are skipped, so the two can differ.
			int				tblNum			= (int)item.Tag;									// 設定値テーブル番号

			int				timeInYear		= 0;
			int				timeInMonth		= 0;
			int				timeInDay		= 0;
			int				timeInHour		= 0;
			int				timeInMin		= 0;
			SumTimeForm		frm				= new SumTimeForm();
			frm.Index						= tblNum;		// 番号
			GetInTime(tblNum, ref timeInYear, ref timeInMonth, ref timeInDay, ref timeInHour, ref timeInMin);
            frm.TimeInYear					= timeInYear;		// In 年
			frm.TimeInMonth					= timeInMonth;		// In 月
			frm.TimeInDay					= timeInDay;		// In 日
			frm.TimeInHour					= timeInHour;		// In 時
			frm.TimeInMin					= timeInMin;		// In 分
			int				timeOutYear		= timeInYear;
			int				timeOutMonth	= timeInMonth;
			int				timeOutDay		= timeInDay;
			int				timeOutHour		= timeInHour;
			int				timeOutMin		= timeInMin;
			GetOutTime(tblNum, ref timeOutYear, ref timeOutMonth, ref timeOutDay, ref timeOutHour, ref timeOutMin);
			frm.TimeOutYear					= timeOutYear;		// Out 年
			frm.TimeOutMonth				= timeOutMonth;		// Out 月
			frm.TimeOutDay					= timeOutDay;		// Out 日
			frm.TimeOutHour					= timeOutHour;		// Out 時
			frm.TimeOutMin					= timeOutMin;		// Out 分

            if (System.Windows.Forms.DialogResult.Cancel == frm.ShowDialog())
            {
                frm.Dispose();
                return;
            }
            // 値を設定
			SetInTime(tblNum,  frm.TimeInYear,  frm.TimeInMonth,  frm.TimeInDay,  frm.TimeInHour,  frm.TimeInMin);
			SetOutTime(tblNum, frm.TimeOutYear, frm.TimeOutMonth, frm.TimeOutDay, frm.TimeOutHour, frm.TimeOutMin);

			frm.Dispose();

			// 一覧
			WriteSummerTimeList();
            // 変更した行をハイライトする
            SetLineHighlight(tblNum);
        }

		/// <summary>
		///	サマータイムの削除ボタンクリック
		/// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // The method returns before asking for confirmation when nothing is selected.
            if (0 >= lstVwSetSummerTime.SelectedItems.Count)
			{
				return;
			}

			// 確認を出す
			if (DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this))
			{
				return;
			}

			ListViewItem	item			= null;
			int				tblNum			= 0;					// 設定値テーブル番号

			// Each selected row's Tag names the slot to erase. The list view is not changed inside
			// the loop, so SelectedItems stays valid until WriteSummerTimeList rebuilds it
			// afterwards.
			int				selCount		= lstVwSetSummerTime.SelectedItems.Count;
			for (int index = selCount; index > 0; index--)
			{
				item			= lstVwSetSummerTime.SelectedItems[index - 1];
				tblNum			= (int)item.Tag;

				MainApp.PropRec.Erase(41, tblNum );
				MainApp.PropRec.IsChanged = true;
			}

			// 一覧
			WriteSummerTimeList();
			// The rebuild leaves no selection, so both selection-dependent buttons are turned off.
			this.btnEdit.Enabled		= false;
			this.btnDel.Enabled			= false;
        }

		/// <summary>
        /// 時計
		///	[保存]ボタンクリック
		/// </summary>
		public override bool SaveProperties()
		{
			// All six values are checked before any of them is written. The first nonzero
			// CheckValue result reports an error on its control and returns false, leaving the
			// stored values untouched. Summer-time table entries are not handled here, because the
			// list buttons write them immediately.
			int		res;

			// 日付表示形式
			int		fmtDate			= comboDateFormat.GetInternalVal();
			res  = MainApp.PropRec.CheckValue(20, fmtDate);
			if ( 0 != res )
			{
				CommonControl.Error(this, this.comboDateFormat, res);
				return	false;
			}

			int		fmtTime;
			if (this.radioTimeFormat12H.Checked)
			{
				// The radio Tag supplies the stored value: 12 or 24 here, and 0 or 2 for summer
				// time below.
				fmtTime		= (int)radioTimeFormat12H.Tag;
			}
			else
			{
				fmtTime		= (int)radioTimeFormat24H.Tag;
			}
			res = MainApp.PropRec.CheckValue(22, fmtTime);
			if (0 != res)
			{
				CommonControl.Error(this, this.radioTimeFormat24H, res);
				return false;
			}

			int		timeZone			= comboTimeZone.GetInternalVal();
			res  = MainApp.PropRec.CheckValue(23, timeZone);
			if ( 0 != res )
			{
				CommonControl.Error(this, this.comboTimeZone, res);
				return	false;
			}

			int		autoAdjustTime		= comboAutoAdjustTime.GetInternalVal();
			res  = MainApp.PropRec.CheckValue(24, autoAdjustTime);
			if ( 0 != res )
			{
				CommonControl.Error(this, this.comboAutoAdjustTime, res);
				return	false;
			}

            int adjustHour = comboAdjustHour.GetInternalVal();
			res  = MainApp.PropRec.CheckValue(25, adjustHour);
			if ( 0 != res )
			{
				CommonControl.Error(this, this.comboAdjustHour, res);
				return	false;
			}

			int		summerTimeEnable;
			if (this.radioSummerTimeOut.Checked)
			{
				summerTimeEnable		= (int)radioSummerTimeOut.Tag;
			}
			else
			{
				summerTimeEnable		= (int)radioSummerTimeAuto.Tag;
			}
			res = MainApp.PropRec.CheckValue(26, summerTimeEnable);
			if (0 != res)
			{
				CommonControl.Error(this, this.radioSummerTimeOut, res);
				return false;
			}

			// Each value is compared with the stored one, and SetValue and IsChanged run only on a
			// real difference. Saving an unchanged page therefore does not mark the record as
			// changed.
			int		propVal = 0;
			// 日付表示形式
			MainApp.PropRec.GetValue(20, ref propVal);
			if ( fmtDate != propVal )
			{
				MainApp.PropRec.SetValue(20, fmtDate);
				MainApp.PropRec.IsChanged = true;
			}
			// 時刻表示形式
			propVal = 0;
			MainApp.PropRec.GetValue(22, ref propVal);
			if (fmtTime != propVal)
			{
				MainApp.PropRec.SetValue(22, fmtTime);
				MainApp.PropRec.IsChanged = true;
			}
			// タイムゾーン
			propVal = 0;
			MainApp.PropRec.GetValue(23, ref propVal);
			if ( timeZone != propVal )
			{
				MainApp.PropRec.SetValue(23, timeZone);
				MainApp.PropRec.IsChanged = true;
			}
			// 時刻合わせ
			propVal = 0;
			MainApp.PropRec.GetValue(24, ref propVal);
			if ( autoAdjustTime != propVal )
			{
				MainApp.PropRec.SetValue(24, autoAdjustTime);
				MainApp.PropRec.IsChanged = true;
			}
			// 動作時刻
			propVal = 0;
			MainApp.PropRec.GetValue(25, ref propVal);
			if ( adjustHour != propVal )
			{
				MainApp.PropRec.SetValue(25, adjustHour);
				MainApp.PropRec.IsChanged = true;
			}

			// サマータイム
			propVal = 0;
			MainApp.PropRec.GetValue(26, ref propVal);
			if (summerTimeEnable != propVal)
			{
				MainApp.PropRec.SetValue(26, summerTimeEnable);
				MainApp.PropRec.IsChanged = true;
			}

			return true;
		}

        /// <summary>
        /// ListViewにサマータイムの設定一覧を表示する
        /// </summary>
		protected	void	WriteSummerTimeList()
		{
			// The list is rebuilt from scratch, so any selection is lost and callers re-enable or
			// highlight afterwards.
			lstVwSetSummerTime.Items.Clear();
			ListViewItem	item;

            // サマータイムの設定値を読み込む
			for (int index = 0; index < m_cntSummerTime; index++)
			{
				bool		nullOn	= true;
				// Empty slots get no row. The row count is therefore the number of used slots,
				// while Tag keeps the real slot index.
				MainApp.PropRec.IsEmpty(41, index, ref nullOn);
				if (nullOn)
				{
					continue;
				}
				// The row number is slot index + 1, so slot 0 is shown as No 1.
				item			= new ListViewItem(string.Format("{0}", index + 1));
				item.Tag		= index;
				lstVwSetSummerTime.Items.Add(item);

				int		timeInYear		= 0;
				int		timeInMonth		= 0;
				int		timeInDay		= 0;
				int		timeInHour		= 0;
				int		timeInMin		= 0;
				GetInTime(index, ref timeInYear, ref timeInMonth, ref timeInDay, ref timeInHour, ref timeInMin);
				// Year, then two-digit month, day, hour and minute. For example, year 2025, month
				// 3, day 9, hour 2 and minute 0 read "2025/03/09 02:00". The year is not padded.
				string	SetTime			= timeInYear.ToString()          + "/";
				SetTime					= SetTime + timeInMonth.ToString("00") + "/";
				SetTime					= SetTime + timeInDay.ToString("00")   + " ";
				SetTime					= SetTime + timeInHour.ToString("00")  + ":";
				SetTime					= SetTime + timeInMin.ToString("00")   + "";
				item.SubItems.Add(SetTime);

				int		timeOutYear		= timeInYear;
				int		timeOutMonth	= timeInMonth;
				int		timeOutDay		= timeInDay;
				int		timeOutHour		= timeInHour;
				int		timeOutMin		= timeInMin;
				GetOutTime(index, ref timeOutYear, ref timeOutMonth, ref timeOutDay, ref timeOutHour, ref timeOutMin);
				SetTime					= timeOutYear.ToString()          + "/";
				SetTime					= SetTime + timeOutMonth.ToString("00") + "/";
				SetTime					= SetTime + timeOutDay.ToString("00")   + " ";
				SetTime					= SetTime + timeOutHour.ToString("00")  + ":";
				SetTime					= SetTime + timeOutMin.ToString("00");
				item.SubItems.Add(SetTime);
			}

			// Shows used rows over capacity, for example "3 / 64".
			labelListNum.Text			= string.Format("{0:d} / {1:d}", lstVwSetSummerTime.Items.Count, m_cntSummerTime);

			// Add is disabled only when every slot is used, since there is no free slot left to
			// add into.
			if (m_cntSummerTime == lstVwSetSummerTime.Items.Count)
			{
				btnAdd.Enabled			= false;
			}
			else
			{
				btnAdd.Enabled			= true;
			}
		}

		/// <summary>
		///	プロパティから入時間を取得
		/// </summary>
		protected	void	GetInTime(int index, ref int year, ref int month, ref int day, ref int hour, ref int minute)
		{
			// The In time of a slot is spread over properties 27 to 31 (year, month, day, hour,
			// minute), all read at the same array index.
			MainApp.PropRec.GetValue(27,	index, ref year);
			MainApp.PropRec.GetValue(28,	index, ref month);
			MainApp.PropRec.GetValue(29,	index, ref day);
			MainApp.PropRec.GetValue(30,	index, ref hour);
			MainApp.PropRec.GetValue(31,	index, ref minute);
		}

		/// <summary>
		///	プロパティから出時間を取得
		/// </summary>
		protected	void	GetOutTime(int index, ref int year, ref int month, ref int day, ref int hour, ref int minute)
		{
			// The Out time uses properties 32 to 36 in the same field order as GetInTime.
			MainApp.PropRec.GetValue(32,	index, ref year);
			MainApp.PropRec.GetValue(33,	index, ref month);
			MainApp.PropRec.GetValue(34,	index, ref day);
			MainApp.PropRec.GetValue(35,	index, ref hour);
			MainApp.PropRec.GetValue(36,	index, ref minute);
		}

		/// <summary>
		///	プロパティに入時間を設定
		/// </summary>
		protected	void	SetInTime(int index, int year, int month, int day, int hour, int minute)
		{
			int		oldYear		= 0;
			int		oldMonth	= 0;
			int		oldDay		= 0;
			int		oldHour		= 0;
			int		oldMinute	= 0;
			// The stored In time is read first, so only fields that really change are written and
			// flagged in IsChanged.
			GetInTime(index, ref oldYear, ref oldMonth, ref oldDay, ref oldHour, ref oldMinute);
			if (year  != oldYear)
			{
				MainApp.PropRec.SetValue(27,	index, year);
				MainApp.PropRec.IsChanged = true;
			}
			if (month != oldMonth)
			{
				MainApp.PropRec.SetValue(28,	index, month);
				MainApp.PropRec.IsChanged = true;
			}
			if (day  != oldDay)
			{
				MainApp.PropRec.SetValue(29,	index, day);
				MainApp.PropRec.IsChanged = true;
			}
			if (hour  != oldHour)
			{
				MainApp.PropRec.SetValue(30,	index, hour);
				MainApp.PropRec.IsChanged = true;
			}
			if (minute  != oldMinute)
			{
				MainApp.PropRec.SetValue(31,	index, minute);
				MainApp.PropRec.IsChanged = true;
			}
		}

		/// <summary>
		///	プロパティに出時間を設定
		/// </summary>
		protected	void	SetOutTime(int index, int year, int month, int day, int hour, int minute)
		{
			int		oldYear		= 0;
			int		oldMonth	= 0;
			int		oldDay		= 0;
			int		oldHour		= 0;
			int		oldMinute	= 0;
			// Works the same way as SetInTime, but on properties 32 to 36.
			GetOutTime(index, ref oldYear, ref oldMonth, ref oldDay, ref oldHour, ref oldMinute);
			if (year  != oldYear)
			{
				MainApp.PropRec.SetValue(32,	index, year);
				MainApp.PropRec.IsChanged = true;
			}
			if (month != oldMonth)
			{
				MainApp.PropRec.SetValue(33,	index, month);
				MainApp.PropRec.IsChanged = true;
			}
			if (day  != oldDay)
			{
				MainApp.PropRec.SetValue(34,	index, day);
				MainApp.PropRec.IsChanged = true;
			}
			if (hour  != oldHour)
			{
				MainApp.PropRec.SetValue(35,	index, hour);
				MainApp.PropRec.IsChanged = true;
			}
			if (minute  != oldMinute)
			{
				MainApp.PropRec.SetValue(36,	index, minute);
				MainApp.PropRec.IsChanged = true;
			}
		}

        /// <summary>
        /// 指定した設定値を持つ行をハイライトする
        /// </summary>
		protected void SetLineHighlight(int tblNum)
		{
			// Looks for the row whose Tag equals the slot index. If several match, the last one
			// wins. If none match, nothing is selected.
			int		findItemIdx	= -1;
			for (int index = 0; index < lstVwSetSummerTime.Items.Count; index++)
			{
				if (tblNum == (int)lstVwSetSummerTime.Items[index].Tag)
				{
					findItemIdx	= index;
				}
			}
			if (-1 != findItemIdx)
			{
				// Selecting the row raises lstVwSetSummerTime_SelectedIndexChanged, which enables
				// Edit and Delete for it.
				lstVwSetSummerTime.Items[findItemIdx].Selected = true;
				lstVwSetSummerTime.Items[findItemIdx].Focused = true;
			}
		}

 		/// <summary>
		///	時刻表示形式変更に伴い、動作時刻のコンボボックスの項目を24h/12hで切り替える
		/// </summary>
		private void radioTimeFormatCheckedChanged(object sender, EventArgs e)
		{
            // fmt is the format the radios now show, read from the Tag of the checked radio.
            int fmt;
            if (this.radioTimeFormat12H.Checked)
            {
                fmt = (int)radioTimeFormat12H.Tag;
            }
            else
            {
                fmt = (int)radioTimeFormat24H.Tag;
            }
	    	// Sets the time format only while the list for property 25 is rebuilt from it, then
	    	// puts the stored value back for Save. The step is skipped before Load has filled the combo.
	    	int		oldFmt		= 0;
	    	MainApp.PropRec.GetValue(22, ref oldFmt);

			if (0 >= comboAdjustHour.Items.Count)
			{
				return;
			}
			// The selected internal value is saved, not the index, so the same hour value can be
			// selected again after the items are rebuilt.
			int		comboidx		= comboAdjustHour.GetInternalVal();

			MainApp.PropRec.SetValue(22, fmt);
			CommonForm.AddComboBoxItems(25, comboAdjustHour);
			MainApp.PropRec.SetValue(22, oldFmt);

			// The stored value of property 22 is back in place here, so only the combo items
			// reflect the newly chosen format.
			comboAdjustHour.SetInternalVal(comboidx);
		}

        /// <summary>
        /// Any change in any of the ten bulk combos re-reads all of them. The update button is
        /// enabled only when GetBulkSetting returns true.
        /// </summary>
        private void BulkSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btn_Update.Enabled = this.GetBulkSetting();
        }

        /// <summary>
        /// Both rows are always read in full, even when the In row already fails. Both BulkSetting
        /// objects are therefore current whenever the button becomes enabled.
        /// </summary>
        private bool GetBulkSetting()
        {
            bool ret = true;

            this._inBulkSetting.Month = this.cmb_Bulk_In_Month.GetInternalVal();
            this._inBulkSetting.Week = this.cmb_Bulk_In_Week.GetInternalVal();
            this._inBulkSetting.DayOfWeek = this.cmb_Bulk_In_DayOfWeek.GetInternalVal();
            this._inBulkSetting.Hour = this.cmb_Bulk_In_Hour.GetInternalVal();
            this._inBulkSetting.Minute = this.cmb_Bulk_In_Minute.GetInternalVal();
            if (this._inBulkSetting.Validate() == false)
            {
                ret = false;
            }

            this._outBulkSetting.Month = this.cmb_Bulk_Out_Month.GetInternalVal();
            this._outBulkSetting.Week = this.cmb_Bulk_Out_Week.GetInternalVal();
            this._outBulkSetting.DayOfWeek = this.cmb_Bulk_Out_DayOfWeek.GetInternalVal();
            this._outBulkSetting.Hour = this.cmb_Bulk_Out_Hour.GetInternalVal();
            this._outBulkSetting.Minute = this.cmb_Bulk_Out_Minute.GetInternalVal();
            if (this._outBulkSetting.Validate() == false)
            {
                ret = false;
            }

            // The bulk update generates entries only up to the year 2034. Past that year there is
            // nothing to generate, so the button stays disabled.
            if (DateTime.Now.Year > 2034)
            {
                ret = false;
            }

            return ret;
        }

 		/// <summary>
		///	更新ボタンクリック
		/// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {

            #region 設定値の削除

            ListViewItem    item;
            int             tblNum;
            // Every slot shown in the list is erased, counting down from the last row. Slots that
            // the loop below does not reach therefore stay empty.
            int             selCount = lstVwSetSummerTime.Items.Count;
            for (int index = selCount; index > 0; index--)
            {
                item = lstVwSetSummerTime.Items[index - 1];
                tblNum = (int)item.Tag;

                MainApp.PropRec.Erase(41, tblNum);
            }
            #endregion

            //────────────────────────────────────
            // サマータイム切り替え設定を一括更新
            //────────────────────────────────────

            DateTime nowDt = DateTime.Now;
            // The first pass compares the In and Out switch dates within the current year, with no
            // offset yet.
            int outyearoffs = 0;
            DateTime baseDay = new DateTime(nowDt.Year + outyearoffs, this._inBulkSetting.Month, 1);
            DateTime targetDt = this.GetTargetDateTime(baseDay, this.ConvertDayOfWeek_SystemToRecProp(this._inBulkSetting.DayOfWeek), this._inBulkSetting.Week);
            baseDay = new DateTime(nowDt.Year, this._outBulkSetting.Month, 1);
            DateTime targetDt2 = this.GetTargetDateTime(baseDay, this.ConvertDayOfWeek_SystemToRecProp(this._outBulkSetting.DayOfWeek), this._outBulkSetting.Week);
            // If the In date falls later in the year than the Out date, every In date is moved one
            // year back. For example, In in October and Out in April give entry i an In date in
            // October of year Y+i-1 and an Out date in April of year Y+i.
            if (targetDt > targetDt2)
            {
                outyearoffs = -1;						// In時刻切替年 < Out時刻切替年　だと装置の登録に失敗するので、調整する
            }

            // Slot i gets the switch dates for the current year plus i. The loop ends at capacity
            // or once that year passes 2034. With capacity 64 and a current year four years below
            // that limit, slots 0 to 4 are filled.
            for (int i = 0; i < this.m_cntSummerTime; i++)
            {
                if ((nowDt.Year + i) > 2034)
                {
                    break;		// 2034年まで
                }
                // In
                baseDay = new DateTime(nowDt.Year + i + outyearoffs, this._inBulkSetting.Month, 1);
                targetDt = this.GetTargetDateTime(baseDay, this.ConvertDayOfWeek_SystemToRecProp(this._inBulkSetting.DayOfWeek), this._inBulkSetting.Week);
                // The date comes from the computed target day, and the hour and minute come
                // straight from the bulk settings.
                this.SetInTime(i, targetDt.Year, targetDt.Month, targetDt.Day, this._inBulkSetting.Hour, this._inBulkSetting.Minute);

                // Out
                baseDay = new DateTime(nowDt.Year + i, this._outBulkSetting.Month, 1);
                // The Out date uses year Y+i with no offset, so the one-year shift applies only to
                // the In side.
                targetDt = this.GetTargetDateTime(baseDay, this.ConvertDayOfWeek_SystemToRecProp(this._outBulkSetting.DayOfWeek), this._outBulkSetting.Week);
                this.SetOutTime(i, targetDt.Year, targetDt.Month, targetDt.Day, this._outBulkSetting.Hour, this._outBulkSetting.Minute);
            }

            // The list is refreshed so the regenerated slots show up, with the count label and the
            // Add state updated too.
            this.WriteSummerTimeList();
        }

        /// <summary>
        /// Returns the date of the targetWeek-th targetDayOfWeek in the month of baseDay, where
        /// baseDay must be the 1st of that month. A targetWeek of 5 selects the last such day. Any
        /// other value outside 1 to 5 falls back to the first occurrence.
        /// </summary>
        public DateTime GetTargetDateTime(DateTime baseDay, DayOfWeek targetDayOfWeek, int targetWeek)
        {
            DateTime ret = new DateTime();

            // 起点日（リスト）
            if (targetWeek == 5)
            {
                // For the last occurrence, the search goes backward from the month's last day,
                // found by MakeEndOfMonth.
                DateTime eom = this.MakeEndOfMonth(baseDay.Year, baseDay.Month);
                // When the last day is already the target weekday, it is the answer. The formula
                // below would give 7 in this case and step back one week too far.
                if (targetDayOfWeek == eom.DayOfWeek)
                {
                    ret = eom;
                }
                else
                {
                    const int WEEK_LENGTH = 7;
                    // The number of days back is (6 - target + eomDay) % 7 + 1. For example, a
                    // month ending on Saturday (6) with target Sunday (0) gives 12 % 7 + 1 = 6,
                    // which lands on the Sunday six days earlier.
                    ret = eom.AddDays(-(((WEEK_LENGTH - 1) - (int)targetDayOfWeek + (int)eom.DayOfWeek) % WEEK_LENGTH + 1));
                }
            }
            else
            {
                // 開始目標日（コンボ）
                DateTime dt;
                // The same weekday on the 1st is handled here because the forward formula below
                // would give 7 in that case and skip the first occurrence.
                if (targetDayOfWeek == baseDay.DayOfWeek)
                {
                    // 1日が同一曜日の場合はそのまま
                    dt = baseDay;
                }
                else
                {
                    // 1日から同一曜日を求める
                    const int WEEK_LENGTH = 7;
                    // The number of days forward is (6 - firstDay + target) % 7 + 1. For example,
                    // a month starting on Wednesday (3) with target Sunday (0) gives 3 % 7 + 1 =
                    // 4, so the result is the 5th of the month.
                    dt = baseDay.AddDays(((WEEK_LENGTH - 1) - (int)baseDay.DayOfWeek + (int)targetDayOfWeek) % WEEK_LENGTH + 1);
                }

                // 開始目標日のオフセットを求める
                int weekOffs = 0;
                // Weeks 1 to 4 add 0, 7, 14 or 21 days to the first occurrence. The first
                // occurrence falls by the 7th, so the fourth falls by the 28th and always stays in
                // the same month.
                if (targetWeek == 1)
                {
                    weekOffs = 0;
                }
                else if (targetWeek == 2)
                {
                    weekOffs = 7;
                }
                else if (targetWeek == 3)
                {
                    weekOffs = 2 * 7;
                }
                else if (targetWeek == 4)
                {
                    weekOffs = 3 * 7;
                }

                // 最終的な年月日を求める
                ret = dt.AddDays(weekOffs);
            }

            return ret;
        }

        /// <summary>
        /// Maps 1 to 6 onto Monday to Saturday and 7 onto Sunday. Every other value, 0 included,
        /// also becomes Sunday.
        /// </summary>
        private DayOfWeek ConvertDayOfWeek_SystemToRecProp(int recDayOfWeek)
        {
            DayOfWeek dayOfWeek = DayOfWeek.Sunday;
            switch (recDayOfWeek)
            {
                case 1: dayOfWeek = DayOfWeek.Monday; break;
                case 2: dayOfWeek = DayOfWeek.Tuesday; break;
                case 3: dayOfWeek = DayOfWeek.Wednesday; break;
                case 4: dayOfWeek = DayOfWeek.Thursday; break;
                case 5: dayOfWeek = DayOfWeek.Friday; break;
                case 6: dayOfWeek = DayOfWeek.Saturday; break;
                case 7: dayOfWeek = DayOfWeek.Sunday; break;
                default: break;
            }
            return dayOfWeek;
        }

        private DateTime MakeEndOfMonth(int year, int month)
        {
            // Moves one month ahead from the 1st and steps back one day. For example, February
            // 2024 gives February 29, because that year is a leap year.
            DateTime dt = new DateTime(year, month, 1);
            DateTime dt2 = dt.AddMonths(1);
            DateTime result = dt2.AddDays(-1);
            return result;
        }
	}
}
