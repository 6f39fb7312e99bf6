/*
 * Edits one pair of date-times, IN and OUT, each split into year, month, day, hour and minute. The
 * caller sets Index and the ten Time* properties before showing the form. Load fills the four hour
 * and minute combo boxes with the options MainApp.PropRec allows, then seeds all controls from
 * those properties. Save checks every part, then each whole value, then the pair, through
 * PropRec.CheckValue. Only when every check passes does it copy the result back into the fields
 * and set DialogResult to OK, so the caller reads the Time* properties afterwards.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcDocument;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
  /// <summary>
  /// 夏時間設定フォーム
  /// <para>コントローラ全体設定プロパティ部</para>
  /// <para>レコーダ機器設定子画面</para>
  /// </summary>
  public partial class SumTimeForm : CommonForm
  {
    #region ########## word ##########

    /// <summary>文言エントリ</summary>
    protected enum WordIds
    {
      /// <summary>ダミー</summary>
      Dummy = 0,
      /// <summary>夏時間IN</summary>
      SumTimeIn = 2212008,
      /// <summary>夏時間OUT</summary>
      SumTimeOut = 2212009,
      /// <summary>設定保存</summary>
      Save = 3000003,
      /// <summary>キャンセル</summary>
      Cancel = 110200041,

    }

    #endregion

    #region ########## member ##########
    /// <summary>
    /// Backing store for the Time* properties. Load reads these fields to seed the controls, and
    /// btnSave_Click overwrites them only after validation succeeds, so a cancelled dialog leaves
    /// the caller's values unchanged.
    /// </summary>
    private int m_yearIn;
    private int m_yearOut;
    private int m_monthIn;
    private int m_monthOut;
    private int m_dayIn;
    private int m_dayOut;
    private int m_hourIn;
    private int m_hourOut;
    private int m_minIn;
    private int m_minOut;
    /// <summary>
    /// Used only for the window caption, which shows it one-based: an index of 0 gives "No.1".
    /// </summary>
    private int m_index;
    #endregion

    #region ##### プロパティ #####
    /// <summary>
    /// 番号インデックス取得
    /// </summary>
    public int Index
    {
      get { return m_index; }
      set { m_index = value; }
    }

    /// <summary>
    /// 夏時間IN設定 Year
    /// </summary>
    public int TimeInYear
    {
      // These properties pass values through with no range check. A month or day that DateTime
      // rejects surfaces only in Load, where new DateTime throws.
      set {m_yearIn = value;}
      get { return m_yearIn; }
    }

    /// <summary>
    /// 夏時間OUT設定 Year
    /// </summary>
    public int TimeOutYear
    {
      set { m_yearOut = value; }
      get { return m_yearOut; }
    }

    /// <summary>
    /// 夏時間IN設定 Month
    /// </summary>
    public int TimeInMonth
    {
      set { m_monthIn = value; }
      get { return m_monthIn; }
    }

    /// <summary>
    /// 夏時間OUT設定 Month
    /// </summary>
    public int TimeOutMonth
    {
      set { m_monthOut = value; }
      get { return m_monthOut; }
    }

    /// <summary>
    /// 夏時間IN設定 Day
    /// </summary>
    public int TimeInDay
    {
      set { m_dayIn = value; }
      get { return m_dayIn; }
    }

    /// <summary>
    /// 夏時間OUT設定 Day
    /// </summary>
    public int TimeOutDay
    {
      set { m_dayOut = value; }
      get { return m_dayOut; }
    }

    /// <summary>
    /// 夏時間IN設定 Hour
    /// </summary>
    public int TimeInHour
    {
      set { m_hourIn = value; }
      get { return m_hourIn; }
    }

    /// <summary>
    /// 夏時間OUT設定 Hour
    /// </summary>
    public int TimeOutHour
    {
      set { m_hourOut = value; }
      get { return m_hourOut; }
    }

    /// <summary>
    /// 夏時間IN設定 Min
    /// </summary>
    public int TimeInMin
    {
      set { m_minIn = value; }
      get { return m_minIn; }
    }

    /// <summary>
    /// 夏時間OUT設定 Min
    /// </summary>
    public int TimeOutMin
    {
      set { m_minOut = value; }
      get { return m_minOut; }
    }
    #endregion

    #region ########## ctor/dtor ##########

    /// <summary>コンストラクタ</summary>
    public SumTimeForm()
    {
      // Must run first, because the lines after it set text on controls that InitializeComponent
      // creates.
      InitializeComponent();
      // Replaces the designer's fixed captions with text looked up by WordIds value.
      labelSumTimeIn.Text = MainApp.WordCtrl.GetWord((uint)WordIds.SumTimeIn);
      labelSumTimeOut.Text = MainApp.WordCtrl.GetWord((uint)WordIds.SumTimeOut);
      btnSave.Text = MainApp.WordCtrl.GetWord((uint)WordIds.Save);
      btnCancel.Text = MainApp.WordCtrl.GetWord((uint)WordIds.Cancel);

      // All four combos share one handler, so the Save button's state is re-evaluated after any
      // hour or minute change.
      comboHourIn.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);
      comboMinIn.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);
      comboHourOut.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);
      comboMinOut.SelectedIndexChanged += new EventHandler(Times_SelectedIndexChanged);

      btnSave.Enabled = false;    // 入力完了するまで押下不可
    }
    #endregion

    #region ########## override メソッド ##########
    private void SumTimeForm_Load(object sender, EventArgs e)
    {
      // Caption is set here rather than in the constructor because Index is assigned after
      // construction but before the form loads.
      this.Text = string.Format("No.{0}", (m_index + 1));
      int[] optval = null;
      int propId = 0;

      // 時IN
      propId = (int)Const.PROP_ITEMNO30_SUMIE_S_H;
      // GetOption fills optval by reference with the allowed values for this property. Each value
      // is added together with its display string, and the same array variable is reused for all
      // four lookups.
      MainApp.PropRec.GetOption(propId, ref optval);
      for (int i = 0; i < optval.Length; i++)
      {
        comboHourIn.Add(optval[i], MainApp.PropRec.GetString(propId, optval[i]));
      }

      // 分IN
      propId = (int)Const.PROP_ITEMNO31_SUMIE_S_M;
      MainApp.PropRec.GetOption(propId, ref optval);
      for (int i = 0; i < optval.Length; i++)
      {
        comboMinIn.Add(optval[i], MainApp.PropRec.GetString(propId, optval[i]));
      }

      // 時OUT
      propId = (int)Const.PROP_ITEMNO35_SUMIE_E_H;
      MainApp.PropRec.GetOption(propId, ref optval);
      for (int i = 0; i < optval.Length; i++)
      {
        comboHourOut.Add(optval[i], MainApp.PropRec.GetString(propId, optval[i]));
      }

      // 分OUT
      propId = (int)Const.PROP_ITEMNO36_SUMIE_E_M;
      MainApp.PropRec.GetOption(propId, ref optval);
      for (int i = 0; i < optval.Length; i++)
      {
        comboMinOut.Add(optval[i], MainApp.PropRec.GetString(propId, optval[i]));
      }
      // 初期値セット
      comboHourIn.SetInternalVal(m_hourIn);
      // Selects the stored hour and minute in each combo by internal value rather than by list
      // position.
      comboHourOut.SetInternalVal(m_hourOut);
      comboMinIn.SetInternalVal(m_minIn);
      comboMinOut.SetInternalVal(m_minOut);
      // A stored IN year of 99 skips this block, so both pickers keep the designer default date.
      // Otherwise both dates are built from the stored parts, and both are taken from the stored
      // values even though only the IN year is tested.
      if (99 != m_yearIn)
      {
        this.dateTimeIn.Value = new DateTime(m_yearIn, m_monthIn, m_dayIn);
        this.dateTimeOut.Value = new DateTime(m_yearOut, m_monthOut, m_dayOut);
      }

      // The designer's lower bound is replaced by the shared minimum year. The OUT picker copies
      // the IN picker's bound so both have the same range.
      this.dateTimeIn.MinDate = new DateTime(Bus.AdminConsole.AcCommon.SharedInstance.SummerTimeMinYear, 1, 1);
      this.dateTimeOut.MinDate = this.dateTimeIn.MinDate;
    }

    /// <summary>
    /// 時間コンボボックス入力制御
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Times_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Save is enabled only when none of the four combos reports 99. For example, changing any
      // one of them to a 99 entry disables Save again.
      if ((99 != comboHourIn.GetInternalVal())
        && (99 != comboMinIn.GetInternalVal())
        && (99 != comboHourOut.GetInternalVal())
        && (99 != comboMinOut.GetInternalVal()))
      {
        btnSave.Enabled = true;
      }
      else
      {
        btnSave.Enabled = false;
      }
    }

    /// <summary>
    /// [保存]ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSave_Click(object sender, EventArgs e)
    {
      //--------------
      // IN
      //--------------
      int errid;
      // Date parts come from the picker, and its time of day is ignored. Hour and minute come from
      // the combos' internal values.
      AcDocument.DateAndTime newSumInData = new AcDocument.DateAndTime();
      newSumInData.TimeYear = (ushort)dateTimeIn.Value.Year;
      newSumInData.TimeMonth = (ushort)dateTimeIn.Value.Month;
      newSumInData.TimeDay = (ushort)dateTimeIn.Value.Day;
      newSumInData.TimeHour = (ushort)comboHourIn.GetInternalVal();
      newSumInData.TimeMinute = (ushort)comboMinIn.GetInternalVal();

      // 年
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO27_SUMIE_S_Y, newSumInData.TimeYear);
      // CheckValue returns 0 on success. The first nonzero code is shown against the offending
      // control and the handler returns, leaving the fields and DialogResult untouched so the
      // dialog stays open.
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeIn, errid);
        return;
      }

      // 月
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO28_SUMIE_S_MO, newSumInData.TimeMonth);
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeIn, errid);
        return;
      }

      // 日
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO29_SUMIE_S_D, newSumInData.TimeDay);
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeIn, errid);
        return;
      }

      // 時
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO30_SUMIE_S_H, newSumInData.TimeHour);
      if (0 != errid)
      {
        CommonControl.Error(this, comboHourIn, errid);
        return;
      }

      // 分
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO31_SUMIE_S_M, newSumInData.TimeMinute);
      if (0 != errid)
      {
        CommonControl.Error(this, comboMinIn, errid);
        return;
      }

      // 全体
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO37_SUMIE_START, newSumInData);
      // After each part passes on its own, the assembled IN value is checked as a whole under a
      // separate property id, which can reject combinations that the single-part checks accept.
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeIn, errid);
        return;
      }

      //--------------
      // OUT
      //--------------
      AcDocument.DateAndTime newSumOutData = new AcDocument.DateAndTime();
      // OUT is built and checked in the same order as IN, each part then the whole, with errors
      // anchored to the matching OUT control.
      newSumOutData.TimeYear = (ushort)dateTimeOut.Value.Year;
      newSumOutData.TimeMonth = (ushort)dateTimeOut.Value.Month;
      newSumOutData.TimeDay = (ushort)dateTimeOut.Value.Day;
      newSumOutData.TimeHour = (ushort)comboHourOut.GetInternalVal();
      newSumOutData.TimeMinute = (ushort)comboMinOut.GetInternalVal();

      // 年
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO32_SUMIE_E_Y, newSumOutData.TimeYear);
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeOut, errid);
        return;
      }

      // 月
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO33_SUMIE_E_MO, newSumOutData.TimeMonth);
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeOut, errid);
        return;
      }

      // 日
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO34_SUMIE_E_D, newSumOutData.TimeDay);
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeOut, errid);
        return;
      }

      // 時
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO35_SUMIE_E_H, newSumOutData.TimeHour);
      if (0 != errid)
      {
        CommonControl.Error(this, comboHourOut, errid);
        return;
      }

      // 分
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO36_SUMIE_E_M, newSumOutData.TimeMinute);
      if (0 != errid)
      {
        CommonControl.Error(this, comboMinOut, errid);
        return;
      }

      // 全体
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO38_SUMIE_END, newSumOutData);
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeOut, errid);
        return;
      }

      // IN OUT
      AcDocument.SummerTime newSumTime = new AcDocument.SummerTime();
      newSumTime.SummerIn = newSumInData;
      newSumTime.SummerOut = newSumOutData;
      // The final check takes both values together. Any error here is shown against the IN date
      // picker.
      errid = MainApp.PropRec.CheckValue((int)Const.PROP_ITEMNO39_SUMIE, newSumTime);
      if (0 != errid)
      {
        CommonControl.Error(this, dateTimeIn, errid);
        return;
      }

      // Reached only after all thirteen checks return 0. The narrowed ushort values are written
      // back into the int fields.
      m_yearIn = newSumInData.TimeYear;
      m_monthIn = newSumInData.TimeMonth;
      m_dayIn = newSumInData.TimeDay;
      m_hourIn = newSumInData.TimeHour;
      m_minIn = newSumInData.TimeMinute;

      m_yearOut = newSumOutData.TimeYear;
      m_monthOut = newSumOutData.TimeMonth;
      m_dayOut = newSumOutData.TimeDay;
      m_hourOut = newSumOutData.TimeHour;
      m_minOut = newSumOutData.TimeMinute;

      // Setting DialogResult closes a form shown with ShowDialog, and OK tells the caller to read
      // the updated properties.
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// [取消]ボタン押下
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // The fields are left as the caller set them, so the Time* properties still return the
      // original values.
      this.DialogResult = DialogResult.Cancel;
    }

    #endregion
  }
}
