/*
 * Edits one summer-time period as a start and an end, each made of a date from a picker plus an
 * hour and a minute from combo boxes. The caller sets Index and the Time* properties before
 * showing the form. Load fills the combos from the property record's options, selects the stored
 * values and loads the dates. Save is enabled only while all four combos hold a value other than
 * 99. Clicking it checks every part through PropRec.CheckValue, and on success writes the fields
 * back and closes with OK so the caller can read the properties.
 */
using System;
using System.Windows.Forms;
using System.Text;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.PropEditor;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    public partial class SumTimeForm : CommonForm
    {
        /// <summary>
        /// サマータイムの開始年設定変数
        /// </summary>
        private int m_yearIn;
        /// <summary>
        /// サマータイムの終了年設定変数
        /// </summary>
        private int m_yearOut;

        /// <summary>
        /// サマータイムの開始月設定変数
        /// </summary>
        private int m_monthIn;
        /// <summary>
        /// サマータイムの終了月設定変数
        /// </summary>
        private int m_monthOut;

        /// <summary>
        /// サマータイムの開始日設定変数
        /// </summary>
        private int m_dayIn;
        /// <summary>
        /// サマータイムの終了日設定変数
        /// </summary>
        private int m_dayOut;

        /// <summary>
        /// サマータイムの開始時間設定変数
        /// </summary>
        private int m_hourIn;
        /// <summary>
        /// サマータイムの終了時間設定変数
        /// </summary>
        private int m_hourOut;

        /// <summary>
        /// サマータイムの開始分設定変数
        /// </summary>
        private int m_minIn;
        /// <summary>
        /// サマータイムの終了分設定変数
        /// </summary>
        private int m_minOut;

        /// <summary>
        /// 連番
        /// </summary>
        private int m_index;

        /// <summary>
        /// 連番を取得/設定するプロパティ
        /// </summary>
        public int Index
        {
            // Zero-based; Load shows it one-based in the window title, so an Index of 0 gives
            // "No.1".
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// サマータイムの開始年を取得/設定するプロパティ
        /// </summary>
        public int TimeInYear
        {
            // A start year of 99 marks the whole period as unset; Load then leaves both pickers at
            // their designer default date instead of building dates from the month and day fields.
            get { return m_yearIn; }
            set { m_yearIn = value; }
        }

        /// <summary>
        /// サマータイムの終了年を取得/設定するプロパティ
        /// </summary>
        public int TimeOutYear
        {
            get { return m_yearOut; }
            set { m_yearOut = value; }
        }

        /// <summary>
        /// サマータイムの開始月を取得/設定するプロパティ
        /// </summary>
        public int TimeInMonth
        {
            get { return m_monthIn; }
            set { m_monthIn = value; }
        }

        /// <summary>
        /// サマータイムの終了月を取得/設定するプロパティ
        /// </summary>
        public int TimeOutMonth
        {
            get { return m_monthOut; }
            set { m_monthOut = value; }
        }

        /// <summary>
        /// サマータイムの開始日を取得/設定するプロパティ
        /// </summary>
        public int TimeInDay
        {
            get { return m_dayIn; }
            set { m_dayIn = value; }
        }

        /// <summary>
        /// サマータイムの終了日を取得/設定するプロパティ
        /// </summary>
        public int TimeOutDay
        {
            get { return m_dayOut; }
            set { m_dayOut = value; }
        }

        /// <summary>
        /// サマータイムの開始時間を取得/設定するプロパティ
        /// </summary>
        public int TimeInHour
        {
            // Handed to comboHourIn by SetInternalVal on load, and after a successful save
            // replaced by the value read back with GetInternalVal.
            get { return m_hourIn; }
            set { m_hourIn = value; }
        }

        /// <summary>
        /// サマータイムの終了時間を取得/設定するプロパティ
        /// </summary>
        public int TimeOutHour
        {
            get { return m_hourOut; }
            set { m_hourOut = value; }
        }

        /// <summary>
        /// サマータイムの開始分を取得/設定するプロパティ
        /// </summary>
        public int TimeInMin
        {
            get { return m_minIn; }
            set { m_minIn = value; }
        }

        /// <summary>
        /// サマータイムの終了分を取得/設定するプロパティ
        /// </summary>
        public int TimeOutMin
        {
            get { return m_minOut; }
            set { m_minOut = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SumTimeForm()
        {
            // Must run first, because every following line touches controls that it creates.
            InitializeComponent();

            // The designer's fixed Japanese captions are replaced here by words looked up in
            // MainApp.WordCtrl under the WordIds values.
            labelSumTimeIn.Text = MainApp.WordCtrl.GetWord((int)WordIds.SumTimeIn);
            labelSumTimeOut.Text = MainApp.WordCtrl.GetWord((int)WordIds.SumTimeOut);
            btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);
            btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);

            // All four combos share one handler, so the Save button's state is recomputed whenever
            // any hour or minute selection changes.
            comboHourIn.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);
            comboMinIn.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);
            comboHourOut.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);
            comboMinOut.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);

            // Save starts disabled and becomes usable only once Times_SelectedIndexChanged finds
            // all four combos set.
            btnSave.Enabled = false;
        }

        /// <summary>
        /// コンボボックスに選択肢を登録する
        /// </summary>
        private static void FillCombo(Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt combo, int propId)
        {
            // GetOption fills this array through ref. The loop then pairs each option value with
            // the text that GetString returns for the same property id and value.
            int[] options = null;
            MainApp.PropRec.GetOption(propId, ref options);
            for (int i = 0; i < options.Length; i++)
            {
                combo.Add(options[i], MainApp.PropRec.GetString(propId, options[i]));
            }
        }

        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        private void SumTimeForm_Load(object sender, EventArgs e)
        {
            // For example, m_index 2 gives the title "No.3".
            this.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "No.{0}", m_index + 1);

            // 開始時・開始分
            FillCombo(comboHourIn, 30);
            // The same property ids are passed to CheckValue in btnSave_Click, so both the choices
            // offered and the validation of the chosen hour or minute come from one property.
            FillCombo(comboMinIn, 31);
            // 終了時・終了分
            FillCombo(comboHourOut, 35);
            FillCombo(comboMinOut, 36);

            // The combos are filled before these calls, so the stored values have entries to
            // select.
            comboHourIn.SetInternalVal(m_hourIn);
            comboHourOut.SetInternalVal(m_hourOut);
            comboMinIn.SetInternalVal(m_minIn);
            comboMinOut.SetInternalVal(m_minOut);

            // 99は未設定
            if (99 != m_yearIn)
            {
                // Only the start year is tested, yet the end date is built too. When the start
                // year is not 99, all six date fields must form real dates, or the DateTime
                // constructor throws. The results must also lie within the designer's 2008–2034
                // picker range.
                dateTimeIn.Value = new DateTime(m_yearIn, m_monthIn, m_dayIn);
                dateTimeOut.Value = new DateTime(m_yearOut, m_monthOut, m_dayOut);
            }

            // The floor is applied after the stored dates are loaded, so those dates go in against
            // the designer's wider range first. The end picker then gets the same floor as the
            // start picker.
            dateTimeIn.MinDate = new DateTime(SharedInstance.SummerTimeMinYear, 1, 1);
            dateTimeOut.MinDate = dateTimeIn.MinDate;
        }

        /// <summary>
        /// 時分選択変更時の処理
        /// </summary>
        private void Times_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 99 is the same unset marker Load uses for the year. For example, an IN hour of 10
            // with an IN minute of 99 keeps Save disabled.
            if (99 != comboHourIn.GetInternalVal()
                && 99 != comboMinIn.GetInternalVal()
                && 99 != comboHourOut.GetInternalVal()
                && 99 != comboMinOut.GetInternalVal())
            {
                btnSave.Enabled = true;
            }
            else
            {
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// 値をチェックし、エラーがあれば表示する
        /// </summary>
        private bool IsValid(int result, Control target)
        {
            // A CheckValue result of 0 means the value passed. Any other code is handed to
            // CommonControl.Error together with this form and the control the error concerns.
            if (0 != result)
            {
                CommonControl.Error(this, target, result);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定保存ボタン押下時の処理
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The start time combines the picker's date with the combos' hour and minute. The
            // ushort casts hold any year the picker allows.
            DateAndTime timeIn = new DateAndTime();
            timeIn.TimeYear = (ushort)dateTimeIn.Value.Year;
            timeIn.TimeMonth = (ushort)dateTimeIn.Value.Month;
            timeIn.TimeDay = (ushort)dateTimeIn.Value.Day;
            timeIn.TimeHour = (ushort)comboHourIn.GetInternalVal();
            timeIn.TimeMinute = (ushort)comboMinIn.GetInternalVal();

            // Checks run in order. The first failure shows its error and returns, leaving the
            // fields and DialogResult unchanged, so the dialog stays open. Year, month and day
            // errors all point at dateTimeIn, because that one picker holds all three; the last
            // check tests the assembled start time as a whole.
            if (!IsValid(MainApp.PropRec.CheckValue(27, (int)timeIn.TimeYear), dateTimeIn)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(28, (int)timeIn.TimeMonth), dateTimeIn)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(29, (int)timeIn.TimeDay), dateTimeIn)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(30, (int)timeIn.TimeHour), comboHourIn)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(31, (int)timeIn.TimeMinute), comboMinIn)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(37, timeIn), dateTimeIn)) return;

            // The end time goes through the same sequence with its own property ids, and its
            // errors point at the OUT controls.
            DateAndTime timeOut = new DateAndTime();
            timeOut.TimeYear = (ushort)dateTimeOut.Value.Year;
            timeOut.TimeMonth = (ushort)dateTimeOut.Value.Month;
            timeOut.TimeDay = (ushort)dateTimeOut.Value.Day;
            timeOut.TimeHour = (ushort)comboHourOut.GetInternalVal();
            timeOut.TimeMinute = (ushort)comboMinOut.GetInternalVal();

            if (!IsValid(MainApp.PropRec.CheckValue(32, (int)timeOut.TimeYear), dateTimeOut)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(33, (int)timeOut.TimeMonth), dateTimeOut)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(34, (int)timeOut.TimeDay), dateTimeOut)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(35, (int)timeOut.TimeHour), comboHourOut)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(36, (int)timeOut.TimeMinute), comboMinOut)) return;
            if (!IsValid(MainApp.PropRec.CheckValue(38, timeOut), dateTimeOut)) return;

            SummerTime summerTime = new SummerTime();
            summerTime.SummerIn = timeIn;
            summerTime.SummerOut = timeOut;
            // Start and end are finally checked as a pair. A failure here is reported against the
            // start picker.
            if (!IsValid(MainApp.PropRec.CheckValue(39, summerTime), dateTimeIn)) return;

            // The fields are written only after every check has passed, so a rejected save never
            // leaves the properties half updated.
            m_yearIn = timeIn.TimeYear;
            m_monthIn = timeIn.TimeMonth;
            m_dayIn = timeIn.TimeDay;
            m_hourIn = timeIn.TimeHour;
            m_minIn = timeIn.TimeMinute;
            m_yearOut = timeOut.TimeYear;
            m_monthOut = timeOut.TimeMonth;
            m_dayOut = timeOut.TimeDay;
            m_hourOut = timeOut.TimeHour;
            m_minOut = timeOut.TimeMinute;

            // With the form shown by ShowDialog, setting this closes it. The caller then reads the
            // saved values from the Time* properties.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// キャンセルボタン押下時の処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The fields keep the values the caller set, because only a successful save overwrites
            // them.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// サマータイム設定項目のWORD列挙型定義クラス
        /// </summary>
        protected enum WordIds
        {
            /// <summary>
            /// 列挙値を整えるためのダミー項目
            /// </summary>
            Dummy = 0,
            /// <summary>
            /// サマータイムSTART値
            /// </summary>
            SumTimeIn = 2212008,
            /// <summary>
            /// サマータイムEND値
            /// </summary>
            SumTimeOut = 2212009,
            /// <summary>
            /// 保存文言
            /// </summary>
            Save = 3000003,
            /// <summary>
            /// キャンセル文言
            /// </summary>
            Cancel = 110200041
        }
    }
}
