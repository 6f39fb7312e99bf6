/*
 * Provides a settings page that edits mail server fields and a table of recipient entries, all
 * held in the shared property store MainApp.PropRec and addressed by tag number. On load, each
 * text box gets its input rules and current value, the authentication combo is filled from its
 * tag's option list, and the recipient table length is read into m_cntSrvMail. The add, edit and
 * delete handlers write recipient slots to the store right away and then call DispToAdrList to
 * rebuild the list view from the store. SaveProperties handles only the server fields: it checks
 * all of them before it writes any. Every write it or the add and edit handlers make also sets
 * PropRec.IsChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
  /// <summary>
  /// Settings page for mail notification. Server fields are read from the store on load and written
  /// back on save only when they differ; recipient rows are written to the store as soon as their
  /// dialog is confirmed.
  /// </summary>
  public class PageRecSrvMail : CommonPageSetup
  {
    /// <summary>
    /// Each value is a word key passed to MainApp.WordCtrl.GetWord in the constructor, giving a
    /// label, button or column header its text in the current language.
    /// </summary>
    protected enum WordIds
    {
      Dummy = 0,
      SmtpSrvAdr = 2263002,
      SmtpPortNum = 2263003,
      PopSrvAdr = 2263004,
      Auth = 2263005,
      UserName = 2263006,
      Password = 2263007,
      FromAdr = 2263008,
      ToAdr = 2263009,
      Add = 3000004,
      Edit = 3000005,
      Del = 3000006,
      ListViewNo = 2212010,
      ListViewWarning = 2000193,
      ListViewAlarm = 2000194,
      ListViewAddress = 2251005,
    }

    /// <summary>
    /// Column indexes. They must follow the order of the Columns.Add calls in the constructor.
    /// </summary>
    protected enum ColNo
    {
      /// <summary>
      /// SeqNo is 0 and the rest follow as 1, 2 and 3, matching the four Columns.Add calls in
      /// order.
      /// </summary>
      SeqNo = 0,
      MailWarning,
      MailAlarm,
      MainAddress,
    }

    /// <summary>
    /// Column widths in pixels. Equal values make some members aliases of each other, so this enum
    /// is used only through casts to int.
    /// </summary>
    protected enum Colint
    {
      /// <summary>
      /// Widths are read by casting one member to int, so MailWarning, MailAlarm and MainAddress
      /// each give 120 pixels.
      /// </summary>
      Dummy = 0,
      SeqNo = 35,
      MailWarning = 120,
      MailAlarm = 120,
      MainAddress = 120,
    }

    private System.Windows.Forms.Panel panelSmtpSrvAdr;
    private System.Windows.Forms.Label labelSmtpSrvAdr;
    private AcForms.TextBoxExt txtSmtpSrvAdr;
    private System.Windows.Forms.Panel panelSmtpPortNum;
    private AcForms.TextBoxExt txtSmtpPortNum;
    private System.Windows.Forms.Label labelSmtpPortNum;
    private System.Windows.Forms.Panel panelPopSrvAdr;
    private AcForms.TextBoxExt txtPopSrvAdr;
    private System.Windows.Forms.Label labelPopSrvAdr;
    private System.Windows.Forms.Panel panelAuth;
    private System.Windows.Forms.Label labelAuth;
    private System.Windows.Forms.Panel panelUserName;
    private System.Windows.Forms.Label labelUserName;
    private System.Windows.Forms.Panel panelPassword;
    private AcForms.TextBoxExt txtUserName;
    private System.Windows.Forms.Label labelPassword;
    private System.Windows.Forms.Panel panelFromAdr;
    private AcForms.TextBoxExt txtFromAdr;
    private System.Windows.Forms.Label labelFromAdr;
    private System.Windows.Forms.Panel panelToAdr;
    private System.Windows.Forms.Label labelToAdr;
    private System.Windows.Forms.Button btnDel;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Button btnAdd;
    /// <summary>
    /// Each row carries its store slot number in Tag as a boxed int, which edit, delete and
    /// highlight cast back to find the slot.
    /// </summary>
    private System.Windows.Forms.ListView lstVwToAdr;
    private AcForms.TextBoxExt txtPassword;
    /// <summary>
    /// Holds pairs of option code and display text, so SetInternalVal and GetInternalVal work in
    /// option codes rather than list positions.
    /// </summary>
    private AcForms.ComboBoxExt comboAuth;
    private System.Windows.Forms.Label labelListNum;
    /// <summary>
    /// Recipient table length, read once in Load before the first DispToAdrList call. It bounds the
    /// slot loop there, is the total in the count label, and is compared with the row count to
    /// enable or disable the add button.
    /// </summary>
    protected int m_cntSrvMail = 0;
    private System.ComponentModel.IContainer components = null;

    public PageRecSrvMail()
    {
      // The controls must exist before the word lookups below can assign their text.
      InitializeComponent();

      // 多言語対応
      this.labelSmtpSrvAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.SmtpSrvAdr);
      this.labelSmtpPortNum.Text = MainApp.WordCtrl.GetWord((int)WordIds.SmtpPortNum);
      this.labelPopSrvAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.PopSrvAdr);	
      this.labelAuth.Text = MainApp.WordCtrl.GetWord((int)WordIds.Auth);
      this.labelUserName.Text = MainApp.WordCtrl.GetWord((int)WordIds.UserName);
      this.labelPassword.Text = MainApp.WordCtrl.GetWord((int)WordIds.Password);
      this.labelFromAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.FromAdr);
      this.labelToAdr.Text = MainApp.WordCtrl.GetWord((int)WordIds.ToAdr);
      this.btnAdd.Text = MainApp.WordCtrl.GetWord((int)WordIds.Add);
      this.btnEdit.Text = MainApp.WordCtrl.GetWord((int)WordIds.Edit);
      this.btnDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Del);

      // 送信先のリストビューを設定
      this.lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewNo));
      this.lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewWarning));
      this.lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewAlarm));
      this.lstVwToAdr.Columns.Add(MainApp.WordCtrl.GetWord((int)WordIds.ListViewAddress));
      // Widths can only be set once the columns exist, so these lines follow all four Add calls,
      // and each index must agree with the order of those calls.
      this.lstVwToAdr.Columns[(int)ColNo.SeqNo].Width = (int)Colint.SeqNo;
      this.lstVwToAdr.Columns[(int)ColNo.MailWarning].Width = (int)Colint.MailWarning;
      this.lstVwToAdr.Columns[(int)ColNo.MailAlarm].Width = (int)Colint.MailAlarm;
      this.lstVwToAdr.Columns[(int)ColNo.MainAddress].Width = (int)Colint.MainAddress;
      // 編集操作不可 、ボタン押しても反応なし
      this.btnEdit.Enabled = false;
      this.btnDel.Enabled = false;
    }

    private void PageRecSrvMail_Load(object sender, EventArgs e)
    {
      // Applies the store's input rules for each tag to its text box. The tag numbers here must
      // match those used in load and save.
      CommonControl.SetTextProperty(235, this.txtSmtpPortNum);
      CommonControl.SetTextProperty(236, this.txtSmtpSrvAdr);
      CommonControl.SetTextProperty(237, this.txtPopSrvAdr);
      CommonControl.SetTextProperty(239, this.txtUserName);
      CommonControl.SetTextProperty(240, this.txtPassword);
      CommonControl.SetTextProperty(245, this.txtFromAdr);

      // 保持されている値を一旦画面に設定する
      int nVal = 0;
      // The port is held as a number and shown as its decimal text.
      MainApp.PropRec.GetValue(235, ref nVal);
      this.txtSmtpPortNum.Text = nVal.ToString();
      // strVal is reset to null before each GetValue, so every string read starts from the same
      // value.
      string strVal = null;
      MainApp.PropRec.GetValue(236, ref strVal);
      this.txtSmtpSrvAdr.Text = strVal;
      strVal = null;
      MainApp.PropRec.GetValue(237, ref strVal);
      this.txtPopSrvAdr.Text = strVal;
      strVal = null;
      MainApp.PropRec.GetValue(239, ref strVal);
      this.txtUserName.Text = strVal;
      strVal = null;
      MainApp.PropRec.GetValue(240, ref strVal);
      this.txtPassword.Text = strVal;
      strVal = null;
      MainApp.PropRec.GetValue(245, ref strVal);
      this.txtFromAdr.Text = strVal;
      // 認証方法を設定
      int[] wordarr = null;
      // The tag is kept in nPropTagNo so that the same tag is used for the option list and for
      // each option's display string.
      int nPropTagNo = 0;
      nPropTagNo = 238;
      MainApp.PropRec.GetOption(nPropTagNo, ref wordarr);
      // Each option code becomes a combo entry with its display string. The combo maps the
      // selected entry back to the code for saving.
      for (int nCnt = 0; nCnt < wordarr.Length; nCnt++)
      {
        this.comboAuth.Add(wordarr[nCnt], MainApp.PropRec.GetString(nPropTagNo, wordarr[nCnt]));
      }
      int internalVal = 0;
      MainApp.PropRec.GetValue(238, ref internalVal);
      // This must come after the Add loop, because the stored code can only select an entry that
      // has already been added.
      this.comboAuth.SetInternalVal(internalVal);

      // 送信先の登録件数を取得
      MainApp.PropRec.GetArrayLength(244, ref m_cntSrvMail);
      // 送信先の情報をリストビューに表示する
      DispToAdrList();
    }

    /// <summary>
    /// Opens the recipient dialog for the selected row, seeded with that slot's address and both
    /// flags from the store. On OK, each of the three values is compared with the store and written
    /// only when it differs. Cancel returns with the store untouched. The list is then rebuilt and
    /// the edited slot selected again.
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
      // 選択行がない場合、抜ける
      if (0 >= this.lstVwToAdr.SelectedItems.Count)
      {
        // Guards against a click with no row selected, in which case SelectedItems[0] would not
        // exist.
        return;
      }
      // 選択行のTableNo取得
      ListViewItem item = this.lstVwToAdr.SelectedItems[0];
      // Tag holds the table number, not the row index. Rows skip empty slots, so the two can
      // differ.
      int tblNum = (int)item.Tag;

      // 表示する値を一括取得
      SrvMailForm popUp = new SrvMailForm();
      // Index tells the dialog which slot it shows; the three values below are read from that same
      // slot.
      popUp.Index = tblNum;
      string strVal = null;
      MainApp.PropRec.GetValue(241, tblNum, ref strVal);
      popUp.ToAddress = strVal;
      bool boolVal = false;
      MainApp.PropRec.GetValue(242, tblNum, ref boolVal);
      popUp.MailWarning = boolVal;
      boolVal = false;
      MainApp.PropRec.GetValue(243, tblNum, ref boolVal);
      popUp.MailAlm = boolVal;

      // 子画面表示⇒閉じた時、元画面に反映
      if ((DialogResult.Cancel == popUp.ShowDialog()))
      {
        // The dialog is disposed here because this return skips the Dispose further down.
        popUp.Dispose();
        return;
      }

      // 保持値と異なる場合のみ、設定値を反映
      strVal = null;
      // Each value is read again from the store and compared with the dialog's value. A field the
      // user left unchanged causes no write and leaves IsChanged as it was.
      MainApp.PropRec.GetValue(241, tblNum, ref strVal);
      if (popUp.ToAddress != strVal)
      {
        MainApp.PropRec.SetValue(241, tblNum, popUp.ToAddress);
        MainApp.PropRec.IsChanged = true;
      }
      boolVal = false;
      MainApp.PropRec.GetValue(242, tblNum, ref boolVal);
      if (popUp.MailWarning != boolVal)
      {
        MainApp.PropRec.SetValue(242, tblNum, popUp.MailWarning);
        MainApp.PropRec.IsChanged = true;
      }
      MainApp.PropRec.GetValue(243, tblNum, ref boolVal);
      if (popUp.MailAlm != boolVal)
      {
        MainApp.PropRec.SetValue(243, tblNum, popUp.MailAlm);
        MainApp.PropRec.IsChanged = true;
      }
      popUp.Dispose();

      // リスト更新
      DispToAdrList();
      // Rebuilding the list clears the selection. The edited row is found by its table number and
      // selected again.
      SetLineHighlight(tblNum);
    }

    /// <summary>
    /// Takes a free slot number from CommonControl.GetSmallestNum for tag 244 and opens an empty
    /// dialog for it. On OK, the warning flag, alarm flag and address are written into that slot
    /// without the compare that edit uses, and IsChanged is set. The list is then rebuilt and the
    /// new row selected.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      // 追加できる空きのTableNoを取得
      int tblNum = CommonControl.GetSmallestNum(244);

      // Only Index is preset, so the dialog opens without an address or flags.
      SrvMailForm popUp = new SrvMailForm();
      popUp.Index = tblNum;
      // 子画面表示⇒閉じた時、新規追加
      if ((DialogResult.Cancel == popUp.ShowDialog()))
      {
        popUp.Dispose();
        return;
      }

      // 新規追加
      MainApp.PropRec.SetValue(242, tblNum, popUp.MailWarning);
      MainApp.PropRec.SetValue(243, tblNum, popUp.MailAlm);
      MainApp.PropRec.SetValue(241, tblNum, popUp.ToAddress);
      MainApp.PropRec.IsChanged = true;
      popUp.Dispose();

      DispToAdrList();
      // The new row is found by its slot number. If DispToAdrList left the slot out, no row
      // matches and nothing is selected.
      SetLineHighlight(tblNum);
    }

    /// <summary>
    /// Edit works on one row, so it needs exactly one selected. Delete handles several, so one or
    /// more is enough. Example: with three rows selected, delete is enabled and edit is disabled.
    /// </summary>
    private void lstVwToAdr_SelectedIndexChanged(object sender, EventArgs e)
    {
      // メール配信　送信先　項目 選択状態で編集ボタンを押下可能とする
      if ((1 == ((ListView)sender).SelectedItems.Count))
      {
        this.btnEdit.Enabled = true;
      }
      else
      {
        this.btnEdit.Enabled = false;
      }

      // 選択状態で削除ボタンを押下可能とする
      if ((0 < ((ListView)sender).SelectedItems.Count))
      {
        this.btnDel.Enabled = true;
      }
      else
      {
        this.btnDel.Enabled = false;
      }
    }

    // 送信先リストをプロパティ設定値で更新
    protected void DispToAdrList()
    {
      // Clearing first means each call rebuilds every row from the store; rows are never updated
      // in place.
      this.lstVwToAdr.Items.Clear();

      ListViewItem lstItem = null;
      // Every slot up to the table length is visited, and empty ones are left out. The number
      // shown is the slot plus one, so slot 3 appears as "4" even if slots 1 and 2 are empty.
      for (int tblNum = 0; tblNum < m_cntSrvMail; tblNum++)
      {
        // テーブルの存在チェック
        bool res = true;
        MainApp.PropRec.IsEmpty(244, tblNum, ref res);
        if (res)
        {
          // テーブルが存在しない場合表示しない
          continue;
        }

        // ListViewに表示データを登録
        string strVal;
        strVal = string.Format("{0}", (tblNum + 1));			//項目
        lstItem = new ListViewItem(strVal);
        // The slot number is kept so that edit, delete and highlight can find the table entry
        // whatever the row position.
        lstItem.Tag = tblNum;
        // The item is added first, and its sub-items then fill the columns in ColNo order:
        // warning, alarm and address.
        this.lstVwToAdr.Items.Add(lstItem);

        bool warningVal = false;
        MainApp.PropRec.GetValue(242, tblNum, ref warningVal);
        lstItem.SubItems.Add(MainApp.PropRec.GetString(242, warningVal));
        bool alarmVal = false;
        MainApp.PropRec.GetValue(243, tblNum, ref alarmVal);
        // Warning and alarm flags are shown as the store's display strings for true or false, not
        // as raw booleans.
        lstItem.SubItems.Add(MainApp.PropRec.GetString(243, alarmVal)); //警報通知
        strVal = null;
        MainApp.PropRec.GetValue(241, tblNum, ref strVal);
        lstItem.SubItems.Add(strVal);
      }
      // 件数（登録数 / 総数）
      this.labelListNum.Text = string.Format("{0:d} / {1:d}", this.lstVwToAdr.Items.Count, m_cntSrvMail);
      // 追加ボタン制御
      if (m_cntSrvMail == this.lstVwToAdr.Items.Count)
      {
        // Add is disabled once every slot up to the table length has a row. Example: with
        // m_cntSrvMail at 4 and slot 1 empty, the rows read "1", "3" and "4", the label reads "3 /
        // 4", and add stays enabled.
        this.btnAdd.Enabled = false;
      }
      else
      {
        this.btnAdd.Enabled = true;
      }
    }

    /// <summary>
    /// Selects and focuses the row whose Tag equals tblNum, which is needed after a rebuild has
    /// cleared the selection. Setting Selected raises the list's SelectedIndexChanged, so the edit
    /// and delete buttons follow the new selection.
    /// </summary>
    protected void SetLineHighlight(int tblNum)
    {
      // リストビュー内のインデックス番号を取得
      int idx = -1;
      // Table numbers in the list are unique, so at most one row matches. When none matches,
      // nothing is selected.
      for (int cnt = 0; cnt < this.lstVwToAdr.Items.Count; cnt++)
      {
        // The loop does not stop at a match. Because Tags are unique, idx still ends on the single
        // matching row.
        if (tblNum == (int)this.lstVwToAdr.Items[cnt].Tag)
        {
          idx = cnt;
        }
      }
      // 対象の行を選択状態にする
      if (-1 != idx)
      {
        this.lstVwToAdr.Items[idx].Selected = true;
        // Focus moves to this row as well. With HideSelection off, its highlight stays visible
        // while keyboard focus is on a button.
        this.lstVwToAdr.Items[idx].Focused = true;
      }
    }

    /// <summary>
    /// One confirmation covers the whole selection, and answering No leaves the store untouched. On
    /// Yes, each selected row's slot is erased from tag 244 before the list is rebuilt once.
    /// </summary>
    private void btnDel_Click(object sender, EventArgs e)
    {
      // 選択行がない場合、抜ける
      if (0 >= this.lstVwToAdr.SelectedItems.Count)
      {
        return;
      }

      // 選択行の内容に注意メッセージ表示
      if (DialogResult.No == CommonControl.ShowConfirmDeleteMsgBox(this))
      {
        // いいえ⇒画面処理抜ける
        return;
      }

      // 選択状態の行の表示番号、TableNoを取得
      ListViewItem item;
      int tblNum;
      int selCnt = this.lstVwToAdr.SelectedItems.Count;
      // Each selected row's table number is read from its Tag and erased from the store. The list
      // view itself is only rebuilt after all erasures, so SelectedItems stays stable during the
      // loop.
      for (; 0 < selCnt; selCnt--)
      {
        // Rows are taken from the last selected to the first. Example: with two rows selected,
        // index 1 is erased first, then index 0.
        item = this.lstVwToAdr.SelectedItems[selCnt - 1];
        tblNum = (int)item.Tag;
        // 選択中の行を削除
        MainApp.PropRec.Erase(244, tblNum);
      }

      // リスト更新
      DispToAdrList();
      // 編集操作不可 、ボタン押しても反応なし
      this.btnEdit.Enabled = false;
      this.btnDel.Enabled = false;
    }

    /// <summary>
    /// Every field is checked before anything is stored. The first failing field reports its error
    /// and returns false, leaving the store unchanged.
    /// </summary>
    public override bool SaveProperties()
    {
      // SMTPサーバーアドレスの入力値をチェック
      int errCode = 0;
      // Checks run in the order of the fields on the page from top to bottom, so the error
      // reported belongs to the highest failing field.
      errCode = MainApp.PropRec.CheckValue(236, this.txtSmtpSrvAdr.Text);
      if (0 != errCode)
      {
        CommonControl.Error(this, this.txtSmtpSrvAdr, errCode);
        return false;
      }
      // SMTPポート番号の入力値をチェック
      errCode = MainApp.PropRec.CheckValue(235, this.txtSmtpPortNum.Text);
      if (0 != errCode)
      {
        CommonControl.Error(this, this.txtSmtpPortNum, errCode);
        return false;
      }
      // POPサーバーアドレスの入力値をチェック
      errCode = MainApp.PropRec.CheckValue(237, this.txtPopSrvAdr.Text);
      if (0 != errCode)
      {
        CommonControl.Error(this, this.txtPopSrvAdr, errCode);
        return false;
      }
      // 認証方法の入力値をチェック
      errCode = MainApp.PropRec.CheckValue(238, this.comboAuth.GetInternalVal());
      if (0 != errCode)
      {
        CommonControl.Error(this, this.comboAuth, errCode);
        return false;
      }
      // ユーザー名の入力値をチェック
      errCode = MainApp.PropRec.CheckValue(239, this.txtUserName.Text);
      if (0 != errCode)
      {
        CommonControl.Error(this, this.txtUserName, errCode);
        return false;
      }
      // パスワードの入力値をチェック
      errCode = MainApp.PropRec.CheckValue(240, this.txtPassword.Text);
      if (0 != errCode)
      {
        CommonControl.Error(this, this.txtPassword, errCode);
        return false;
      }
      // 送信者メールアドレスの入力値をチェック
      errCode = MainApp.PropRec.CheckValue(245, this.txtFromAdr.Text);
      if (0 != errCode)
      {
        CommonControl.Error(this, this.txtFromAdr, errCode);
        return false;
      }

      // 保存
      // SMTPポート番号を保存
      int nSmtpPortNum = 0;
      MainApp.PropRec.GetValue(235, ref nSmtpPortNum);
      // The port text is parsed only after its check above returned zero. Only a differing value
      // is written and marks the store as changed.
      if (int.Parse(this.txtSmtpPortNum.Text) != nSmtpPortNum)
      {
        // Example: text "587" against a stored 25 writes 587 and sets IsChanged, while text "25"
        // against 25 writes nothing.
        MainApp.PropRec.SetValue(235, int.Parse(this.txtSmtpPortNum.Text));
        MainApp.PropRec.IsChanged = true;
      }
      // SMTPサーバーアドレスを保存
      string sSmtpSrvAdr = null;
      MainApp.PropRec.GetValue(236, ref sSmtpSrvAdr);
      // String != compares ordinally, so a change in letter case alone counts as a difference and
      // is written.
      if (this.txtSmtpSrvAdr.Text != sSmtpSrvAdr)
      {
        MainApp.PropRec.SetValue(236, this.txtSmtpSrvAdr.Text);
        MainApp.PropRec.IsChanged = true;
      }
      // POPサーバーアドレスを保存
      MainApp.PropRec.GetValue(237, ref sSmtpSrvAdr);
      if (this.txtPopSrvAdr.Text != sSmtpSrvAdr)
      {
        MainApp.PropRec.SetValue(237, this.txtPopSrvAdr.Text);
        MainApp.PropRec.IsChanged = true;
      }
      // 認証方法を保存
      MainApp.PropRec.GetValue(238, ref nSmtpPortNum);
      // nSmtpPortNum now holds the stored authentication code, not the port, and the combo's code
      // is compared with it. In the same way, sSmtpSrvAdr holds whichever stored string was read
      // just before each comparison.
      if (this.comboAuth.GetInternalVal() != nSmtpPortNum)
      {
        MainApp.PropRec.SetValue(238, this.comboAuth.GetInternalVal());
        MainApp.PropRec.IsChanged = true;
      }
      // ユーザー名を保存
      MainApp.PropRec.GetValue(239, ref sSmtpSrvAdr);
      if (this.txtUserName.Text != sSmtpSrvAdr)
      {
        MainApp.PropRec.SetValue(239, this.txtUserName.Text);
        MainApp.PropRec.IsChanged = true;
      }
      // パスワードを保存
      MainApp.PropRec.GetValue(240, ref sSmtpSrvAdr);
      if (this.txtPassword.Text != sSmtpSrvAdr)
      {
        MainApp.PropRec.SetValue(240, this.txtPassword.Text);
        MainApp.PropRec.IsChanged = true;
      }
      // 送信者のメールアドレスを保存
      MainApp.PropRec.GetValue(245, ref sSmtpSrvAdr);
      if (this.txtFromAdr.Text != sSmtpSrvAdr)
      {
        MainApp.PropRec.SetValue(245, this.txtFromAdr.Text);
        MainApp.PropRec.IsChanged = true;
      }

      // Reaching here means every field passed its check. Fields that matched the store were not
      // written.
      return true;
    }

    /// <summary>
    /// Dispose関数
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Only the components container is disposed here. The page's child controls are disposed by
      // the base class call below.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// コンポーネント初期化
    /// </summary>
    private void InitializeComponent()
    {
      this.panelSmtpSrvAdr = new System.Windows.Forms.Panel();
      this.txtSmtpSrvAdr = new AcForms.TextBoxExt();
      this.labelSmtpSrvAdr = new System.Windows.Forms.Label();
      this.panelSmtpPortNum = new System.Windows.Forms.Panel();
      this.txtSmtpPortNum = new AcForms.TextBoxExt();
      this.labelSmtpPortNum = new System.Windows.Forms.Label();
      this.panelPopSrvAdr = new System.Windows.Forms.Panel();
      this.txtPopSrvAdr = new AcForms.TextBoxExt();
      this.labelPopSrvAdr = new System.Windows.Forms.Label();
      this.panelAuth = new System.Windows.Forms.Panel();
      this.comboAuth = new AcForms.ComboBoxExt();
      this.labelAuth = new System.Windows.Forms.Label();
      this.panelUserName = new System.Windows.Forms.Panel();
      this.txtUserName = new AcForms.TextBoxExt();
      this.labelUserName = new System.Windows.Forms.Label();
      this.txtPassword = new AcForms.TextBoxExt();
      this.panelPassword = new System.Windows.Forms.Panel();
      this.labelPassword = new System.Windows.Forms.Label();
      this.panelFromAdr = new System.Windows.Forms.Panel();
      this.txtFromAdr = new AcForms.TextBoxExt();
      this.labelFromAdr = new System.Windows.Forms.Label();
      this.panelToAdr = new System.Windows.Forms.Panel();
      this.labelListNum = new System.Windows.Forms.Label();
      this.btnDel = new System.Windows.Forms.Button();
      this.btnEdit = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.lstVwToAdr = new System.Windows.Forms.ListView();
      this.labelToAdr = new System.Windows.Forms.Label();
      this.panelSmtpSrvAdr.SuspendLayout();
      this.panelSmtpPortNum.SuspendLayout();
      this.panelPopSrvAdr.SuspendLayout();
      this.panelAuth.SuspendLayout();
      this.panelUserName.SuspendLayout();
      this.panelPassword.SuspendLayout();
      this.panelFromAdr.SuspendLayout();
      this.panelToAdr.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelSmtpSrvAdr
      // 
      this.panelSmtpSrvAdr.BackColor = MainApp.SettingColor;
      this.panelSmtpSrvAdr.Controls.Add(this.txtSmtpSrvAdr);
      this.panelSmtpSrvAdr.Controls.Add(this.labelSmtpSrvAdr);
      this.panelSmtpSrvAdr.Location = new System.Drawing.Point(18, 20);
      this.panelSmtpSrvAdr.Name = "panelSmtpSrvAdr";
      this.panelSmtpSrvAdr.Size = new System.Drawing.Size(675, 32);
      this.panelSmtpSrvAdr.TabIndex = 0;
      // 
      // txtSmtpSrvAdr
      // 
      this.txtSmtpSrvAdr.EnableCopyPaste = true;
      this.txtSmtpSrvAdr.LimitedMode = true;
      this.txtSmtpSrvAdr.Location = new System.Drawing.Point(295, 6);
      this.txtSmtpSrvAdr.Name = "txtSmtpSrvAdr";
      this.txtSmtpSrvAdr.Size = new System.Drawing.Size(365, 20);
      this.txtSmtpSrvAdr.TabIndex = 1;
      this.txtSmtpSrvAdr.ValidCharcters = "";
      // 
      // labelSmtpSrvAdr
      // 
      this.labelSmtpSrvAdr.BackColor = MainApp.TitleColor;
      this.labelSmtpSrvAdr.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelSmtpSrvAdr.ForeColor = System.Drawing.Color.White;
      this.labelSmtpSrvAdr.Location = new System.Drawing.Point(0, 0);
      this.labelSmtpSrvAdr.Name = "labelSmtpSrvAdr";
      this.labelSmtpSrvAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelSmtpSrvAdr.Size = new System.Drawing.Size(280, 32);
      this.labelSmtpSrvAdr.TabIndex = 0;
      this.labelSmtpSrvAdr.Text = "SMTPサーバーアドレス";
      this.labelSmtpSrvAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelSmtpPortNum
      // 
      this.panelSmtpPortNum.BackColor = MainApp.SettingColor;
      this.panelSmtpPortNum.Controls.Add(this.txtSmtpPortNum);
      this.panelSmtpPortNum.Controls.Add(this.labelSmtpPortNum);
      this.panelSmtpPortNum.Location = new System.Drawing.Point(18, 54);
      this.panelSmtpPortNum.Name = "panelSmtpPortNum";
      this.panelSmtpPortNum.Size = new System.Drawing.Size(675, 32);
      this.panelSmtpPortNum.TabIndex = 1;
      // 
      // txtSmtpPortNum
      // 
      this.txtSmtpPortNum.EnableCopyPaste = true;
      this.txtSmtpPortNum.LimitedMode = true;
      this.txtSmtpPortNum.Location = new System.Drawing.Point(295, 6);
      this.txtSmtpPortNum.Name = "txtSmtpPortNum";
      this.txtSmtpPortNum.Size = new System.Drawing.Size(130, 20);
      this.txtSmtpPortNum.TabIndex = 1;
      this.txtSmtpPortNum.ValidCharcters = "";
      // 
      // labelSmtpPortNum
      // 
      this.labelSmtpPortNum.BackColor = MainApp.TitleColor;
      this.labelSmtpPortNum.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelSmtpPortNum.ForeColor = System.Drawing.Color.White;
      this.labelSmtpPortNum.Location = new System.Drawing.Point(0, 0);
      this.labelSmtpPortNum.Name = "labelSmtpPortNum";
      this.labelSmtpPortNum.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelSmtpPortNum.Size = new System.Drawing.Size(280, 32);
      this.labelSmtpPortNum.TabIndex = 0;
      this.labelSmtpPortNum.Text = "SMTPポート番号";
      this.labelSmtpPortNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelPopSrvAdr
      // 
      this.panelPopSrvAdr.BackColor = MainApp.SettingColor;
      this.panelPopSrvAdr.Controls.Add(this.txtPopSrvAdr);
      this.panelPopSrvAdr.Controls.Add(this.labelPopSrvAdr);
      this.panelPopSrvAdr.Location = new System.Drawing.Point(18, 88);
      this.panelPopSrvAdr.Name = "panelPopSrvAdr";
      this.panelPopSrvAdr.Size = new System.Drawing.Size(675, 32);
      this.panelPopSrvAdr.TabIndex = 2;
      // 
      // txtPopSrvAdr
      // 
      this.txtPopSrvAdr.EnableCopyPaste = true;
      this.txtPopSrvAdr.LimitedMode = true;
      this.txtPopSrvAdr.Location = new System.Drawing.Point(295, 6);
      this.txtPopSrvAdr.Name = "txtPopSrvAdr";
      this.txtPopSrvAdr.Size = new System.Drawing.Size(365, 20);
      this.txtPopSrvAdr.TabIndex = 1;
      this.txtPopSrvAdr.ValidCharcters = "";
      // 
      // labelPopSrvAdr
      // 
      this.labelPopSrvAdr.BackColor = MainApp.TitleColor;
      this.labelPopSrvAdr.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelPopSrvAdr.ForeColor = System.Drawing.Color.White;
      this.labelPopSrvAdr.Location = new System.Drawing.Point(0, 0);
      this.labelPopSrvAdr.Name = "labelPopSrvAdr";
      this.labelPopSrvAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelPopSrvAdr.Size = new System.Drawing.Size(280, 32);
      this.labelPopSrvAdr.TabIndex = 0;
      this.labelPopSrvAdr.Text = "POPサーバーアドレス";
      this.labelPopSrvAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelAuth
      // 
      this.panelAuth.BackColor = MainApp.SettingColor;
      this.panelAuth.Controls.Add(this.comboAuth);
      this.panelAuth.Controls.Add(this.labelAuth);
      this.panelAuth.Location = new System.Drawing.Point(18, 122);
      this.panelAuth.Name = "panelAuth";
      this.panelAuth.Size = new System.Drawing.Size(675, 32);
      this.panelAuth.TabIndex = 3;
      // 
      // comboAuth
      // 
      this.comboAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboAuth.FormattingEnabled = true;
      this.comboAuth.Location = new System.Drawing.Point(295, 6);
      this.comboAuth.Name = "comboAuth";
      this.comboAuth.Size = new System.Drawing.Size(130, 21);
      this.comboAuth.TabIndex = 1;
      // 
      // labelAuth
      // 
      this.labelAuth.BackColor = MainApp.TitleColor;
      this.labelAuth.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelAuth.ForeColor = System.Drawing.Color.White;
      this.labelAuth.Location = new System.Drawing.Point(0, 0);
      this.labelAuth.Name = "labelAuth";
      this.labelAuth.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelAuth.Size = new System.Drawing.Size(280, 32);
      this.labelAuth.TabIndex = 0;
      this.labelAuth.Text = "認証方法";
      this.labelAuth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelUserName
      // 
      this.panelUserName.BackColor = MainApp.SettingColor;
      this.panelUserName.Controls.Add(this.txtUserName);
      this.panelUserName.Controls.Add(this.labelUserName);
      this.panelUserName.Location = new System.Drawing.Point(18, 156);
      this.panelUserName.Name = "panelUserName";
      this.panelUserName.Size = new System.Drawing.Size(675, 32);
      this.panelUserName.TabIndex = 4;
      // 
      // txtUserName
      // 
      this.txtUserName.EnableCopyPaste = true;
      this.txtUserName.LimitedMode = true;
      this.txtUserName.Location = new System.Drawing.Point(295, 6);
      this.txtUserName.Name = "txtUserName";
      this.txtUserName.Size = new System.Drawing.Size(284, 20);
      this.txtUserName.TabIndex = 1;
      this.txtUserName.ValidCharcters = "";
      // 
      // labelUserName
      // 
      this.labelUserName.BackColor = MainApp.TitleColor;
      this.labelUserName.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelUserName.ForeColor = System.Drawing.Color.White;
      this.labelUserName.Location = new System.Drawing.Point(0, 0);
      this.labelUserName.Name = "labelUserName";
      this.labelUserName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelUserName.Size = new System.Drawing.Size(280, 32);
      this.labelUserName.TabIndex = 0;
      this.labelUserName.Text = "ユーザー名";
      this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtPassword
      // 
      this.txtPassword.EnableCopyPaste = true;
      this.txtPassword.LimitedMode = true;
      this.txtPassword.Location = new System.Drawing.Point(295, 6);
      this.txtPassword.MaxLength = 5;
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.ShortcutsEnabled = false;
      this.txtPassword.Size = new System.Drawing.Size(284, 20);
      this.txtPassword.TabIndex = 1;
      this.txtPassword.ValidCharcters = "";
      // 
      // panelPassword
      // 
      this.panelPassword.BackColor = MainApp.SettingColor;
      this.panelPassword.Controls.Add(this.txtPassword);
      this.panelPassword.Controls.Add(this.labelPassword);
      this.panelPassword.Location = new System.Drawing.Point(18, 190);
      this.panelPassword.Name = "panelPassword";
      this.panelPassword.Size = new System.Drawing.Size(675, 32);
      this.panelPassword.TabIndex = 5;
      // 
      // labelPassword
      // 
      this.labelPassword.BackColor = MainApp.TitleColor;
      this.labelPassword.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelPassword.ForeColor = System.Drawing.Color.White;
      this.labelPassword.Location = new System.Drawing.Point(0, 0);
      this.labelPassword.Name = "labelPassword";
      this.labelPassword.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelPassword.Size = new System.Drawing.Size(280, 32);
      this.labelPassword.TabIndex = 0;
      this.labelPassword.Text = "パスワード";
      this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelFromAdr
      // 
      this.panelFromAdr.BackColor = MainApp.SettingColor;
      this.panelFromAdr.Controls.Add(this.txtFromAdr);
      this.panelFromAdr.Controls.Add(this.labelFromAdr);
      this.panelFromAdr.Location = new System.Drawing.Point(18, 224);
      this.panelFromAdr.Name = "panelFromAdr";
      this.panelFromAdr.Size = new System.Drawing.Size(675, 32);
      this.panelFromAdr.TabIndex = 6;
      // 
      // txtFromAdr
      // 
      this.txtFromAdr.EnableCopyPaste = true;
      this.txtFromAdr.LimitedMode = true;
      this.txtFromAdr.Location = new System.Drawing.Point(295, 6);
      this.txtFromAdr.Name = "txtFromAdr";
      this.txtFromAdr.Size = new System.Drawing.Size(365, 20);
      this.txtFromAdr.TabIndex = 1;
      this.txtFromAdr.ValidCharcters = "";
      // 
      // labelFromAdr
      // 
      this.labelFromAdr.BackColor = MainApp.TitleColor;
      this.labelFromAdr.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelFromAdr.ForeColor = System.Drawing.Color.White;
      this.labelFromAdr.Location = new System.Drawing.Point(0, 0);
      this.labelFromAdr.Name = "labelFromAdr";
      this.labelFromAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelFromAdr.Size = new System.Drawing.Size(280, 32);
      this.labelFromAdr.TabIndex = 0;
      this.labelFromAdr.Text = "送信者メールアドレス";
      this.labelFromAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelToAdr
      // 
      this.panelToAdr.BackColor = MainApp.SettingColor;
      this.panelToAdr.Controls.Add(this.labelListNum);
      this.panelToAdr.Controls.Add(this.btnDel);
      this.panelToAdr.Controls.Add(this.btnEdit);
      this.panelToAdr.Controls.Add(this.btnAdd);
      this.panelToAdr.Controls.Add(this.lstVwToAdr);
      this.panelToAdr.Controls.Add(this.labelToAdr);
      this.panelToAdr.Location = new System.Drawing.Point(18, 258);
      this.panelToAdr.Name = "panelToAdr";
      this.panelToAdr.Size = new System.Drawing.Size(675, 263);
      this.panelToAdr.TabIndex = 7;
      // 
      // labelListNum
      // 
      this.labelListNum.AutoSize = true;
      this.labelListNum.Location = new System.Drawing.Point(15, 245);
      this.labelListNum.Name = "labelListNum";
      this.labelListNum.Size = new System.Drawing.Size(43, 13);
      this.labelListNum.TabIndex = 5;
      this.labelListNum.Text = "0 / 64";
      // 
      // btnDel
      // 
      this.btnDel.BackColor = System.Drawing.SystemColors.Control;
      this.btnDel.Location = new System.Drawing.Point(590, 154);
      this.btnDel.Name = "btnDel";
      this.btnDel.Size = new System.Drawing.Size(75, 23);
      this.btnDel.TabIndex = 4;
      this.btnDel.Text = "削除";
      this.btnDel.UseVisualStyleBackColor = true;
      this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
      this.btnEdit.Location = new System.Drawing.Point(590, 97);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(75, 23);
      this.btnEdit.TabIndex = 3;
      this.btnEdit.Text = "編集";
      this.btnEdit.UseVisualStyleBackColor = true;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
      this.btnAdd.Location = new System.Drawing.Point(590, 40);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(75, 23);
      this.btnAdd.TabIndex = 2;
      this.btnAdd.Text = "追加";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // lstVwToAdr
      // 
      this.lstVwToAdr.FullRowSelect = true;
      this.lstVwToAdr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lstVwToAdr.HideSelection = false;
      this.lstVwToAdr.Location = new System.Drawing.Point(15, 40);
      this.lstVwToAdr.Name = "lstVwToAdr";
      this.lstVwToAdr.Size = new System.Drawing.Size(566, 203);
      this.lstVwToAdr.TabIndex = 1;
      this.lstVwToAdr.UseCompatibleStateImageBehavior = false;
      this.lstVwToAdr.View = System.Windows.Forms.View.Details;
      this.lstVwToAdr.SelectedIndexChanged += new System.EventHandler(this.lstVwToAdr_SelectedIndexChanged);
      // 
      // labelToAdr
      // 
      this.labelToAdr.BackColor = MainApp.TitleColor;
      this.labelToAdr.ForeColor = System.Drawing.Color.White;
      this.labelToAdr.Location = new System.Drawing.Point(0, 0);
      this.labelToAdr.Name = "labelToAdr";
      this.labelToAdr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelToAdr.Size = new System.Drawing.Size(675, 32);
      this.labelToAdr.TabIndex = 0;
      this.labelToAdr.Text = "送信先メールアドレス";
      this.labelToAdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // PageRecSrvMail
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = MainApp.BaseColor;
      this.Controls.Add(this.panelToAdr);
      this.Controls.Add(this.panelFromAdr);
      this.Controls.Add(this.panelPassword);
      this.Controls.Add(this.panelUserName);
      this.Controls.Add(this.panelAuth);
      this.Controls.Add(this.panelPopSrvAdr);
      this.Controls.Add(this.panelSmtpPortNum);
      this.Controls.Add(this.panelSmtpSrvAdr);
      this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
      this.Name = "PageRecSrvMail";
      this.Load += new System.EventHandler(this.PageRecSrvMail_Load);
      this.panelSmtpSrvAdr.ResumeLayout(false);
      this.panelSmtpSrvAdr.PerformLayout();
      this.panelSmtpPortNum.ResumeLayout(false);
      this.panelSmtpPortNum.PerformLayout();
      this.panelPopSrvAdr.ResumeLayout(false);
      this.panelPopSrvAdr.PerformLayout();
      this.panelAuth.ResumeLayout(false);
      this.panelUserName.ResumeLayout(false);
      this.panelUserName.PerformLayout();
      this.panelPassword.ResumeLayout(false);
      this.panelPassword.PerformLayout();
      this.panelFromAdr.ResumeLayout(false);
      this.panelFromAdr.PerformLayout();
      this.panelToAdr.ResumeLayout(false);
      this.panelToAdr.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
