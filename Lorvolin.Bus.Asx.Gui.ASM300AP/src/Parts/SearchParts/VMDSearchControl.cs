/*
 * Drives a motion-area search tab: it wires handlers onto the owning part's controls, keeps a
 * single camera checked in the device tree, loads one still frame into a video host, and lets the
 * user draw up to four detection areas on it. After each area change, the delete buttons,
 * sensitivity combos, mask-interval combo and OK button are recalculated from the areas the host
 * currently holds. OK builds a SearchCondition and a one-camera target collection, runs the
 * owner's searchManager behind a progress dialog that polls once a second, and streams results
 * into the grid. Clicking a result row stores the condition and targets for re-search and hands
 * the row to playback. Init must run first, because every member reads _owner; the _isExec flag is
 * shared by the tree, date and image handlers so that only one queued UI update is pending at a
 * time.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Collections.ObjectModel;
using System.Threading;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using CommandManager = Lorvolin.Bus.Asx.FW.Commands.CommandManager;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
  /// <summary>
  /// Holds no UI of its own; every control it reads or writes belongs to the VMDSearchPart passed
  /// to Init, and the video host it draws on is stored back on that part as ActiveX.
  /// </summary>
  public class VMDSearchControl
  {
    #region メンバ

    /// <summary>
    /// Set once by Init; every handler and public method dereferences it, so none of them may run
    /// before Init.
    /// </summary>
    private VMDSearchPart _owner;

    /// <summary>
    /// Re-search state read by SetDisplaySearchTime, SetDisplayVmdSearchEquipmentTree and
    /// SetDisplayImageArea, and written by SetMaintainsVmdSearchInfo when a result row is clicked.
    /// </summary>
    public SearchCommonControl.ResearchInfomation SearchInfo
    {
      get
      {
        return this._researchInfo;
      }

      set
      {
        this._researchInfo = value;
      }
    }
    
    private OperationContentData _commonData = new OperationContentData();
    /// <summary>
    /// Built once from the registry's date format and time notation; GetVideoImageData uses it to
    /// label the loaded frame, while the result rows use a fresh local formatter of the same name.
    /// </summary>
    private AsDateFormatter _asDateformatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);

    /// <summary>
    /// Shared helper used here to pull results out of the search manager, look up equipment and
    /// camera names, fill the hour combos and start playback of a selected row.
    /// </summary>
    public SearchCommonControl _commonCtrl = new SearchCommonControl();

    /// <summary>
    /// チェック中か判定
    /// </summary>
    private bool _isExec = false;

    //画像操作のダイアログ
    private Dialogs.CustomSearchDialog _progress;

    // VMD検出設定エリア数
    private const int VMD_AREA_COUNT = 4;

    /// <summary>
    /// Area indices 0 to 3 passed to DereteVmdArea; the same order is used when
    /// JudgedDeleteButtonEnabled tests areas 0 to 3 and when SetVmdSearchCondition reads
    /// VMD_AREA_COUNT areas.
    /// </summary>
    private const int WHITE = 0;
    private const int BLUE = 1;
    private const int GREEN = 2;
    private const int RED = 3;
    /// <summary>
    /// These must equal the x:Name of the four delete buttons, because btnDelete_Click picks the
    /// area by comparing the sender's Name against them.
    /// </summary>
    private const string WHITE_BTN = "btnDeleteWhite";
    private const string BLUE_BTN = "btnDeleteBlue";
    private const string GREEN_BTN = "btnDeleteGreen";
    private const string RED_BTN = "btnDeleteRed";

    //再検索の条件などをもったクラス
    private SearchCommonControl.ResearchInfomation _researchInfo;
    /// <summary>
    /// 検索結果DataGrid
    /// </summary>
    private System.Windows.Controls.DataGrid _SearchListDataGrid;
    #endregion

    #region 「VMD」検索タブ共通処理用メソッド
    /// <summary>
    /// クラスの初期化を行う
    /// </summary>
    public void Init(object owner)
    {
      APLog.Print("TRACE", APLog.LogLevel.DEBUG, "VMDSearchControl.Init");
      // The cast throws if owner is not a VMDSearchPart, so a wrong caller fails here rather than
      // inside a later handler.
      this._owner = (VMDSearchPart)owner;

      // 開始日付を選択済み、終了日付が未選択で、開始の日付を終了日付に入れるとErrorPageで飛ぶ不具合対応
      this._owner.StartDatePicker.SelectedDateChanged += new System.EventHandler<SelectionChangedEventArgs>(this.ChangedSearchDateTime);
      // All six date and time controls share one handler, so a change to any of them re-evaluates
      // whether OK may be pressed.
      this._owner.StartHourCmbBox.SelectionChanged += new SelectionChangedEventHandler(this.ChangedSearchDateTime);
      this._owner.StartTimeCmbBox.SelectionChanged += new SelectionChangedEventHandler(this.ChangedSearchDateTime);
      this._owner.EndDatePicker.SelectedDateChanged += new System.EventHandler<SelectionChangedEventArgs>(this.ChangedSearchDateTime);
      this._owner.EndHourCmbBox.SelectionChanged += new SelectionChangedEventHandler(this.ChangedSearchDateTime);
      this._owner.EndTimeCmbBox.SelectionChanged += new SelectionChangedEventHandler(this.ChangedSearchDateTime);

      // スキップ条件設定関連
      this._owner.btnImageDisplay.Click += new RoutedEventHandler(this.btnImageDisplay_Click);
      // Draws the default area layout on the loaded frame; it stays disabled until
      // GetVideoImageData succeeds.
      this._owner.btnAllArea.Click += new RoutedEventHandler(this.btnAllArea_Click);
      // The four delete buttons share one handler, which works out which area to remove from the
      // sender's Name.
      this._owner.btnDeleteWhite.Click += new RoutedEventHandler(this.btnDelete_Click);
      this._owner.btnDeleteBlue.Click += new RoutedEventHandler(this.btnDelete_Click);
      this._owner.btnDeleteRed.Click += new RoutedEventHandler(this.btnDelete_Click);
      this._owner.btnDeleteGreen.Click += new RoutedEventHandler(this.btnDelete_Click);

      // OKボタンクリック
      this._owner.OkButton.Click += new RoutedEventHandler(this.btnVmdSearchOk_Click);

      // A left-button release anywhere on the grid reaches the handler, which acts only when a row
      // is selected.
      this._owner.SearchListDataGrid.MouseLeftButtonUp += new MouseButtonEventHandler(this.lvwVmdSearchResult_MouseClick);

      // VmdSearchLoaded removes itself after its first run, so InitializeSetting runs once per
      // Init even if the part is loaded again.
      this._owner.Loaded += this.VmdSearchLoaded;
    }

    /// <summary>
    /// チェック済みノードをクリア
    /// </summary>
    public void CheckClear()
    {
      // Only top-level nodes are unchecked here; child nodes keep whatever IsChecked value they
      // had.
      foreach (CheckTreeViewModel vm in this._owner.vmdTreeView.ItemsSource)
      {
        if (vm.IsChecked) { vm.IsChecked = false; }
      }
    }

    /// <summary>
    /// VMDツリーのチェック状態変化イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void vmdTreeViewItem_CheckChanged(object sender, RoutedEventArgs e)
    {
      // If a queued tree or date update is still pending, this change is dropped without touching
      // the image or the buttons.
      if (!this._isExec)
      {
        CheckTreeViewModel      vm;
        CheckTreeViewModel      target;
        bool                  tempState;

        // _isExec is shared with the date handlers and the image button; while a queued update is
        // pending, further check changes are ignored. It is reset when the queued work ends or
        // throws.
        this._isExec = true;
        // Any change of selection discards the current frame and disables every area control,
        // because the drawn areas belong to the camera that is being replaced.
        ClearVideoImageData();
        vm = sender as CheckTreeViewModel;
        // The sender's new state is saved now, because the queued work below unchecks every
        // top-level node before applying it.
        tempState = vm.IsChecked;
        // A group or device node is replaced by its first leaf; for example, checking a group
        // whose first child device holds cameras C1 and C2 ends with C1 as the target.
        target = this.GetLastLevelNode(vm);

        // The update is queued on the dispatcher so that the current check notification finishes
        // before other nodes' IsChecked values are rewritten.
        this._owner.Dispatcher.BeginInvoke(new System.Action(() =>
        {
          try
          {
            foreach (CheckTreeViewModel v in this._owner.vmdTreeView.ItemsSource)
            {
              v.IsChecked = false;
            }

            // Only the resolved leaf receives the saved state, so at most one camera ends up
            // checked through this path.
            target.IsChecked = tempState;

            // A target without an equipment id is not a camera, so the image button stays
            // disabled; otherwise it follows the sender's check state.
            if (target.EquipmentID != 0)
            {
              this._owner.btnImageDisplay.IsEnabled = vm.IsChecked;
            }
            else
            {
              this._owner.btnImageDisplay.IsEnabled = false;
            }

            // The owner decides whether the date range and selection allow a search; OK is enabled
            // only on true.
            if (this._owner.CheckVmdSearchCondition())
            {
              this._owner.OkButton.IsEnabled = true;
            }
            else
            {
              this._owner.OkButton.IsEnabled = false;
            }

            // The flag is cleared on both the success path and the exception path, so a failure
            // does not block later tree and date changes.
            this._isExec = false;
          }
          catch (Exception ex)
          {
            APLog.PrintEx("ASM300", APLog.LogLevel.EXCEPTION, "非同期の例外発生 ex = " + ex.ToString());
            this._isExec = false;
          }

          return;
        }));
      }
    }

    /// <summary>
    /// 並列システムカメラまで辿る
    /// </summary>
    private CheckTreeViewModel GetLastLevelNode(CheckTreeViewModel vm)
    {
      // Starts null but is always set: a node with children returns the result for its first
      // child, and a node with none returns itself.
      CheckTreeViewModel ret = null;

      if (vm.Items.Count > 0)
      {
        // Only the first child is followed, since the loop breaks after one pass; for A with
        // children [B with children [C, D], E], the result is C.
        foreach (CheckTreeViewModel vm2 in vm.Items)
        {
          ret = this.GetLastLevelNode(vm2);

          break;
        }
      }
      else
      {
        ret = vm;
      }

      return ret;
    }

    // 開始・終了の日時が変更された事を検出して「OK」ボタンの状態を更新
    private void ChangedSearchDateTime(object sender, SelectionChangedEventArgs e)
    {
      // Shares _isExec with the tree handler, so a date change that arrives while a tree update is
      // pending is ignored and does not refresh OK.
      if (!this._isExec)
      {
        this._isExec = true;

        this._owner.Dispatcher.BeginInvoke(new System.Action(() =>
        {
          try
          {
            if (this._owner.CheckVmdSearchCondition())
            {
              this._owner.OkButton.IsEnabled = true;
            }
            else
            {
              this._owner.OkButton.IsEnabled = false;
            }

            this._isExec = false;
          }
          catch (Exception ex)
          {
            APLog.PrintEx("ASM300", APLog.LogLevel.EXCEPTION, "非同期の例外発生 ex = " + ex.ToString());
            this._isExec = false;
          }

          return;
        }));
      }
    }

    /// <summary>
    /// 「画像表示」(デフォルト3分割の最初の分割明節)ボタンクリック
    /// </summary>
    private void btnImageDisplay_Click(object sender, EventArgs e)
    {
      bool result = false;
      try
      {
        // The wait cursor is restored in the finally block, whether the image load succeeds, fails
        // or throws.
        this._owner.Cursor = System.Windows.Input.Cursors.Wait;
        // Each checked top-level node falls into one of three cases: a device without a camera id
        // whose cameras are child nodes, a node that is itself a camera, or a group without an
        // equipment id whose cameras lie deeper.
        foreach (CheckTreeViewModel vm in this._owner.vmdTreeView.ItemsSource)
        {
          if (vm.IsChecked)
          {
            if (vm.EquipmentID != 0)
            {
              if (vm.EquipmentID != 0 && vm.CameraID == 0)
              {
                //並列システムカメラはImageを取得しにいくとカメラは繋がったり切れたりする
                foreach (CheckTreeViewModel vm2 in vm.Items)
                {
                  if (vm2.IsChecked)
                  {
                    // isPcMor is queried only when the licence option list includes PCMOR; without
                    // that option it stays false and the frame is always fetched.
                    bool isPcMor = false;
                    if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.PCMOR))
                    {
                      isPcMor = Lorvolin.Bus.Asx.Logic.Equipments.Common.PCMORComponent.Instance.GetPCMOREnable(vm2.CameraID);
                    }
                    if (!isPcMor)
                    {
                      // GetVideoImageData replaces the owner's video host, so btnAllArea is
                      // enabled only when the new frame has actually loaded.
                      result = this.GetVideoImageData(vm2.EquipmentID, vm2.CameraID);
                      this._owner.btnAllArea.IsEnabled = result;

                      if (!result)
                      {
                        System.Windows.Forms.MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_GETIMAGE_FAILURE,
                                                             Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_TITLE,
                                                             MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);
                      }
                    }
                    else
                    {
                      // When the camera reports PCMOR as enabled, no frame is fetched; a warning
                      // is shown instead and the all-area button is disabled.
                      System.Windows.Forms.MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_VMD_PC_MOR_ERROR,
                                                           Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_TITLE,
                                                           MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);

                      this._owner.btnAllArea.IsEnabled = false;
                    }
                    // Only the first checked camera under the device is loaded; the outer loop
                    // still goes on to the remaining top-level nodes.
                    break;
                  }
                }
              }
              else
              {
                // For a node that is itself a camera, the same PCMOR check and load are applied to
                // the node directly.
                bool isPcMor = false;
                if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.PCMOR))
                {
                  isPcMor = Lorvolin.Bus.Asx.Logic.Equipments.Common.PCMORComponent.Instance.GetPCMOREnable(vm.CameraID);
                }
                if (!isPcMor)
                {
                  result = this.GetVideoImageData(vm.EquipmentID, vm.CameraID);
                  this._owner.btnAllArea.IsEnabled = result;

                  if (!result)
                  {
                    System.Windows.Forms.MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_GETIMAGE_FAILURE,
                                                         Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_TITLE,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);
                  }
                }
                else
                {
                  System.Windows.Forms.MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_VMD_PC_MOR_ERROR,
                                                       Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_TITLE,
                                                       MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);

                  this._owner.btnAllArea.IsEnabled = false;
                }
              }
            }
            else
            {
              // For a group, every checked camera beneath it is collected, and a frame is loaded
              // only when exactly one is found; zero or several cameras leave the image and
              // btnAllArea as they were.
              Collection<CheckTreeViewModel> collectionViewModel = new Collection<CheckTreeViewModel>();
              this.GetCheckedHierarchyCameraItem(vm, ref collectionViewModel);
              if (1 == collectionViewModel.Count)
              {
                bool isPcMor = false;
                if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.PCMOR))
                {
                  isPcMor = Lorvolin.Bus.Asx.Logic.Equipments.Common.PCMORComponent.Instance.GetPCMOREnable(collectionViewModel[0].CameraID);
                }
                if (!isPcMor)
                {
                  result = this.GetVideoImageData(collectionViewModel[0].EquipmentID, collectionViewModel[0].CameraID);
                  this._owner.btnAllArea.IsEnabled = result;

                  if (!result)
                  {
                    System.Windows.Forms.MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_GETIMAGE_FAILURE,
                                                         Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_TITLE,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);
                  }
                }
                else
                {
                  System.Windows.Forms.MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_VMD_PC_MOR_ERROR,
                                                       Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.SF_MSG_TITLE,
                                                       MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);

                  this._owner.btnAllArea.IsEnabled = false;
                }
              }
            }
          }
        }

        // The area refresh is queued only when no other queued update is pending; otherwise it is
        // skipped and the controls keep their cleared state.
        if (!this._isExec)
        {
         this._isExec = true;

          this._owner.Dispatcher.BeginInvoke(new System.Action(() =>
          {
            // Nothing is refreshed when no video host exists, for example after
            // ClearVideoImageData has set ActiveX to null.
            if (null != this._owner.ActiveX)
            {
              QueryCommandParameter query = new QueryCommandParameter();
              query.EquipmentId = this._owner.ActiveX.EquipmentId;
              // The command is looked up by name for the host's equipment; the area controls
              // change only when the lookup reports Success.
              CommandInfo cmdInfo = CommandManager.Instance.QueryCommand("VmdSearch", query);
              if (CommandStatus.Success == cmdInfo.CommandStatus)
              {
                IVmdSearch command = (IVmdSearch)cmdInfo.Command;
                //1分割目
                if (this.JudgedDeleteButtonEnabled(command, 0))
                {
                  // An area counts as present when JudgedDeleteButtonEnabled sees a positive
                  // extent. Its sensitivity combo is switched on at index 2 only if it was off and
                  // CheckFindHD600 is true, so a value the user already chose is kept. An absent
                  // area disables the combo and resets it to index 0. The same steps follow for
                  // areas 1 to 3 here and in the other area handlers.
                  this._owner.btnDeleteWhite.IsEnabled = true;
                  if (!this._owner.cboSensitive1.IsEnabled && CheckFindHD600())
                  {
                    this._owner.cboSensitive1.IsEnabled = true;
                    this._owner.cboSensitive1.SelectedIndex = 2;
                  }
                }
                else
                {
                  this._owner.btnDeleteWhite.IsEnabled = false;
                  this._owner.cboSensitive1.IsEnabled = false;
                  this._owner.cboSensitive1.SelectedIndex = 0;
                }

                //2分割目
                if (this.JudgedDeleteButtonEnabled(command, 1))
                {
                  this._owner.btnDeleteBlue.IsEnabled = true;
                  if (!this._owner.cboSensitive2.IsEnabled && CheckFindHD600())
                  {
                    this._owner.cboSensitive2.IsEnabled = true;
                    this._owner.cboSensitive2.SelectedIndex = 2;
                  }
                }
                else
                {
                  this._owner.btnDeleteBlue.IsEnabled = false;
                  this._owner.cboSensitive2.IsEnabled = false;
                  this._owner.cboSensitive2.SelectedIndex = 0;
                }

                //3分割目
                if (this.JudgedDeleteButtonEnabled(command, 2))
                {
                  this._owner.btnDeleteGreen.IsEnabled = true;
                  if (!this._owner.cboSensitive3.IsEnabled && CheckFindHD600())
                  {
                    this._owner.cboSensitive3.IsEnabled = true;
                    this._owner.cboSensitive3.SelectedIndex = 2;
                  }
                }
                else
                {
                  this._owner.btnDeleteGreen.IsEnabled = false;
                  this._owner.cboSensitive3.IsEnabled = false;
                  this._owner.cboSensitive3.SelectedIndex = 0;
                }

                //4分割目
                if (this.JudgedDeleteButtonEnabled(command, 3))
                {
                  this._owner.btnDeleteRed.IsEnabled = true;
                  if (!this._owner.cboSensitive4.IsEnabled && CheckFindHD600())
                  {
                    this._owner.cboSensitive4.IsEnabled = true;
                    this._owner.cboSensitive4.SelectedIndex = 2;
                  }
                }
                else
                {
                  this._owner.btnDeleteRed.IsEnabled = false;
                  this._owner.cboSensitive4.IsEnabled = false;
                  this._owner.cboSensitive4.SelectedIndex = 0;
                }
                // The mask-interval combo is enabled only when at least one area exists and a
                // checked camera's IconType is in the listed set.
                if (this._owner.btnDeleteWhite.IsEnabled ||
                   this._owner.btnDeleteBlue.IsEnabled ||
                   this._owner.btnDeleteGreen.IsEnabled ||
                   this._owner.btnDeleteRed.IsEnabled)
                {
                  //Bug7232NX300の場合の追加
                  if (CheckFindRecorderVMDSearch(new string[] { "HD600", "NV200", "NX400", "NX200", "NX300", "NX100", "NU101", "NU201", "NU300", "NU301", "NX210", "NX310", "NX410", "NX510" }))
                  {
                    this._owner.cboMaskInterval.IsEnabled = true;
                  }
                  else
                  {
                    this._owner.cboMaskInterval.IsEnabled = false;
                  }
                }
                else
                {
                  this._owner.cboMaskInterval.IsEnabled = false;
                }
              }
            }

            // Clearing the flag at the end of the queued work lets the tree and date handlers act
            // again.
            this._isExec = false;

            return;
          }));
        }

        return;
      }
      catch (Exception ex)
      {
        // The exception is logged and then rethrown; the finally block still resets the OK button
        // and the cursor.
        APLog.PrintEx("ASM300", APLog.LogLevel.WARNING, "Error : " + ex?.ToString());

        throw;
      }
      finally
      {
        // This runs before the queued area refresh, so the OK state here reflects the controls as
        // they were before that refresh.
        if (this._owner.CheckVmdSearchCondition())
        {
          this._owner.OkButton.IsEnabled = true;
        }
        else
        {
          this._owner.OkButton.IsEnabled = false;
        }

        this._owner.Cursor = System.Windows.Input.Cursors.Arrow;
      }
    }
    /// <summary>
    /// vmd検索対象カメラを取得する
    /// </summary>
    /// <param name="prtv"></param>
    /// <param name="checkedItems"></param>
    private void GetCheckedHierarchyCameraItem(CheckTreeViewModel prtv, ref Collection<CheckTreeViewModel> checkedItems)
    {
      // Unchecked nodes prune their whole subtree. The first checked node with a nonzero
      // EquipmentID is added without descending further, and checked nodes without one are
      // searched recursively. Example: a checked group holding checked cameras X and Y yields [X,
      // Y].
      if (prtv.IsChecked)
      {
        if (0 != prtv.EquipmentID)
        {
          checkedItems.Add(prtv);
        }
        else
        {
          foreach (CheckTreeViewModel ptrv in prtv.Items)
          {
            GetCheckedHierarchyCameraItem(ptrv, ref checkedItems);
          }
        }
      }
    }

    /// <summary>
    /// 「画像[3分割]」(デフォルト3分割と、分割エリア4)ボタンクリック
    /// </summary>
    private void btnAllArea_Click(object sender, EventArgs e)
    {
      // Without a loaded video host there is nothing to draw on, so the click does nothing,
      // including the OK refresh.
      if (null != this._owner.ActiveX)
      {
        QueryCommandParameter query = new QueryCommandParameter();
        query.EquipmentId = this._owner.ActiveX.EquipmentId;
        CommandInfo cmdInfo = CommandManager.Instance.QueryCommand("VmdSearch", query);
        if (CommandStatus.Success == cmdInfo.CommandStatus)
        {
          // The window's view model supplies ScaleX, which is passed along with every area call so
          // that coordinates match the displayed scale.
          AsmWindowViewModel vm = System.Windows.Window.GetWindow(_owner).DataContext as AsmWindowViewModel;
          IVmdSearch command = (IVmdSearch)cmdInfo.Command;
          // SetVmdAllArea replaces whatever areas were drawn with the default layout, and the
          // per-area controls below are recalculated from the result.
          command.SetVmdAllArea(this._owner.ActiveX, vm.ScaleX);

          //1分割目
          if (this.JudgedDeleteButtonEnabled(command, 0))
          {
            this._owner.btnDeleteWhite.IsEnabled = true;
            if (!this._owner.cboSensitive1.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive1.IsEnabled = true;
              this._owner.cboSensitive1.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteWhite.IsEnabled = false;
            this._owner.cboSensitive1.IsEnabled = false;
            this._owner.cboSensitive1.SelectedIndex = 0;
          }

          //2分割目
          if (this.JudgedDeleteButtonEnabled(command, 1))
          {
            this._owner.btnDeleteBlue.IsEnabled = true;
            if (!this._owner.cboSensitive2.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive2.IsEnabled = true;
              this._owner.cboSensitive2.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteBlue.IsEnabled = false;
            this._owner.cboSensitive2.IsEnabled = false;
            this._owner.cboSensitive2.SelectedIndex = 0;
          }

          //3分割目
          if (this.JudgedDeleteButtonEnabled(command, 2))
          {
            this._owner.btnDeleteGreen.IsEnabled = true;
            if (!this._owner.cboSensitive3.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive3.IsEnabled = true;
              this._owner.cboSensitive3.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteGreen.IsEnabled = false;
            this._owner.cboSensitive3.IsEnabled = false;
            this._owner.cboSensitive3.SelectedIndex = 0;
          }

          //4分割目
          if (this.JudgedDeleteButtonEnabled(command, 3))
          {
            this._owner.btnDeleteRed.IsEnabled = true;
            if (!this._owner.cboSensitive4.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive4.IsEnabled = true;
              this._owner.cboSensitive4.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteRed.IsEnabled = false;
            this._owner.cboSensitive4.IsEnabled = false;
            this._owner.cboSensitive4.SelectedIndex = 0;
          }

          if (this._owner.btnDeleteWhite.IsEnabled ||
             this._owner.btnDeleteBlue.IsEnabled ||
             this._owner.btnDeleteGreen.IsEnabled ||
             this._owner.btnDeleteRed.IsEnabled)
          {
            //Bug7232NX300の場合の追加
            if (CheckFindRecorderVMDSearch(new string[] { "HD600", "NV200", "NX400", "NX200", "NX300", "NX100", "NU101", "NU201", "NU300", "NU301", "NX210", "NX310", "NX410", "NX510" }))
            {
              this._owner.cboMaskInterval.IsEnabled = true;
            }
            else
            {
              this._owner.cboMaskInterval.IsEnabled = false;
            }
          }
          else
          {
            this._owner.cboMaskInterval.IsEnabled = false;
          }
        }

        // OK is re-evaluated after the area refresh, and only when a video host exists.
        if (this._owner.CheckVmdSearchCondition())
        {
          this._owner.OkButton.IsEnabled = true;
        }
        else
        {
          this._owner.OkButton.IsEnabled = false;
        }
      }
    }

    /// <summary>
    /// ボタン削除ボタンクリック
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
      if (null != this._owner.ActiveX)
      {
        QueryCommandParameter query = new QueryCommandParameter();
        query.EquipmentId = this._owner.ActiveX.EquipmentId;
        CommandInfo cmdInfo = CommandManager.Instance.QueryCommand("VmdSearch", query);
        if (CommandStatus.Success == cmdInfo.CommandStatus)
        {
          IVmdSearch command = (IVmdSearch)cmdInfo.Command;

          // Starts at 0, so a sender whose Name matches none of the four constants deletes area 0;
          // for btnDeleteGreen the value becomes GREEN, which is 2.
          int selectedColor = 0;

          if (((System.Windows.Controls.Button)sender).Name == WHITE_BTN)
          {
            selectedColor = WHITE;
          }
          if (((System.Windows.Controls.Button)sender).Name == BLUE_BTN)
          {
            selectedColor = BLUE;
          }
          if (((System.Windows.Controls.Button)sender).Name == GREEN_BTN)
          {
            selectedColor = GREEN;
          }
          if (((System.Windows.Controls.Button)sender).Name == RED_BTN)
          {
            selectedColor = RED;
          }

          // The chosen area is removed from the host, and then every area's controls are
          // recalculated, since the deleted one must lose its delete button and sensitivity.
          command.DereteVmdArea(this._owner.ActiveX, selectedColor);
          //1分割目
          if (this.JudgedDeleteButtonEnabled(command, 0))
          {
            this._owner.btnDeleteWhite.IsEnabled = true;
            if (!this._owner.cboSensitive1.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive1.IsEnabled = true;
              this._owner.cboSensitive1.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteWhite.IsEnabled = false;
            this._owner.cboSensitive1.IsEnabled = false;
            this._owner.cboSensitive1.SelectedIndex = 0;
          }

          //2分割目
          if (this.JudgedDeleteButtonEnabled(command, 1))
          {
            this._owner.btnDeleteBlue.IsEnabled = true;
            if (!this._owner.cboSensitive2.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive2.IsEnabled = true;
              this._owner.cboSensitive2.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteBlue.IsEnabled = false;
            this._owner.cboSensitive2.IsEnabled = false;
            this._owner.cboSensitive2.SelectedIndex = 0;
          }

          //3分割目
          if (this.JudgedDeleteButtonEnabled(command, 2))
          {
            this._owner.btnDeleteGreen.IsEnabled = true;
            if (!this._owner.cboSensitive3.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive3.IsEnabled = true;
              this._owner.cboSensitive3.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteGreen.IsEnabled = false;
            this._owner.cboSensitive3.IsEnabled = false;
            this._owner.cboSensitive3.SelectedIndex = 0;
          }

          //4分割目
          if (this.JudgedDeleteButtonEnabled(command, 3))
          {
            this._owner.btnDeleteRed.IsEnabled = true;
            if (!this._owner.cboSensitive4.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive4.IsEnabled = true;
              this._owner.cboSensitive4.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteRed.IsEnabled = false;
            this._owner.cboSensitive4.IsEnabled = false;
            this._owner.cboSensitive4.SelectedIndex = 0;
          }

          if (this._owner.btnDeleteWhite.IsEnabled ||
             this._owner.btnDeleteBlue.IsEnabled ||
             this._owner.btnDeleteGreen.IsEnabled ||
             this._owner.btnDeleteRed.IsEnabled)
          {
            //Bug7232NX300の場合の追加
            if (CheckFindRecorderVMDSearch(new string[] { "HD600", "NV200", "NX400", "NX200", "NX300", "NX100", "NU101", "NU201", "NU300", "NU301", "NX210", "NX310", "NX410", "NX510" }))
            {
              this._owner.cboMaskInterval.IsEnabled = true;
            }
            else
            {
              this._owner.cboMaskInterval.IsEnabled = false;
            }
          }
          else
          {
            this._owner.cboMaskInterval.IsEnabled = false;
          }
        }

        if (this._owner.CheckVmdSearchCondition())
        {
          this._owner.OkButton.IsEnabled = true;
        }
        else
        {
          this._owner.OkButton.IsEnabled = false;
        }
      }
    }

    /// <summary>
    /// VMD検索「OK」ボタンクリック
    /// </summary>
    private void btnVmdSearchOk_Click(object sender, EventArgs e)
    {
      // 検索結果数をクリアする
      this._owner.SearchListDataGrid.Items.Clear();
      // The count label is set from the grid after it has been cleared, so it shows 0 until
      // results arrive.
      this._owner.ResultCount.Text = this._owner.SearchListDataGrid.Items.Count.ToString();
      try
      {
        this._owner.Cursor = System.Windows.Input.Cursors.Wait;

        // Reads SelectedDate.Value from both pickers, which throws when a date is unset; the bare
        // catch below then swallows the exception and no search starts.
        SetVmdSearchCondition();

        // The search starts only when exactly one target camera could be resolved from the tree;
        // otherwise the click ends silently.
        if( SetVmdSearchTargetCollection() )
        {
          // The start log entry names the first equipment and its first camera, which is the only
          // target SetVmdSearchTargetCollection ever adds.
          CommonControlEvent.OperationLogWriterLap("OPE_LOG_VMD_SEARCH_START",
                                                    this._owner.VmdSearchTargetInfoCollection[0].EquipmentId, 
                                                    this._owner.VmdSearchTargetInfoCollection[0].TargetCameraIdList[0],
                                                    false, false, true);
              
          // 再生撮像を止める
          this._owner.StopPlay?.Invoke();

          // A new dialog is created for each search. DoWorkRun runs the polling loop,
          // DoWorkCanceled asks the manager to cancel, and DoWorkRunWorkerCompleted flushes the
          // remaining results and opens the summary.
          _progress = new CustomSearchDialog();
          _progress._targetWindow = System.Windows.Window.GetWindow(_owner);
          _progress.DoWorkCanceled += new CustomSearchDialog.CanceledEvent(progress_Canceled);
          _progress.DoWorkRun += new CustomSearchDialog.DoWorkEvent(workProgressVmdDialog_DoWork);
          _progress.DoWorkRunWorkerCompleted += new CustomSearchDialog.RunWorkerCompletedEvent(progress_Completed);
          _progress.startCustomSearch();
        }
      }
      catch
      {
        // Any exception from building the condition or starting the dialog is absorbed here; the
        // cursor is restored both here and in finally.
        this._owner.Cursor = System.Windows.Input.Cursors.Arrow;
      }
      finally
      {
        this._owner.Cursor = System.Windows.Input.Cursors.Arrow;
      }
    }

    /// <summary>
    /// 検索結果ダイアログを開く
    /// </summary>
    private void ResultDialogOpen()
    {
      // Shows one summary row per target equipment, giving its name, a localised status and the
      // fetched and matched counts.
      SearchResultDialog sur = new SearchResultDialog();

      ObservableCollection<SearchResultDataGridViewModel> Objectlist = new ObservableCollection<SearchResultDataGridViewModel>();

      foreach (SearchTargetEquipmentInfo stei in this._owner.VmdSearchTargetInfoCollection)
      {
        SearchResultStatus searchResultStatus = this._owner.searchManager.GetSearchStatus(stei.EquipmentId);

        EquipmentModel equipment = null;
        // The equipment record is filled through the ref argument, and its name becomes the first
        // column of the row.
        ASDBRemoteObjectWrapper.GetEquipmentInfo(stei.EquipmentId, ref equipment);
        string status = "";

        // Statuses without a case leave the status text empty; NoResponse and Failed share the
        // abort text.
        switch (searchResultStatus.Status)
        {
          case SearchProcessStatus.Completed://完了
            status = Properties.Resources.STATUS_COMPLETE;
            break;
          case SearchProcessStatus.Invalid://無効
            status = Properties.Resources.STATUS_CANCELED;
            break;
          case SearchProcessStatus.OverLimit://上限
            status = Properties.Resources.STATUS_TRUNCATION;
            break;
          case SearchProcessStatus.NoResponse:
          case SearchProcessStatus.Failed:
            status = Properties.Resources.STATUS_ABORT;
            break;
        }


        string hitOrSearch = string.Empty;
        // A negative match count is shown as 0; for example, 120 results fetched with a match
        // count of -1 gives "120 / 0".
        hitOrSearch = string.Format("{0} / {1}", searchResultStatus.SearchResultGetCount, searchResultStatus.SearchMatchCount < 0 ? 0 : searchResultStatus.SearchMatchCount);
        SearchResultDataGridViewModel srdvm = new SearchResultDataGridViewModel(equipment.EquipmentName, status, hitOrSearch);
        Objectlist.Add(srdvm);
      }
      sur.SearchResultDataGrid.ItemsSource = Objectlist;
      sur.ShowDialog();
    }

    /// <summary>
    /// 検索中止処理
    /// </summary>
    private void progress_Canceled()
    {
      // Cancels only while the manager reports busy, so a cancel after completion has no effect.
      if (this._owner.searchManager.IsBusy)
      {
        this._owner.searchManager.CancelSearch();
      }
    }

    /// <summary>
    /// 検索スレッドが完了した時
    /// </summary>
    private void progress_Completed()
    {
      // Waits in 10 ms steps until the manager is idle, so its last results are available before
      // the final flush into the grid.
      while (this._owner.searchManager.IsBusy)
      {
        Thread.Sleep(10);
      }
      workProgressVmdDialog_ProgressChanged();

      // The dialog is stopped only after the final rows are added, and the summary dialog opens
      // after that.
      _progress.stopCustomSearch();

      ResultDialogOpen();
    }

    /// <summary>
    /// プログレスバーがスレッド処理を開始した時
    /// </summary>
    private void workProgressVmdDialog_DoWork()
    {
      int loopCount = 0;

      //SearchManager使用によって非同期にする
      this._owner.searchManager.BeginSearch(this._owner.VmdSearchTargetInfoCollection, this._owner.VmdSearchCondition);

      // Loops while the manager is busy; stopping the dialog on an error status below does not end
      // the loop, only the manager going idle does.
      while (this._owner.searchManager.IsBusy)
      {
        loopCount++;
        // Results are collected, counted and shown once per second.
        Thread.Sleep(1000);

        // 検索結果を取得
        this._commonCtrl.GetSearchResult(this._owner.searchManager, this._owner.TempSearchResultItems);

        // 検索件数
        int AllSearchMatchCounts = this._owner.searchManager.GetTotalSearchMatchCounts();
        // 取得済み件数
        int AllSearchResultGetCounts = this._owner.SearchListDataGrid.Items.Count + this._owner.TempSearchResultItems.Count;

        // The fetched count is rows already in the grid plus items still pending; for example, 40
        // rows plus 10 pending shows 50, measured against the manager's total of matches.
        _progress.ProgressStringChange(AllSearchResultGetCounts.ToString());
        _progress.ProgressValueChange(AllSearchResultGetCounts, AllSearchMatchCounts);

        // 検索結果一覧の更新
        updateListViewItem();

        // APIからのエラー応答があった場合は厳しのプログレスを非表示
        foreach (SearchTargetEquipmentInfo info in this._owner.VmdSearchTargetInfoCollection)
        {
          SearchResultStatus searchResultStatus = this._owner.searchManager.GetSearchStatus(info.EquipmentId);

          // If any target reports Failed, NoResponse or OverLimit, the progress dialog is stopped
          // while polling continues.
          if (searchResultStatus.Status == SearchProcessStatus.Failed || searchResultStatus.Status == SearchProcessStatus.NoResponse || searchResultStatus.Status == SearchProcessStatus.OverLimit)
          {
            _progress.stopCustomSearch();
          }
        }
      }
    }

    /// <summary>
    /// 検索結果一覧の更新
    /// </summary>
    private void updateListViewItem()
    {
      // Invoke waits for the UI thread, so the grid and the pending list are updated there before
      // the polling loop sleeps again.
      this._owner.Dispatcher.Invoke((Action)(() =>
      {
        workProgressVmdDialog_ProgressChanged();
      }));
    }
    /// <summary>
    /// スレッドの最終処理
    /// </summary>
    private void workProgressVmdDialog_ProgressChanged()
    {
      // A fresh formatter reads the current registry format on each flush; it shadows the field of
      // the same name.
      AsDateFormatter _asDateformatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);

      // Each pending result is turned into a grid row, with equipment and camera names resolved
      // through the owner's name dictionaries.
      foreach (SearchResultItem searchResultItem in this._owner.TempSearchResultItems)
      {
        SearchListViewItemViewModel itemVM = new SearchListViewItemViewModel(
          searchResultItem.RecordDateTime.LocalTime,
          searchResultItem.RecordDateTime.Gmt,
          _asDateformatter.FormatDateTime(searchResultItem.RecordDateTime),
          searchResultItem.RecordDateTime.TimeZone,
          searchResultItem.RecordDateTime.Summertime,
          this._commonCtrl.GetEquipmentName(searchResultItem.EquipmentId, this._owner.EquipmentNameDictionary),
          this._commonCtrl.GetCameraName(searchResultItem.CameraId, this._owner.CameraNameDictionary),
          searchResultItem.RecordTrigger,
          searchResultItem.EquipmentId,
          searchResultItem.CameraId,
          searchResultItem.ChannelId,
          this._commonCtrl.GetSearchTextExistence(searchResultItem.TextExistence),
          ""
          );
        this._owner.SearchListDataGrid.Items.Add(itemVM);
      }
      // The pending list is emptied after its items are copied, so the next flush does not add
      // them twice.
      this._owner.TempSearchResultItems.Clear();

      // 検索結果数表示
      this._owner.ResultCount.Text = this._owner.SearchListDataGrid.Items.Count.ToString();
    }

    /// <summary>
    /// 「VMD」検索結果リストクリック
    /// </summary>
    private void lvwVmdSearchResult_MouseClick(object sender, MouseButtonEventArgs e)
    {
      // closeFlg set to true means the finally block keeps the exclusion lock. That covers two
      // cases: the lock was never obtained, or a row was handed to playback, which needs the lock.
      // A click without a selected row leaves it false, so the lock is released.
      bool closeFlg = false;
      try
      {
        // 排他チェック
        if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.PlayAndSimpleSearch, ((MasterWindow)System.Windows.Application.Current.MainWindow).OpeItem.OperationTabItemContent))
        {
          //Exitで抜ける場合は、排他戻し処理allを行わないように設定する
          closeFlg = true;
          return;
        }

        // Recorded only after the exclusion check succeeds, so refused clicks leave no
        // user-operation entry.
        APLog.RnoteOverUSER("VMD検索結果リストクリック");
        if (this._owner.SearchListDataGrid.SelectedItem != null)
        {
          closeFlg = true;
          this._owner.Cursor = System.Windows.Input.Cursors.Wait;

          // The current condition and targets are saved as re-search info before playback starts,
          // so returning to this tab can restore them.
          SetMaintainsVmdSearchInfo();
          this._commonCtrl.SetOneStrokePlayImageInfo(this._owner.SearchListDataGrid, this._owner.StartPlay, this._owner.EquipmentNameDictionary, this._owner.CameraNameDictionary);
        }
      }
      catch
      {
        // The exception is rethrown unchanged; the finally block still restores the cursor and
        // releases the lock when closeFlg is false.
        throw;
      }
      finally
      {
        this._owner.Cursor = System.Windows.Input.Cursors.Arrow;
        //排他戻し処理を行わない場合
        if (!closeFlg)
        {
          ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.PlayAndSimpleSearch, ((MasterWindow)System.Windows.Application.Current.MainWindow).OpeItem.OperationTabItemContent);
        }
      }
    }

    /// <summary>
    /// VMD検索ベースPageのロードイベント
    /// 検索設定を初期化する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void VmdSearchLoaded(object sender, EventArgs e)
    {
      this._owner.InitializeSetting();
      // Removes the handler once InitializeSetting has run, so later Loaded events do not reset
      // the settings.
      this._owner.Loaded -= this.VmdSearchLoaded;
    }


    /// <summary>
    /// HD600の抽出を行う
    /// </summary>
    /// <returns></returns>
    private bool CheckFindHD600()
    {
      // Same test as CheckFindRecorderVMDSearch with a one-entry list; the area handlers use it to
      // decide whether to switch on a sensitivity combo at index 2.
      return CheckFindRecorderVMDSearch(new string[] { "HD600" });
    }

    /// <summary>
    /// 検索対象の録画機種の判定
    /// </summary>
    /// <param name="recorderTypes"></param>
    /// <returns>true = 検索対象 , false = 検索対象外 </returns>
    private bool CheckFindRecorderVMDSearch(string[] recorderTypes)
    {
      // Only checked top-level nodes are examined, and each requested type is tried against each
      // of them; the first match returns true, while an empty tree or an empty type list returns
      // false.
      foreach (CheckTreeViewModel checkTreeViewItems in this._owner.vmdTreeView.ItemsSource)
      {
        if (checkTreeViewItems.IsChecked)
        {
          foreach (string recorderType in recorderTypes)
          {
            if (0 != checkTreeViewItems.EquipmentID)
            {
              // Compares the equipment's IconType with the requested type. A camera node matches
              // directly, and a device node matches only if one of its checked children has both
              // ids set.
              if (recorderType == EquipmentManager.Instance.GetInfo(checkTreeViewItems.EquipmentID, "IconType", null))
              {
                if (checkTreeViewItems.CameraID != 0)
                {
                  return true;
                }
                else
                {
                  //親ノードまで来ている、かつSubItemsに子要素がある。
                  foreach (CheckTreeViewModel checkTreeViewSubitem in checkTreeViewItems.Items)
                  {
                    if (checkTreeViewSubitem.IsChecked && checkTreeViewSubitem.EquipmentID != 0 && checkTreeViewSubitem.CameraID != 0)
                    {
                      return true;
                    }
                  }
                }
              }
            }
            else
            {
              // A node without an equipment id is a group, so the search goes down through its
              // checked descendants.
              if (CheckRecoderTypeForHierarchyItem(checkTreeViewItems, recorderType))
              {
                return true;
              }
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// 録画機種を判定する
    /// </summary>
    /// <param name="checkTreeViewItems"></param>
    /// <returns></returns>
    private bool CheckRecoderTypeForHierarchyItem(CheckTreeViewModel checkTreeViewItems, string recorderType)
    {
      // Scans every checked child without stopping early: children that have items are searched
      // recursively, and leaves count only when both ids are nonzero and their IconType equals the
      // requested type.
      bool ret = false;
      foreach (CheckTreeViewModel ptrv in checkTreeViewItems.Items)
      {
        if (ptrv.IsChecked)
        {
          if (0 != ptrv.Items.Count)
          {
            if (CheckRecoderTypeForHierarchyItem(ptrv, recorderType))
            {
              ret = true; //こっちの条件なので終了しない
            }
          }
          else
          {
            if (0 != ptrv.EquipmentID && 0 != ptrv.CameraID)
            {
              if (recorderType.Equals(EquipmentManager.Instance.GetInfo(ptrv.EquipmentID, "IconType", null)))
              {
                ret = true;
              }
            }
          }
        }
      }

      return ret;
    }
    /// <summary>
    /// Builds the search condition from the date and time controls and from the areas on the
    /// current video host, then stores it on the owner; ActiveX must be non-null, or the query
    /// setup below fails.
    /// </summary>
    private void SetVmdSearchCondition()
    {
      SearchCondition searchcondition = new SearchCondition();

      searchcondition.SearchType = SearchCondition.KindOfSearch.Vmd;
      // The hour comes from the combo's SelectedIndex, so index 13 means 13:00; the minute is
      // parsed from the combo text and seconds are fixed at 0, so index 13 with "05" gives
      // 13:05:00.
      searchcondition.StartTime = new AsDateTime(new DateTime(
                                   this._owner.StartDatePicker.SelectedDate.Value.Year,
                                   this._owner.StartDatePicker.SelectedDate.Value.Month,
                                   this._owner.StartDatePicker.SelectedDate.Value.Day,
                                   Convert.ToInt32(this._owner.StartHourCmbBox.SelectedIndex),
                                   Convert.ToInt32(this._owner.StartTimeCmbBox.Text),
                                   Convert.ToInt32("0")));

      // The end time is built the same way as the start time, from the end controls.
      searchcondition.EndTime = new AsDateTime(new DateTime(
                                 this._owner.EndDatePicker.SelectedDate.Value.Year,
                                 this._owner.EndDatePicker.SelectedDate.Value.Month,
                                 this._owner.EndDatePicker.SelectedDate.Value.Day,
                                 Convert.ToInt32(this._owner.EndHourCmbBox.SelectedIndex),
                                 Convert.ToInt32(this._owner.EndTimeCmbBox.Text),
                                 Convert.ToInt32("0")));

      QueryCommandParameter query = new QueryCommandParameter();
      query.EquipmentId = this._owner.ActiveX.EquipmentId;
      CommandInfo cmdInfo = CommandManager.Instance.QueryCommand("VmdSearch", query);
      if (CommandStatus.Success == cmdInfo.CommandStatus)
      {
        IVmdSearch command = (IVmdSearch)cmdInfo.Command;

        // The interval in seconds is used only to read the areas; the condition stores the combo's
        // index, for example index 4 rather than 60.
        int maskIntervalValue = this.GetVMDMaskIntervalValue();
        searchcondition.MaskInterval = this._owner.cboMaskInterval.SelectedIndex;

        AsmWindowViewModel vm = System.Windows.Window.GetWindow(_owner).DataContext as AsmWindowViewModel;

        // Areas 0 to 3 are appended in order, so position n in VmdCoordinates is area n, matching
        // the order SetDisplayImageArea restores them in.
        for (int loopCount = 0; loopCount < VMD_AREA_COUNT; loopCount++)
        {
          searchcondition.VmdCoordinates.Add(command.GetVmdArea(this._owner.ActiveX, loopCount, maskIntervalValue, vm.ScaleX));
        }
        // Sensitivities are stored as combo indexes, and SetDisplayImageArea writes them back as
        // indexes.
        searchcondition.Sensitive1 = this._owner.cboSensitive1.SelectedIndex;
        searchcondition.Sensitive2 = this._owner.cboSensitive2.SelectedIndex;
        searchcondition.Sensitive3 = this._owner.cboSensitive3.SelectedIndex;
        searchcondition.Sensitive4 = this._owner.cboSensitive4.SelectedIndex;
      }
      // The condition is stored even if the command lookup failed; it then carries the times but
      // no areas or sensitivities.
      this._owner.VmdSearchCondition = searchcondition;
    }

    /// <summary>
    /// 検索条件設定エリアのチェック結果を
    /// 入力パラメータ指定の設定に配備する
    /// </summary>
    private bool SetVmdSearchTargetCollection()
    {
      // Builds a collection with a single target: the first checked top-level node that resolves
      // to one camera wins. If none does, it returns false and leaves the owner's previous
      // collection in place.
      SearchTargetEquipmentInfoCollection targetCollection = new SearchTargetEquipmentInfoCollection();
      SearchTargetEquipmentInfo tempTarget;

      foreach( CheckTreeViewModel topNode in this._owner.vmdTreeView.ItemsSource )
      {
        tempTarget = new SearchTargetEquipmentInfo();
        if (topNode.IsChecked)
        {
          if (0 != topNode.EquipmentID)
          {
            // For a device whose cameras are child nodes, the first checked child becomes the
            // target.
            if (topNode.EquipmentID != 0 && topNode.CameraID == 0)
            {
              //並列システムカメラはサブノードにカメラがぶら下がってるのでサブノードをチェックする
              //並列システムカメラはチェックボックスを押す事不可能なので1つ目のカメラを対象とする。
              foreach( CheckTreeViewModel subTreeViewModel in topNode.Items )
              {
                if (subTreeViewModel.IsChecked)
                {
                  tempTarget.EquipmentId = subTreeViewModel.EquipmentID;
                  tempTarget.TargetCameraIdList.Add(subTreeViewModel.CameraID);
                  targetCollection.Add(tempTarget);
                  this._owner.VmdSearchTargetInfoCollection = targetCollection;
                  return true;
                }
              }
            }
            else
            {
              tempTarget.EquipmentId = topNode.EquipmentID;
              tempTarget.TargetCameraIdList.Add(topNode.CameraID);
              targetCollection.Add(tempTarget);
              this._owner.VmdSearchTargetInfoCollection = targetCollection;
              return true;
            }
          }
          else
          {
            // For a group, a target is set only when exactly one checked camera lies beneath it;
            // otherwise the scan moves on to the next top-level node.
            Collection<CheckTreeViewModel> collectionViewModel = new Collection<CheckTreeViewModel>();
            this.GetCheckedHierarchyCameraItem(topNode, ref collectionViewModel);
            if (1 == collectionViewModel.Count)
            {
              tempTarget.EquipmentId = collectionViewModel[0].EquipmentID;
              tempTarget.TargetCameraIdList.Add(collectionViewModel[0].CameraID);
              targetCollection.Add(tempTarget);
              this._owner.VmdSearchTargetInfoCollection = targetCollection;
              return true;
            }
          }
        }
      }
      return false;

    }

    /// <summary>
    /// 映像設定
    /// </summary>
    /// <param name="equipmentId">機器ID</param>
    /// <param name="cameraId">カメラID</param>
    /// <returns>取得成功/失敗</returns>
    private bool GetVideoImageData(int equipmentId, int cameraId)
    {
      // Before the new host is created, the operation monitor image is cleared, any other image
      // area is stopped, and the previous host is disposed.
      this._owner.ClearOperationMonitorImageArea();
      if (null != this._owner.StopElseImageArea)
      {
        this._owner.StopElseImageArea();
      }
      this.ClearVideoImageData();
      // The new host replaces the owner's ActiveX right away, so it stays in place even if
      // fetching the frame below fails.
      this._owner.ActiveX = EquipmentManager.Instance.NewVideoActiveX(equipmentId, cameraId, "NW", false);
      // The seek time is parsed from the start date with the hour and minute combo texts, in
      // invariant culture; this reads the hour as text, whereas SetVmdSearchCondition uses the
      // hour combo's index.
      AsDateTime goToDateTime = new AsDateTime(DateTime.Parse(this._owner.StartDatePicker.SelectedDate.Value.Year.ToString("d") + "/" + this._owner.StartDatePicker.SelectedDate.Value.Month.ToString("d") + "/" + this._owner.StartDatePicker.SelectedDate.Value.Day.ToString("d") + " " + this._owner.StartHourCmbBox.Text + ":" + this._owner.StartTimeCmbBox.Text, System.Globalization.CultureInfo.InvariantCulture));
      this._owner.ActiveX.AxHost.Dock = DockStyle.Fill;
      this._owner.ActiveX.AxHost.TabStop = false;
      // Releasing the mouse after drawing on the image refreshes the area controls;
      // ClearVideoImageData removes this subscription before disposing the host.
      this._owner.ActiveX.MouseUp += this.ImageArea_MouseUp;
      this._owner.ActiveX.ImageFitToControl = 1;
      // The WinForms host is placed in the panel, replacing whatever child the panel held before.
      this._owner.pnlImage.Child = this._owner.ActiveX.AxHost;

      QueryCommandParameter query = new QueryCommandParameter();
      query.EquipmentId = equipmentId;
      CommandInfo commandinfo = CommandManager.Instance.QueryCommand("VmdSearch", query);

      bool result = false;
      // The frame fetch is wrapped so it can run either directly or inside the message box's
      // render event; in both cases it finishes before this method returns, because ShowDialog
      // blocks until the box closes.
      Action act = new Action(() =>
      {
        if (CommandStatus.Success == commandinfo.CommandStatus)
        {
          AsmWindowViewModel vm = System.Windows.Window.GetWindow(_owner).DataContext as AsmWindowViewModel;
          IVmdSearch command = (IVmdSearch)commandinfo.Command;
          bool isTimeout = false;
          // Fetches the frame at the equipment's local time for the seek instant, at the window's
          // scale; the timeout flag is not examined.
          if (command.GetImageData(this._owner.ActiveX, EquipmentManager.ToAsDateTime(equipmentId, goToDateTime.LocalTime), out isTimeout, vm.ScaleX, true, false))
          {
            // A fetch counts as successful only when the host reports a frame date. Without one,
            // the image and area controls are cleared and false is returned.
            if (null != this._owner.ActiveX.FrameDate)
            {
              this._owner.lblImageInfomation.Text = this._asDateformatter.FormatDateTime(this._owner.ActiveX.FrameDate, "/", ":");
              result = true;
            }
            else
            {
              this.ClearVideoImageData();
              result = false;
            }
          }
        }
      });

      //ファームがアップデート後、技適のラベルが映像に出てくる。
      //この処理が無い場合は画像イメージが画像表示前の画像イメージのまま残ってしまう
      //そのため、技適ラベルが映像に出る対象機質の場合は、技適ラベルが出る前後で、表示映像の整合を取る処理を入れている。
      EquipmentModel e = null;
      ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref e);
      // For these catalog series, the fetch runs once the modal box has rendered, and the box is
      // then force-closed.
      if (NxSeriesCommon.IsNxSeries(e.CatalogName) ||
          NxSeriesCommon.IsNuSeries(e.CatalogName) ||
          NxSeriesCommon.IsNxHighendSeries(e.CatalogName)
         )
      {
        var msgBox = new ASMMessageBox(Properties.Resources.TAB_SEARCH_0003_0019, "", System.Windows.Window.GetWindow(this._owner));
        msgBox.ContentRendered += (s, args) =>
        {
          act.Invoke();
          msgBox.ForcedClose();
        };
        msgBox.ShowDialog();
      }
      else
      {
        act.Invoke();
      }

      return result;
    }

    /// <summary>
    /// 映像エリアをクリアする
    /// </summary>
    public void ClearVideoImageData()
    {
      // The MouseUp handler is detached before the host is disposed, so no event reaches this
      // class from a disposed control.
      if (null != this._owner.ActiveX)
      {
        this._owner.ActiveX.MouseUp -= this.ImageArea_MouseUp;
        this._owner.ActiveX.AxHost.Dispose();
        this._owner.ActiveX = null;
      }

      // The frame label and all area controls are disabled and reset, since no areas can exist
      // until a new frame is loaded.
      this._owner.lblImageInfomation.Text = null;
      this._owner.btnAllArea.IsEnabled = false;
      this._owner.btnDeleteWhite.IsEnabled = false;
      this._owner.btnDeleteBlue.IsEnabled = false;
      this._owner.btnDeleteGreen.IsEnabled = false;
      this._owner.btnDeleteRed.IsEnabled = false;
      this._owner.cboSensitive1.IsEnabled = false;
      this._owner.cboSensitive2.IsEnabled = false;
      this._owner.cboSensitive3.IsEnabled = false;
      this._owner.cboSensitive4.IsEnabled = false;

      this._owner.cboSensitive1.SelectedIndex = 0;
      this._owner.cboSensitive2.SelectedIndex = 0;
      this._owner.cboSensitive3.SelectedIndex = 0;
      this._owner.cboSensitive4.SelectedIndex = 0;

      this._owner.cboMaskInterval.IsEnabled = false;
      // The interval list is rebuilt from the checked recorder type, using the same type list as
      // GetVMDMaskIntervalValue, so each combo index maps to the seconds that method returns.
      this._owner.cboMaskInterval.Items.Clear();
      //Bug7232
      if (CheckFindRecorderVMDSearch(new string[] { "NV200", "NX400","NX200", "NX300", "NX100", "NU101", "NU201", "NU300", "NU301", "NX210", "NX310", "NX410", "NX510" }))
      {
        //NV時の表示
        foreach (string s in this._owner.MaskIntervalListForNV200)
        {
          this._owner.cboMaskInterval.Items.Add(s);
        }
      }
      else
      {
        //HD600時の表示
        foreach (string s in this._owner.MaskIntervalListForHD600)
        {
          this._owner.cboMaskInterval.Items.Add(s);
        }
      }
      // Index 0 is 1 second in both lists, so a cleared image always starts from the shortest
      // interval.
      this._owner.cboMaskInterval.SelectedIndex = 0;
    }

    /// <summary>
    /// Jduge DeleteButtonEnabled
    /// </summary>
    /// <param name="iVmdSearch">IVmdSearch</param>
    /// <param name="areaNo">area No</param>
    /// <returns></returns>
    private bool JudgedDeleteButtonEnabled(IVmdSearch iVmdSearch, int areaNo)
    {
      // Reads area areaNo from the host and treats it as present when element 0 or element 2 is
      // positive; for example, {0, 0, 0, 0} gives false and {0, 10, 50, 40} gives true.
      bool ret = false;

      AsmWindowViewModel vm = System.Windows.Window.GetWindow(_owner).DataContext as AsmWindowViewModel;
      int[] area = new int[4] { 0, 0, 0, 0 };
      // Throws InvalidOperationException when the mask-interval combo's index is outside the list
      // that GetVMDMaskIntervalValue maps.
      int maskIntervalValue = this.GetVMDMaskIntervalValue();
      area = iVmdSearch.GetVmdArea(this._owner.ActiveX, areaNo, maskIntervalValue, vm.ScaleX);
      if (0 < area[0] || 0 < area[2])
      {
        ret = true;
      }

      return ret;
    }

    /// <summary>
    /// NVRカメラ映像に対するImage部分のMouseUpイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void ImageArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Raised by the WinForms video host after a drag on the image; it recalculates all four
      // areas' controls and the OK state.
      if (null != this._owner.ActiveX)
      {
        QueryCommandParameter query = new QueryCommandParameter();
        query.EquipmentId = this._owner.ActiveX.EquipmentId;
        CommandInfo cmdInfo = CommandManager.Instance.QueryCommand("VmdSearch", query);
        if (CommandStatus.Success == cmdInfo.CommandStatus)
        {
          IVmdSearch command = (IVmdSearch)cmdInfo.Command;

          //1分割目
          if (this.JudgedDeleteButtonEnabled(command, 0))
          {
            this._owner.btnDeleteWhite.IsEnabled = true;
            if (!this._owner.cboSensitive1.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive1.IsEnabled = true;
              this._owner.cboSensitive1.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteWhite.IsEnabled = false;
            this._owner.cboSensitive1.IsEnabled = false;
            this._owner.cboSensitive1.SelectedIndex = 0;
          }

          //2分割目
          if (this.JudgedDeleteButtonEnabled(command, 1))
          {
            this._owner.btnDeleteBlue.IsEnabled = true;
            if (!this._owner.cboSensitive2.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive2.IsEnabled = true;
              this._owner.cboSensitive2.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteBlue.IsEnabled = false;
            this._owner.cboSensitive2.IsEnabled = false;
            this._owner.cboSensitive2.SelectedIndex = 0;
          }

          //3分割目
          if (this.JudgedDeleteButtonEnabled(command, 2))
          {
            this._owner.btnDeleteGreen.IsEnabled = true;
            if (!this._owner.cboSensitive3.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive3.IsEnabled = true;
              this._owner.cboSensitive3.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteGreen.IsEnabled = false;
            this._owner.cboSensitive3.IsEnabled = false;
            this._owner.cboSensitive3.SelectedIndex = 0;
          }

          //4分割目
          if (this.JudgedDeleteButtonEnabled(command, 3))
          {
            this._owner.btnDeleteRed.IsEnabled = true;
            if (!this._owner.cboSensitive4.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive4.IsEnabled = true;
              this._owner.cboSensitive4.SelectedIndex = 2;
            }
          }
          else
          {
            this._owner.btnDeleteRed.IsEnabled = false;
            this._owner.cboSensitive4.IsEnabled = false;
            this._owner.cboSensitive4.SelectedIndex = 0;
          }

          if (this._owner.btnDeleteWhite.IsEnabled ||
             this._owner.btnDeleteBlue.IsEnabled ||
             this._owner.btnDeleteGreen.IsEnabled ||
             this._owner.btnDeleteRed.IsEnabled)
          {
            //Bug7232NX300/NV200/HD600の場合の追加
            if (CheckFindRecorderVMDSearch(new string[] { "HD600", "NV200", "NX400", "NX200", "NX300", "NX100", "NU101", "NU201", "NU300", "NU301", "NX210", "NX310", "NX410", "NX510" }))
            {
              this._owner.cboMaskInterval.IsEnabled = true;
            }
            else
            {
              this._owner.cboMaskInterval.IsEnabled = false;
            }
          }
          else
          {
            this._owner.cboMaskInterval.IsEnabled = false;
          }
        }
        if (this._owner.CheckVmdSearchCondition())
        {
          this._owner.OkButton.IsEnabled = true;
        }
        else
        {
          this._owner.OkButton.IsEnabled = false;
        }
      }
    }

    /// <summary>
    /// 条件のマスク間隔に応じた値を取得する
    /// </summary>
    /// <returns></returns>
    private int GetVMDMaskIntervalValue()
    {
      //Bug7232
      if (CheckFindRecorderVMDSearch(new string[] { "NV200", "NX400", "NX200", "NX300", "NX100", "NU101", "NU201", "NU300", "NU301", "NX210", "NX310", "NX410", "NX510" }))
      {
        //NV時の表示
        switch (this._owner.cboMaskInterval.SelectedIndex)
        {
          //1秒
          case 0:
            // The indexes follow the longer list that ClearVideoImageData loads; for example,
            // index 5 returns 300 seconds.
            return 1;
          //5秒
          case 1:
            return 5;
          //10秒
          case 2:
            return 10;
          //30秒
          case 3:
            return 30;
          //1分
          case 4:
            return 60;
          //5分
          case 5:
            return 300;
          //10分
          case 6:
            return 600;
          // Thrown when the index is -1 or beyond the seven entries; JudgedDeleteButtonEnabled and
          // SetVmdSearchCondition both pass this on.
          default:
            throw new InvalidOperationException("cboMaskInterval.SelectedIndex");
        }
      }
      else
      {
        //HD600時の表示
        switch (this._owner.cboMaskInterval.SelectedIndex)
        {
          //1秒
          case 0:
            // The shorter list has four entries; for example, index 2 returns 3600 seconds.
            return 1;
          //1分
          case 1:
            return 60;
          //1時間
          case 2:
            return 3600;
          //1日
          case 3:
            return 86400;
          default:
            // Any index outside 0 to 3 for the shorter list throws here.
            throw new InvalidOperationException("cboMaskInterval.SelectedIndex");
        }
      }
    }

    /// <summary>
    /// 再検索時に受け取った検索時間をVMD検索のページに補完する
    /// </summary>
    /// <returns></returns>
    public void SetDisplaySearchTime()
    {
      // Without a saved condition, the owner puts the current date and time into the controls
      // instead.
      if (null != this._researchInfo.vmdSearchCondition)
      {
        // Hours are filled through the shared helper, while minutes below are written as combo
        // text.
        _commonCtrl.SetDisplaySearchHour(_owner.StartHourCmbBox, this._researchInfo.vmdSearchCondition.StartTime.LocalTime);
        _commonCtrl.SetDisplaySearchHour(_owner.EndHourCmbBox, this._researchInfo.vmdSearchCondition.EndTime.LocalTime);

        // Minutes are zero-padded to two digits to match the combo text, so 7 becomes "07" while
        // 45 stays "45".
        if (this._researchInfo.vmdSearchCondition.StartTime.LocalTime.Minute < 10)
        {
          this._owner.StartTimeCmbBox.Text = Convert.ToString("0" + this._researchInfo.vmdSearchCondition.StartTime.LocalTime.Minute.ToString());
        }
        else
        {
          this._owner.StartTimeCmbBox.Text = Convert.ToString(this._researchInfo.vmdSearchCondition.StartTime.LocalTime.Minute);
        }

        if (this._researchInfo.vmdSearchCondition.EndTime.LocalTime.Minute < 10)
        {
          this._owner.EndTimeCmbBox.Text = Convert.ToString("0" + this._researchInfo.vmdSearchCondition.EndTime.LocalTime.Minute.ToString());
        }
        else
        {
          this._owner.EndTimeCmbBox.Text = Convert.ToString(this._researchInfo.vmdSearchCondition.EndTime.LocalTime.Minute);
        }
        this._owner.StartDatePicker.Text = this._researchInfo.vmdSearchCondition.StartTime.LocalTime.ToString();
        this._owner.EndDatePicker.Text = this._researchInfo.vmdSearchCondition.EndTime.LocalTime.ToString();

        // SelectedDate receives only the date part, after the picker text was set from the full
        // local time.
        this._owner.StartDatePicker.SelectedDate = this._researchInfo.vmdSearchCondition.StartTime.LocalTime.Date;
        this._owner.EndDatePicker.SelectedDate = this._researchInfo.vmdSearchCondition.EndTime.LocalTime.Date;
      }
      else
      {
        this._owner.SetDisplayDateTimeNow();
      }
    }

    /// <summary>
    /// 再検索時に受け取った検索機器をツリーに補完する
    /// </summary>
    /// <returns></returns>
    public bool SetDisplayVmdSearchEquipmentTree()
    {
      // Checks a single camera from the saved targets and returns true at once; it returns false
      // when nothing is saved or nothing matches.
      if (null != this._researchInfo.vmdSearchTargetCollection)
      {
        foreach (SearchTargetEquipmentInfo stei in this._researchInfo.vmdSearchTargetCollection)
        {
          foreach (CheckTreeViewModel topNode in this._owner.vmdTreeView.ItemsSource)
          {
            // Null entries in the tree source are skipped.
            if (null != topNode)
            {
              if (0 != topNode.EquipmentID)
              {
                if (topNode.EquipmentID != 0 && topNode.CameraID == 0)
                {
                  // Device nodes are matched on equipment id first, then on the camera id of one
                  // of their child nodes.
                  if (topNode.EquipmentID == stei.EquipmentId)
                  {
                    foreach (int cameraId in stei.TargetCameraIdList)
                    {
                      foreach (CheckTreeViewModel subTreeViewModel in topNode.Items)
                      {
                        if (subTreeViewModel.CameraID == cameraId)
                        {
                          subTreeViewModel.IsChecked = true;

                          return true;
                        }
                      }
                    }
                  }
                }
                else
                {
                  // A camera node at top level is matched on camera id alone; its equipment id is
                  // not compared with the saved target's.
                  foreach (int cameraId in stei.TargetCameraIdList)
                  {
                    if (topNode.CameraID == cameraId)
                    {
                      topNode.IsChecked = true;

                      return true;
                    }
                  }
                }
              }
              else if (this.SetHierarchyNodeCheckFromIdList(topNode, stei.TargetCameraIdList))
              {
                return true;
              }
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// IdListから並列システムカメラを判定する。
    /// </summary>
    /// <param name="prtv"></param>
    /// <param name="cameraIDList"></param>
    /// <returns></returns>
    public bool SetHierarchyNodeCheckFromIdList(CheckTreeViewModel prtv, Collection<int> cameraIDList)
    {
      // Depth-first: a node with both ids is a camera and is checked when its CameraID is in the
      // list. Any other node, including a device with camera id 0, passes the search to its
      // children, and the search stops at the first match.
      if (0 != prtv.EquipmentID && 0 != prtv.CameraID)
      {
        foreach (int cameraId in cameraIDList)
        {
          if (prtv.CameraID == cameraId)
          {
            prtv.IsChecked = true;

            return true;
          }
        }
      }
      else
      {
        foreach (CheckTreeViewModel ptrv in prtv.Items)
        {
          if (this.SetHierarchyNodeCheckFromIdList(ptrv, cameraIDList))
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// 再検索時に受け取ったVMD検索設定を反映する
    /// </summary>
    public void SetDisplayImageArea()
    {
      //1番目の機器から再検索する
      if (this.GetVideoImageData(this._researchInfo.vmdSearchTargetCollection[0].EquipmentId, this._researchInfo.vmdSearchTargetCollection[0].TargetCameraIdList[0]))
      {
        // Runs only after the first saved target's frame has loaded, so the saved areas are drawn
        // on that camera.
        QueryCommandParameter query = new QueryCommandParameter();
        IVideoActiveX videoactivex = this._owner.ActiveX;
        // The host is sized to the panel before the areas are applied.
        videoactivex.AxHost.Width = (int)this._owner.pnlImage.Width;
        videoactivex.AxHost.Height = (int)this._owner.pnlImage.Height;
        query.EquipmentId = videoactivex.EquipmentId;
        CommandInfo cmdInfo = CommandManager.Instance.QueryCommand("VmdSearch", query);
        if (CommandStatus.Success == cmdInfo.CommandStatus)
        {
          IVmdSearch command = (IVmdSearch)cmdInfo.Command;
          int area_cnt = 0;
          AsmWindowViewModel vm = System.Windows.Window.GetWindow(_owner).DataContext as AsmWindowViewModel;
          // Saved areas are applied in order with their position as the area index, so a saved
          // list of four gives areas 0 to 3.
          foreach (int[] vmdcrdinate in this._researchInfo.vmdSearchCondition.VmdCoordinates)
          {
            command.SetVmdArea(this._owner.ActiveX, area_cnt, vmdcrdinate, vm.ScaleX);
            area_cnt++;
          }

          //1分割目
          if (this.JudgedDeleteButtonEnabled(command, 0))
          {
            this._owner.btnDeleteWhite.IsEnabled = true;
            if (!this._owner.cboSensitive1.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive1.IsEnabled = true;
              // When restoring, a newly enabled sensitivity combo takes the saved index instead of
              // index 2.
              this._owner.cboSensitive1.SelectedIndex = this._researchInfo.vmdSearchCondition.Sensitive1;
            }
          }
          else
          {
            this._owner.btnDeleteWhite.IsEnabled = false;
            this._owner.cboSensitive1.IsEnabled = false;
            this._owner.cboSensitive1.SelectedIndex = 0;
          }

          //2分割目
          if (this.JudgedDeleteButtonEnabled(command, 1))
          {
            this._owner.btnDeleteBlue.IsEnabled = true;
            if (!this._owner.cboSensitive2.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive2.IsEnabled = true;
              this._owner.cboSensitive2.SelectedIndex = this._researchInfo.vmdSearchCondition.Sensitive2;
            }
          }
          else
          {
            this._owner.btnDeleteBlue.IsEnabled = false;
            this._owner.cboSensitive2.IsEnabled = false;
            this._owner.cboSensitive2.SelectedIndex = 0;
          }

          //3分割目
          if (this.JudgedDeleteButtonEnabled(command, 2))
          {
            this._owner.btnDeleteGreen.IsEnabled = true;
            if (!this._owner.cboSensitive3.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive3.IsEnabled = true;
              this._owner.cboSensitive3.SelectedIndex = this._researchInfo.vmdSearchCondition.Sensitive3;
            }
          }
          else
          {
            this._owner.btnDeleteGreen.IsEnabled = false;
            this._owner.cboSensitive3.IsEnabled = false;
            this._owner.cboSensitive3.SelectedIndex = 0;
          }

          //4分割目
          if (this.JudgedDeleteButtonEnabled(command, 3))
          {
            this._owner.btnDeleteRed.IsEnabled = true;
            if (!this._owner.cboSensitive4.IsEnabled && CheckFindHD600())
            {
              this._owner.cboSensitive4.IsEnabled = true;
              this._owner.cboSensitive4.SelectedIndex = this._researchInfo.vmdSearchCondition.Sensitive4;
            }
          }
          else
          {
            this._owner.btnDeleteRed.IsEnabled = false;
            this._owner.cboSensitive4.IsEnabled = false;
            this._owner.cboSensitive4.SelectedIndex = 0;
          }

          if (this._owner.btnDeleteWhite.IsEnabled ||
             this._owner.btnDeleteBlue.IsEnabled ||
             this._owner.btnDeleteGreen.IsEnabled ||
             this._owner.btnDeleteRed.IsEnabled)
          {
            //Bug7232NX300の場合の追加
            if (CheckFindRecorderVMDSearch(new string[] { "HD600", "NV200", "NX400", "NX200", "NX300", "NX100", "NU101", "NU201", "NU300", "NU301", "NX210", "NX310", "NX410", "NX510" }))
            {
              this._owner.cboMaskInterval.IsEnabled = true;
              // The saved interval index is restored after the area checks, which read the areas
              // using the index the combo held beforehand.
              this._owner.cboMaskInterval.SelectedIndex = this._researchInfo.vmdSearchCondition.MaskInterval;
            }
            else
            {
              this._owner.cboMaskInterval.IsEnabled = false;
            }
          }
          else
          {
            this._owner.cboMaskInterval.IsEnabled = false;
          }
        }

        // After a successful restore both buttons are enabled, whatever their state was before.
        this._owner.btnAllArea.IsEnabled = true;
        this._owner.btnImageDisplay.IsEnabled = true;
      }
    }

    /// <summary>
    /// 検索結果の再検索情報を引き継ぐ
    /// </summary>
    /// <returns></returns>
    private void SetMaintainsVmdSearchInfo()
    {
      // Saves the search type, the owner's current condition and target collection, and the result
      // grid, so that SetDisplaySearchTime, SetDisplayVmdSearchEquipmentTree and
      // SetDisplayImageArea can rebuild this tab later.
      this._researchInfo.searchType = SearchCommonControl.KindOfSearch.Vmd;
      this._SearchListDataGrid = this._owner.SearchListDataGrid;
      this._researchInfo.vmdSearchCondition = this._owner.VmdSearchCondition;
      this._researchInfo.vmdSearchTargetCollection = this._owner.VmdSearchTargetInfoCollection;
    }
    #endregion
  }
}
