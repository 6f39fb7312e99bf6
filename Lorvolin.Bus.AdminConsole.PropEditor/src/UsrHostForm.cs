/*
 * Edits one host's settings in a dialog: a four-part IP address, level, priority, start monitor,
 * and a paged table of camera-partition choices. The constructor localizes the labels, wires up
 * the page links and IP boxes, and sizes m_camPart. Load fills the combos from property options,
 * clones the hidden template cell into a 4x4 grid, and reads the current values for the host at
 * HostIndex. Only 16 camera choices show at a time. SevePage copies the visible page into
 * m_camPart and DisplayPage copies a page back out, so every page switch validates and saves
 * before the next page loads. Save validates every field, stores the results in the fields behind
 * the properties, and sets DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
  /// <summary>
  /// ユーザ登録情報フォーム
  /// </summary>
  public partial class UsrHostForm : CommonForm
  {
    /// <summary>単語ID定義</summary>
    protected enum WordIds
    {
      /// <summary>エラー時ダミー</summary>
      Dummy              = 0,
      /// <summary>ホストIPアドレス</summary>
      HostAdr            = 2283002,
      /// <summary>レベル</summary>
      Level              = 2283003,
      /// <summary>優先度</summary>
      Priority           = 2283004,
      /// <summary>スタートモニター</summary>
      StartMonitor       = 2283005,
      /// <summary>カメラパーティション</summary>
      CamPartition       = 2283006,
      /// <summary>設定保存</summary>
      Save               = 3000003,
      /// <summary>キャンセル</summary>
      Cancel             = 110200041,
      /// <summary>カメラ順序</summary>
      CamNo              = 2000129
    }
    /// <summary>エラー時の単語ID定義</summary>
    protected enum ErrorWordIds
    {
      // エラー時ダミー
      Dummy              = 0,
      // エラー時の要因表示のタイトル主文 
      ErrorTitle            = 3011015,
      // ニュースホスト　IPアドレス重複
      ErrorDuplication      = 3011016,
    }

    /// <summary>IDY定義</summary>
    protected enum NumDefines
    {
      /// <summary>エラー時ダミー</summary>
      Dummy              = 0,
      /// <summary>カメラ分割テーブル行数</summary>
      RowNum             = 4,
      /// <summary>カメラ分割テーブル列数</summary>
      ColumnNum          = 4,
      /// <summary>1ページあたりのカメラパーティション数</summary>
      NumOfPage          = RowNum * ColumnNum
    }

    //=========================================================================
    // メンバー
    #region メンバー
    /// <summary>カメラパーティション設定コントロール情報</summary>
    protected UserAdminSetInfo[] m_hostSetting = null;
    /// <summary>ページとリンクラベルコントローラ情報</summary>
    private LinkLabel[] m_pageLinks = null;
    /// <summary>IPアドレスコントロール配列</summary>
    protected TextBoxExt[] m_txtHostIP = null;
    /// <summary>カメラ順序保持用配列</summary>
    protected int[] m_camPart;

    /// <summary>現在表示中のページ</summary>
    private int m_HostPageNo = 0;
    /// <summary>ホスト通番</summary>
    protected int m_HostIndex = 0;
    /// <summary>スタートモニター</summary>
    protected int m_StartMonitor = 0; 
    /// <summary>優先度</summary>
    protected int m_Priority = 0;
    /// <summary>レベル</summary>
    protected int m_Level = 0; 
    /// <summary>ホスト IP アドレス</summary>
    protected string m_HostIpAdr = null;
    #endregion

    /// <summary>
    /// ホスト通番
    /// </summary>
    public int HostIndex 
    {
      // Load and CheckDuplication both read this index, so a caller must set it before the form
      // loads.
      get { return m_HostIndex; }
      set { m_HostIndex = value; }
    }
    /// <summary>
    /// スタートモニター
    /// </summary>
    public int StartMonitor 
    {
      get { return m_StartMonitor; }
      set { m_StartMonitor = value; }
    }
    /// <summary>
    /// 優先度
    /// </summary>
    public int Priority 
    {
      get { return m_Priority; }
      set { m_Priority = value; }
    }
    /// <summary>
    /// レベル
    /// </summary>
    public int Level 
    {
      get { return m_Level; }
      set { m_Level = value; }
    }
    /// <summary>
    /// ホスト IP アドレス
    /// </summary>
    public string HostIpAdr 
    {
      get { return m_HostIpAdr; }
      set { m_HostIpAdr = value; }
    }
    /// <summary>
    /// カメラ順序
    /// </summary>
    public int[] CamPart 
    {
      // The constructor allocates this array with the HostCamPart length. A caller may replace it
      // before Load. DisplayPage reads 16 entries per page, so page n needs at least (n+1)*16
      // entries.
      get { return m_camPart; }
      set {m_camPart = value; }
    }
     
    //=========================================================================
    // コンポーネント初期化
    #region コンポーネント初期化
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public UsrHostForm()
    {
      // InitializeComponent must run first; the lines below overwrite the designer texts with
      // localized words looked up by WordIds.
      InitializeComponent();

      // ラベル文字列表示
      labelHostAdr.Text     = MainApp.WordCtrl.GetWord((int)WordIds.HostAdr);
      labelLevel.Text       = MainApp.WordCtrl.GetWord((int)WordIds.Level);
      labelPriority.Text    = MainApp.WordCtrl.GetWord((int)WordIds.Priority);
      labelStartMonitor.Text= MainApp.WordCtrl.GetWord((int)WordIds.StartMonitor);
      btnSave.Text          = MainApp.WordCtrl.GetWord((int)WordIds.Save);
      btnCancel.Text        = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);
      labelCamNo.Text       =  MainApp.WordCtrl.GetWord((int)WordIds.CamNo);
      labelCamPartition.Text= MainApp.WordCtrl.GetWord((int)WordIds.CamPartition);

      // ページ遷移リンクラベルを格納
      m_pageLinks = new LinkLabel[] {
                                                 linkLabelPage1,
                                                 linkLabelPage2,
                                                 linkLabelPage3,
                                                 linkLabelPage4,
                                               };

      // Tag holds the zero-based page index, which m_HostPageNo_LinkClick reads back as the new
      // page number.
      for (int i = 0; i < m_pageLinks.Length; i++) {
        m_pageLinks[i].LinkClicked += new LinkLabelLinkClickedEventHandler(m_HostPageNo_LinkClick);
        m_pageLinks[i].Tag = i;
      }

      // IP アドレスのテキストボックスの配列に格納
      m_txtHostIP = new TextBoxExt[] {
                                                txtHostAdr1,
                                                txtHostAdr2,
                                                txtHostAdr3,
                                                txtHostAdr4
                                              };

      // All four IP boxes share one handler, so any edit re-evaluates whether Save is enabled.
      for (int i = 0; i < m_txtHostIP.Length; i++) {
        m_txtHostIP[i].TextChanged += new EventHandler(m_txtHostIP_TextChanged);
      }

      // 初期状態は、設定保存ボタンを無効化にしておく。
      btnSave.Enabled = false;

      // カメラパーティションコントロールは非表示にしておく。
      panelCamPartition.Visible = false;

      //配列長を取得 
      int camPartIndex = 0;
      // The HostCamPart array length sizes m_camPart. Its entries stay zero unless a caller
      // assigns CamPart.
      MainApp.PropRec.GetArrayLength((int)PropId.HostCamPart, ref camPartIndex);

      // カメラ順序保持用配列を用意する。
      m_camPart = new int[camPartIndex];
    }
    #endregion

    //=========================================================================
    // 実装
    #region 実装
    /// <summary>
    /// キャンセルボタンをクリックしたとき
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Setting DialogResult closes a modal dialog. Nothing is written to the result fields on
      // cancel.
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// フォームロード
    /// </summary>
    private void UsrHostForm_Load(object sender, EventArgs e)
    {
      // IP アドレスのテキストボックスの設定がらみの処理を共通化する。
      CommonControl.SetTextProperty((int)PropId.HostStart, txtHostAdr1);
      // The first box is set up from HostStart and the last from HostEnd, while the two middle
      // boxes share the HostSubNet settings.
      CommonControl.SetTextProperty((int)PropId.HostSubNet, txtHostAdr2);
      CommonControl.SetTextProperty((int)PropId.HostSubNet, txtHostAdr3);
      CommonControl.SetTextProperty((int)PropId.HostEnd, txtHostAdr4);

      // 「レベル」コントロールを初期化する。
      int[] options = null;
      int propId = 0;

      propId = (int)PropId.HostLevel;
      // GetOption refills options with the allowed values. Each value is added to the combo paired
      // with its display string from GetString.
      MainApp.PropRec.GetOption(propId, ref options);
      for (int i = 0; i < options.Length; i++) 
      {
        comboLevel.Add(options[i], MainApp.PropRec.GetString(propId, options[i]));
      }

      // 「優先度」コントロールを初期化する。
      propId = (int)PropId.HostPriority;
      MainApp.PropRec.GetOption(propId, ref options);
      for (int i = 0; i < options.Length; i++) 
      {
        comboPriority.Add(options[i], MainApp.PropRec.GetString(propId, options[i]));
      }

      // 「スタートモニター」コントロールを初期化する。
      propId = (int)PropId.HostStMonitor;
      MainApp.PropRec.GetOption(propId, ref options);
      for (int i = 0; i < options.Length; i++) 
      {
        comboStartMonitor.Add(options[i], MainApp.PropRec.GetString(propId, options[i]));
      }

      // 「カメラパーティション」コントロールを初期化する。
      propId = (int)PropId.CamPartId;
      MainApp.PropRec.GetOption(propId, ref options);
      for (int i = 0; i < options.Length; i++) 
      {
        comboCamPartition.Add(options[i], MainApp.PropRec.GetString(propId, options[i]));
      }

      // カメラ分割テーブルにコントロールを追加する
      m_hostSetting = new UserAdminSetInfo[(int)NumDefines.RowNum * (int)NumDefines.ColumnNum];

      // i picks the column (x offset) and j the row (y offset with a 2 px gap). Example: i=1, j=2
      // gives x = 1*167+7 = 174, y = 2*34+42 = 110 and slot index 1*4+2 = 6, so slot numbers run
      // down each column before moving right.
      for (int i = 0; i < (int)NumDefines.RowNum; i ++) {
        for (int j = 0; j < (int)NumDefines.ColumnNum; j ++) {
          Panel       panelBase       = new Panel();
          // These are clones of the hidden designer label and combo; the template itself stays
          // invisible and only supplies the size and look.
          LabelExt    labelCamIndex   = labelCamNo.Clone();
          ComboBoxExt comboCamCtrl    = comboCamPartition.Clone();

          panelBase.Location = new Point(i * panelCamPartition.Width + panelCamPartition.Location.X, 
                                                   j * (panelCamPartition.Height + 2) + panelCamPartition.Location.Y);
          panelBase.Size = panelCamPartition.Size;
          panelBase.BorderStyle = panelCamPartition.BorderStyle;
          panelBase.TabIndex = 0;

          // ラベルとコンボは、MainPanelに追加する。
          panelBase.Controls.Add(labelCamIndex);
          panelBase.Controls.Add(comboCamCtrl);
          panelCamPartitionTbl.Controls.Add(panelBase);

          // 列ごとに上から順に番号を振る。
          m_hostSetting[i * (int)NumDefines.RowNum + j] = new UserAdminSetInfo(panelBase, labelCamIndex, comboCamCtrl);
        }
      }

      // カメラパーティションテーブルの配列長を取得する。
      int camPartTblAryNum = 0;
      // The CamPartTblAryNum length decides how many 16-slot pages exist.
      int errCode = MainApp.PropRec.GetArrayLength((int)PropId.CamPartTblAryNum, ref camPartTblAryNum);

      // 配列長を取得できないときはエラーとする。
      if (errCode != 0)
      {
        // A nonzero error code aborts loading with an exception.
        throw new PropEditorException(4);
      }
      // 「16で割ったもの」が「ページ数」となる。
      int numOfPage = camPartTblAryNum / (int)NumDefines.NumOfPage;

      // ページ数(ページ遷移リンクラベル数)を合わせる。
      for (int i = 0; i < m_pageLinks.Length; i++) {
        // Each visible link stretches the link panel to end at that link. Example: 48 entries give
        // 3 pages, link 4 is hidden, the width becomes 111+50 = 161, and centering then sets x =
        // 675/2 - 161/2 = 337-80 = 257. With fewer than 16 entries numOfPage is 0, every link
        // hides and the panel keeps its designer width.
        if (i < numOfPage) {
          panelPageLink.Size = new Size(m_pageLinks[i].Location.X + m_pageLinks[i].Size.Width, panelPageLink.Size.Height);
        } else {
          m_pageLinks[i].Visible = false;
        }
      }

      // ページリンク部を中央に寄せる。
      panelPageLink.Location = new Point(panelCamPartitionTbl.Size.Width / 2 - panelPageLink.Size.Width / 2, panelPageLink.Location.Y);

      // ホスト IP アドレスを表示する。
      string strHostIP = null;
      // The stored address is split on dots, and each part fills the next box in order, so a "*"
      // part shows as typed.
      MainApp.PropRec.GetValue((int)PropId.HostSubNet, m_HostIndex, ref strHostIP);

      // When no address comes back, the boxes stay empty and Save stays disabled.
      if (strHostIP != null) {
        string[] ipAdr = (strHostIP).Split('.');

        for (int i = 0; i < ipAdr.Length; i++) {
          m_txtHostIP[i].Text = ipAdr[i];
        }
      }

      // 「レベル」コントロールを表示する。
      int hostLevel = 0;
      MainApp.PropRec.GetValue((int)PropId.HostLevel, m_HostIndex, ref hostLevel);
      // The stored value is handed to the combo as its internal value, the same kind of value that
      // Add registered for each item.
      comboLevel.SetInternalVal(hostLevel);

      // 「優先度」コントロールを表示する。
      int hostPriority = 0;
      MainApp.PropRec.GetValue((int)PropId.HostPriority, m_HostIndex, ref hostPriority);
      comboPriority.SetInternalVal(hostPriority);

      // 「スタートモニター」コントロールを表示する。
      int hostStartMonitor = 0;
      MainApp.PropRec.GetValue((int)PropId.HostStMonitor, m_HostIndex, ref hostStartMonitor);
      comboStartMonitor.SetInternalVal(hostStartMonitor);

      // 先頭ページのカメララベルを表示する。
      ChangeItemPage();
      // 先頭ページのカメラパーティションを表示する。
      DisplayPage();
    }

    /// <summary>
    /// ページ遷移リンクラベルクリック
    /// </summary>
    /// <param name="sender">呼び出し元</param>
    /// <param name="e">イベント情報</param>
    private void m_HostPageNo_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // 遷移前ページチェック
      if (CheckPage() != true) {
        // An invalid choice keeps the user on the current page; CheckPage has already shown the
        // error.
        return;
      }
      // This must run while m_HostPageNo still names the old page. Running it after the
      // reassignment below would write the old combos into the new page's entries.
      SevePage();

      LinkLabel pageLink = (LinkLabel)sender;
      m_HostPageNo = (int)pageLink.Tag;

      // カメラコントロールの表示順を変更
      ChangeItemPage();
      // カメラコントロール内の表示を整理
      DisplayPage();
    }

    /// <summary>
    /// ページ内のアイテムの順序を変更。
    /// </summary>
    private void ChangeItemPage()
    {
      int counter;	//LABEL内のカメラ番号設定用

      // カメラ情報コンボボックスの表示設定
      for (int i = 0; i < m_hostSetting.Length; i++) {
        // counter is the absolute camera position, and the label word ID is CamNo + counter.
        // Example: page 1, slot 0 gives counter 16 and word 2000145.
        counter = m_HostPageNo * (int)NumDefines.NumOfPage + i;
        //カメラ順序文字列
        m_hostSetting[i].LabelCamIndex.Text = MainApp.WordCtrl.GetWord((int)WordIds.CamNo + counter);
      }

      // ページ遷移リンクラベルの有効・無効化
      for (int i = 0; i < m_pageLinks.Length; i++) {
        // All links are re-enabled first and then the current one is disabled, so exactly one link
        // is inert and unfocusable.
        for (int j = 0; j < m_pageLinks[i].Links.Count; j++) {
          m_pageLinks[i].Links[j].Enabled = true;
        }
        m_pageLinks[i].TabStop = true;
        m_pageLinks[i].LinkBehavior = LinkBehavior.SystemDefault;
      }
      for (int j = 0; j < m_pageLinks[m_HostPageNo].Links.Count; j++) {
        m_pageLinks[m_HostPageNo].Links[j].Enabled = false;
      }
      m_pageLinks[m_HostPageNo].TabStop = false;
      m_pageLinks[m_HostPageNo].LinkBehavior = LinkBehavior.NeverUnderline;
    }

    /// <summary>
    /// 表示。 
    /// </summary>
    private void DisplayPage()
    {
      // This is the offset of the page's first entry; page 2 reads m_camPart[32..47] into slots
      // 0..15.
      int number = m_HostPageNo * m_hostSetting.Length;

      // カメラ情報コンボボックスの表示設定
      for (int i = 0; i < m_hostSetting.Length; i++) {
        m_hostSetting[i].ComboCamCtrl.SetInternalVal(m_camPart[number + i]);
      }
    }

    /// <summary>
    /// カメラコントロール内を整理し、保存。
    /// </summary>
    private void SevePage()
    {
      // Mirrors DisplayPage and writes the combo values back into the same range of m_camPart.
      int number = m_HostPageNo * m_hostSetting.Length;

      // カメラ情報コンボボックスの表示設定
      for (int i = 0; i < m_hostSetting.Length; i++) {
        m_camPart[number + i] = m_hostSetting[i].ComboCamCtrl.GetInternalVal();
      }
    }

    /// <summary>
    /// カメラコントロール内のチェック
    /// </summary>
    /// <returns>チェック結果</returns>
    private bool CheckPage()
    {
      int errCode = 0;

      // CheckValue returns 0 for a valid value. The first failure shows the error on that combo
      // and returns false, so later slots go unchecked.
      for (int i = 0; i < m_hostSetting.Length; i++) {
        // カメラパーティションの対象プロパティの整合性チェック（範囲チェック）
        errCode = (int)MainApp.PropRec.CheckValue((int)PropId.CamPartId, m_hostSetting[i].ComboCamCtrl.GetInternalVal());
        if (errCode != 0) {
          CommonControl.Error(this, m_hostSetting[i].ComboCamCtrl, errCode);
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// 設定保存ボタンをクリックしたとき
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
      // IPアドレス文字列を作成する。
      string hostIP = null;
      int errCode = 0;

      // The raw texts are joined for the range check, for example "192.168.001.*".
      string[] ipStr = new string[7] {
        txtHostAdr1.Text, ".", txtHostAdr2.Text, ".", txtHostAdr3.Text, ".", txtHostAdr4.Text
      };
      hostIP = String.Concat(ipStr);

      // 整合性チェック（範囲チェック）
      errCode = (int)MainApp.PropRec.CheckValue((int)PropId.HostSubNet, hostIP);
      if (errCode != 0) {
        CommonControl.Error(this, txtHostAdr1, errCode);
        return;
      }
      // 保存するIPアドレスをゼロパディングしないで保存するために
      // 保存する前処理として、Int型に変換し、テキスト変換する。
      hostIP = Int32.Parse(txtHostAdr1.Text).ToString() + ".";
      // ワイルドカードを想定して分岐する。
      if (txtHostAdr2.Text != "*") {
        // Parsing drops leading zeros, so "192.168.001.*" is stored as "192.168.1.*". "*" is
        // copied unchanged. The first octet has no wildcard branch and is always parsed.
        hostIP += Int32.Parse(txtHostAdr2.Text).ToString() + ".";
      } else {
        hostIP += txtHostAdr2.Text + ".";
      }
      if (txtHostAdr3.Text != "*") {
        hostIP += Int32.Parse(txtHostAdr3.Text).ToString() + ".";
      } else {
        hostIP += txtHostAdr3.Text + ".";
      }
      if (txtHostAdr4.Text != "*") {
        hostIP += Int32.Parse(txtHostAdr4.Text).ToString();
      } else {
        hostIP += txtHostAdr4.Text;
      }

      // ホスト IP アドレスの重複チェック
      if (CheckDuplication(hostIP) != true) {
        // The duplicate check compares the normalized string, so "001" and "1" count as the same.
        CommonControl.ShowErrMsgBox(this, (int)ErrorWordIds.ErrorTitle, (int)ErrorWordIds.ErrorDuplication);
        return;
      }

      // 「レベル」コントロールの整合性チェック（範囲チェック）
      errCode = (int)MainApp.PropRec.CheckValue((int)PropId.HostLevel, comboLevel.GetInternalVal());
      // Level, priority and start monitor are checked in that order; the first failure reports on
      // its combo and stops the save.
      if (errCode != 0) {
        CommonControl.Error(this, comboLevel, errCode);
        return;
      }

      // 「優先度」コントロールの整合性チェック（範囲チェック）
      errCode = (int)MainApp.PropRec.CheckValue((int)PropId.HostPriority, comboPriority.GetInternalVal());
      if (errCode != 0) {
        CommonControl.Error(this, comboPriority, errCode);
        return;
      }

      // 「スタートモニター」コントロールの整合性チェック（範囲チェック）
      errCode = (int)MainApp.PropRec.CheckValue((int)PropId.HostStMonitor, comboStartMonitor.GetInternalVal());
      if (errCode != 0) {
        CommonControl.Error(this, comboStartMonitor, errCode);
        return;
      }

      // カメラコントロール内のチェック
      if (CheckPage() != true) {
        // CheckPage covers only the page now shown; other pages were checked when the user left
        // them.
        return;
      }

      // 各コントロールの設定
      m_HostIpAdr = hostIP;
      // These fields are written only after every check passes, so a failed save leaves the
      // property values unchanged.
      m_Level = comboLevel.GetInternalVal();
      m_Priority = comboPriority.GetInternalVal();
      m_StartMonitor = comboStartMonitor.GetInternalVal();

      // カメラコントロール内を整理し、保存
      SevePage();

      // OK closes the dialog; the results are available through the properties.
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// IPアドレスの重複チェック 
    /// </summary>
    /// <param name="valHostIP">対象のIPアドレス</param>
    /// <returns>true : チェックOK false : チェック NG</returns>
    private bool CheckDuplication(string valHostIP)
    {
      // ホストIP
      string hostIP = null;
      // チェック用変数
      bool checkFlag = false;

      // The loop runs over indexes 0 to m_hostSetting.Length-1, that is 0 to 15. It skips empty
      // HostSetInfo slots and this host's own index, and compares each remaining HostSubNet value
      // by exact string equality. It returns false on the first match.
      for (int j = 0; j < m_hostSetting.Length; j++) {
        MainApp.PropRec.IsEmpty((int)PropId.HostSetInfo, j, ref checkFlag);
        if (checkFlag) {
          continue;
        }
        if (j == m_HostIndex) {
          continue;
        }
        MainApp.PropRec.GetValue((int)PropId.HostSubNet, j, ref hostIP);
        if (valHostIP == hostIP) {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// ホストIPのテキストボックスの内容が変わったとき
    /// </summary>
    private void m_txtHostIP_TextChanged(object sender, EventArgs e)
    {
      // Save is enabled only when all four boxes are non-empty; whether the contents are valid is
      // checked only when Save is clicked.
      if ((txtHostAdr1.Text == null) || (txtHostAdr1.Text == "") ||
          (txtHostAdr2.Text == null) || (txtHostAdr2.Text == "") ||
          (txtHostAdr3.Text == null) || (txtHostAdr3.Text == "") ||
          (txtHostAdr4.Text == null) || (txtHostAdr4.Text == "") ) {
        btnSave.Enabled = false;
      } else {
        btnSave.Enabled = true;
      }
    }
    #endregion
  }
}
