/*
 * Drives the device tree's context menu on the operation screen: when the menu opens it stores the
 * tree node under the mouse, and every item's click handler works on that stored node. The browser
 * items query an OperatingWindow command for the node's equipment and call Prepare; when Prepare
 * returns 1 they first open a blank minimized Edge window and show a wait window whose closing
 * decides whether the operating window starts or the preparation is deleted. The GXD300 items
 * share one CGI sender, guarded by its InProgress flag. Negative browser result codes end in
 * ShowBrowserMessage, which picks the error text.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Windows;
using System.Windows.Input;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 機種ごとのコンテキストメニューのクリック時のコントローラ
    /// </summary>
    public class EquipmentContextMenuControl
    {
        #region << 定数・列挙型定義 >>
        /// <summary>
        /// 操作ウインドウを起動するためのパラメータ
        /// </summary>
        private const string COMMAND_TYPE_OPERATINGWINDOW = "OperatingWindow";
        #endregion

        #region << 変数定義 >>

        /// <summary>
        /// GroupDialogのグループ番号
        /// </summary>
        private string _groupNum = string.Empty;

        /// <summary>
        /// SequenceDialogのシーケンス番号
        /// </summary>
        private string _sequenceNum = string.Empty;

        /// <summary>
        /// SequenceDialogのインターバル
        /// </summary>
        private int _sequenceInterval;

        /// <summary>
        /// 運用画面のインスタンス
        /// </summary>
        private OperationContent _operationContent;

        /// <summary>
        /// TreeViewItemを取得する位置の格納用
        /// </summary>
        private Point _point;

        /// <summary>
        /// 選択したTreeViewItem
        /// </summary>
        private AsmTreeViewModel _selectTreeViewItem;

        /// <summary>
        /// GXD300へCGIを送信するクラス
        /// </summary>
        private SendCgiForGXD300 _sendCgiForGXD300;

        /// <summary>
        /// メッセージ名
        /// </summary>
        private string _gxd300EquipmentName = string.Empty;

        /// <summary>
        /// EdgeWaitWindow
        /// </summary>
        private EdgeWaitWindow _startBrowserMessage;

        /// <summary>
        /// 操作ウインドウ起動メソッド格納インターフェース
        /// </summary>
        private IOperatingWindow _ope;

        #endregion

        #region Public メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="operationContent">[in]画面表示部分</param>
        public EquipmentContextMenuControl(OperationContent operationContent)
        {
            // Opened must fire before any Click so that _selectTreeViewItem holds the node the
            // menu was opened on; the click handlers read only that field, never the tree's
            // current selection.
            _operationContent = operationContent;
            _operationContent.TreeViewContextMenu.Opened += TreeViewContextMenu_Opened;
            _operationContent.EquipmentStartBrowser.Click += EquipmentStartBrowser_Click;
            _operationContent.EquipmentResetIcon.Click += EquipmentResetIcon_Click;
            _operationContent.MicStartBrowser.Click += MicStartBrowser_Click;
            _operationContent.GroupGXD300.Click += GroupGXD300_Click;
            _operationContent.SequenceGXD300.Click += SequenceGXD300_Click;
            _operationContent.StopSequenceGXD300.Click += StopSequenceGXD300_Click;
            // One sender serves the group, sequence and stop requests, so its InProgress flag
            // guards all three against overlapping sends, and all its web errors reach
            // WebExceptionDelegateEvent.
            _sendCgiForGXD300 = new SendCgiForGXD300();
            _sendCgiForGXD300.WebExceptionDelegateEvent += WebExceptionDelegateEvent;
        }

        /// <summary>
        /// SendCgiForGXD300クラスのWebExceptionDelegateのイベントメソッド
        /// </summary>
        /// <param name="e">[in]WebExceptionクラスのインスタンス</param>
        private void WebExceptionDelegateEvent(WebException e)
        {
            // BeginInvoke queues the message onto the content's dispatcher and returns at once, so
            // the box is shown on the UI thread whichever thread raised the event; the text names
            // the equipment last stored in _gxd300EquipmentName by GetHttpConnection or
            // SequenceGXD300_Click.
            _operationContent.Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    // An exception inside the queued action would surface on the dispatcher rather
                    // than to the sender, so it is caught and only logged.
                    try
                    {
                        MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                            MainAPResource.COM_MSG_CONNECTION_ERR, _gxd300EquipmentName),
                            MainAPResource.COM_MSG_SEND_ERR,
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation,
                            MessageBoxResult.OK);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));
        }

        /// <summary>
        /// MenuItemポップアップ表示時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">The event data.</param>
        private void TreeViewContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            try
            {
                // The position is taken relative to the tree so that the hit test finds the node
                // that was right-clicked; the click handlers check the stored node for null before
                // using it.
                _point = Mouse.GetPosition(_operationContent.DeviceTreeView);
                _selectTreeViewItem = TreeViewItemAssistant.GetTreeViewItemFromPoint(_operationContent.DeviceTreeView, _point);
            }
            catch (Exception err)
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.ERROR, "EquipmentStartBrowser_Click() " + err.Message);
            }
        }

        /// <summary>
        /// 「ブラウザ起動」押下処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">The event data.</param>
        private void EquipmentStartBrowser_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.TRACE, "EquipmentStartBrowser_Click()");
                if (_selectTreeViewItem != null)
                {
                    // Only one wait window is tracked, so any wait window still open from an
                    // earlier request is force-closed before this request can replace the field.
                    CloseEdgeWaitWindow();
                    int eqID = _selectTreeViewItem.EquipmentID;
                    int camID = _selectTreeViewItem.CameraID;
                    // A Talvato recorder that the Talvato manager knows about opens its own operating
                    // window. Every other device goes through the equipment command.
                    if (_selectTreeViewItem.Talvato && TalvatoDvrManager.Instance.SearchId(eqID))
                    {
                        TalvatoDvrManager.Instance.StartOperatingWindow(eqID);
                    }
                    else
                    {
                        // When the command status is not OK nothing is shown and no operation log
                        // is written.
                        var result = EquipmentManager.Instance.QueryCommand(eqID, COMMAND_TYPE_OPERATINGWINDOW, null);
                        if (result.CommandStatus == CommandStatus.OK)
                        {
                            _ope = (IOperatingWindow)result.Command;
                            // The browser type is read before Prepare so the same value reaches
                            // both the direct start and the deferred start in the Closed handler.
                            int selectBrowser = RegistryAssistant.Instance.WebBrowser;
                            // Prepare's result picks the path: 1 needs a fresh blank browser and
                            // user confirmation first, a negative value is an error code to show,
                            // and any other value (0 or above 1) starts the operating window at
                            // once.
                            int reslt = _ope.Prepare(camID);
                            if (reslt == 1)
                            {
                                // A result of 0 or less ends here: if the user cancels the Edge
                                // restart prompt, BlankBrowserStart returns 0, ShowBrowserMessage
                                // shows nothing for 0, and Delete undoes Prepare; the early return
                                // also skips the operation log.
                                int browserResult = this.BlankBrowserStart(camID);
                                if (0 >= browserResult)
                                {
                                    this.ShowBrowserMessage(browserResult);
                                    _ope.Delete(camID);
                                    return;
                                }
                                else
                                {
                                    // The wait window is modeless, so this handler returns while
                                    // the user waits; camID and selectBrowser are captured by the
                                    // lambda, and the Closed handler later finishes the request
                                    // through the _ope field.
                                    _startBrowserMessage = new EdgeWaitWindow(Window.GetWindow(_operationContent));
                                    _startBrowserMessage.Closed += (s, b) => { this._startBrowserMessage_Closed(camID, selectBrowser); };
                                    _startBrowserMessage.Show();
                                }
                            }
                            else if (reslt < 0)
                            {
                                // The error is only shown here; Delete is not called, and the
                                // operation log below is still written.
                                ShowBrowserMessage(reslt);
                            }
                            else
                            {
                                int res = _ope.startOperatingWindow(camID, selectBrowser);
                                ShowBrowserMessage(res);
                            }
                            // Written for every OK command outcome except the blank-browser
                            // failure, which returned above.
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_START_BROWSER", eqID, camID, false, false, false);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure in the handler is logged and swallowed, so the click never
                // propagates an exception to the menu.
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.ERROR, "EquipmentStartBrowser_Click() " + err.Message);
            }
        }

        /// <summary>
        /// EdgeWaitWindow終了時の処理
        /// </summary>
        /// <param name="camID">カメラID</param>
        /// <param name="selectBrowser">ブラウザ種別</param>
        private void _startBrowserMessage_Closed(int camID, int selectBrowser)
        {
            // Uses the _ope field, which holds the command of the latest request; only a Result of
            // OK goes on to start the operating window.
            if (_startBrowserMessage.Result == MessageBoxResult.OK)
            {
                int res = _ope.startOperatingWindow(camID, selectBrowser);
                ShowBrowserMessage(res);
            }
            else
            {
                // Any result other than OK undoes Prepare for this ID.
                _ope.Delete(camID);
            }
            // Clearing the field tells ActivateEdgeWaitWindow and CloseEdgeWaitWindow that no wait
            // window is pending.
            _startBrowserMessage = null;
        }

        /// <summary>
        /// TreeViewのカメラアイコンをリセットくる
        /// </summary>
        /// <param name="items">アイコンをリセットするツリー表示情報</param>
        /// <param name="camID">カメラID</param>
        private void ResetCameraIcon(IEnumerable<AsmTreeViewModel> items, int camID)
        {
            // Depth-first walk: nodes with children are searched recursively, and only leaf nodes
            // are compared with camID.
            foreach (AsmTreeViewModel avm in items)
            {
                if (avm.Items.Count > 0)
                {
                    ResetCameraIcon(avm.Items, camID);
                }
                else
                {
                    AsmTreeViewModel camera = avm;
                    if (camera?.CameraID == camID)
                    {
                        (camera).IsError = false;
                        // The return ends only the current level's loop; an outer call keeps
                        // scanning its remaining siblings, so matching leaves under other parents
                        // are reset too, but only the first match within one parent.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 「アイコンをリセット」押下処理処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">The event data.</param>
        private void EquipmentResetIcon_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.TRACE, "EquipmentResetIcon_Click()");
                if (_selectTreeViewItem != null)
                {
                    int eqID = _selectTreeViewItem.EquipmentID;
                    int camID = _selectTreeViewItem.CameraID;
                    // Only nodes with a camera ID above 0 are reset and logged; for 0 or below the
                    // click does nothing.
                    if (camID > 0)
                    {
                        // MasterWindow取得
                        if (Window.GetWindow(_operationContent) is MasterWindow masterWin)
                        {
                            // 画面とツリーのステータスをリセット
                            masterWin.SetCameraIcon(Logic.Equipments.HardwareErrorEventArgs.CameraConnectionState.Resume, eqID, camID);
                        }
                        // The operation log is written even when the owning window is not a
                        // MasterWindow and no icon was reset.
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_RESET_ICON", eqID, camID, false, false, false);
                    }
                }
            }
            catch (Exception err)
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.ERROR, "EquipmentResetIcon_Click() " + err.Message);
            }
        }

        /// <summary>
        /// Treeに表示されているカメラアイコン変更
        /// （外部からの呼び出し）
        /// </summary>
        /// <param name="camID">カメラID</param>
        public void ResetEquipmentTreeCameraIcon(int camID)
        {
            // The tree's ItemsSource is treated as the root list of AsmTreeViewModel nodes and
            // walked by ResetCameraIcon.
            ResetCameraIcon(_operationContent.DeviceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, camID);
        }

        /// <summary>
        /// EdgeWaitWindowをActiveにする
        /// </summary>
        public void ActivateEdgeWaitWindow()
        {
            // Only a pending wait window is brought to the front; with none open this does
            // nothing.
            if (_startBrowserMessage != null)
            {
                _startBrowserMessage.Activate();
            }
        }

        /// <summary>
        /// EdgeWaitWindowを閉じる場合
        /// </summary>
        public void CloseEdgeWaitWindow()
        {
            if (_startBrowserMessage != null)
            {
                // The field is cleared right after ForcedClose so the next request starts with no
                // pending window.
                _startBrowserMessage.ForcedClose();
                _startBrowserMessage = null;
            }

        }

        /// <summary>
        /// MicrophoneコンテキストメニュークリックEvent
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">The event data.</param>
        private void MicStartBrowser_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.TRACE, "MicStartBrowser_Click()");
                if (_selectTreeViewItem != null)
                {
                    CloseEdgeWaitWindow();

                    // The node's camera ID is only the key for MicComponent; GetMicID then
                    // overwrites camID and sets eqID, and from here on the microphone path passes
                    // eqID where the camera path passes camID.
                    int camID = _selectTreeViewItem.CameraID;
                    var mc = new MicComponent(camID, true);
                    if (mc != null)
                    {
                        int eqID = 0;
                        mc.GetMicID(out eqID, out camID);
                        // Both a null result and a non-OK status end the handler without a message
                        // or log.
                        var result = EquipmentManager.Instance.QueryCommand(eqID, COMMAND_TYPE_OPERATINGWINDOW, null);
                        if (result != null && result.CommandStatus == CommandStatus.OK)
                        {
                            _ope = (IOperatingWindow)result.Command;
                            // Same three-way choice as in EquipmentStartBrowser_Click, but keyed
                            // by eqID and with browser type 0 both for the direct and the deferred
                            // start.
                            int opeResult = _ope.Prepare(eqID);
                            if (opeResult == 1)
                            {
                                int browserResult = BlankBrowserStart(eqID);
                                if (browserResult <= 0)
                                {
                                    this.ShowBrowserMessage(browserResult);
                                    _ope.Delete(eqID);
                                    return;
                                }
                                else
                                {
                                    _startBrowserMessage = new EdgeWaitWindow(Window.GetWindow(_operationContent));
                                    // The lambda passes eqID as the Closed handler's camID
                                    // argument and 0 as the browser type, matching the Prepare
                                    // call above.
                                    _startBrowserMessage.Closed += (s, b) => { this._startBrowserMessage_Closed(eqID, 0); };
                                    _startBrowserMessage.Show();
                                }
                            }
                            else if (opeResult < 0)
                            {
                                ShowBrowserMessage(opeResult);
                            }
                            else
                            {
                                int startResult = _ope.startOperatingWindow(eqID, 0);
                                ShowBrowserMessage(startResult);
                            }
                            // Logged with the IDs returned by GetMicID, not with the node's own
                            // camera ID.
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_START_BROWSER", eqID, camID, false, false, false);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.ERROR, "MicStartBrowser_Click() " + err.Message);
            }
        }

        /// <summary>
        /// シーケンス停止ボタンクリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">The event data.</param>
        private void StopSequenceGXD300_Click(object sender, RoutedEventArgs e)
        {
            // CGI送信中は、コンテキストメニューのクリック無視
            if (_sendCgiForGXD300.InProgress)
            {
                return;
            }
            // GetHttpConnection returns null when no node has been stored, and that value is
            // passed on unchanged.
            _sendCgiForGXD300.SendCgiStopSequence(GetHttpConnection());
        }

        /// <summary>
        /// GXD300のシーケンスボタンクリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">The event data.</param>
        private void SequenceGXD300_Click(object sender, RoutedEventArgs e)
        {
            // CGI送信中は、コンテキストメニューのクリック無視
            if (_sendCgiForGXD300.InProgress)
            {
                return;
            }
            if (_selectTreeViewItem == null)
            {
                return;
            }
            EquipmentModel equipmentModel = null;
            // This looks up the equipment from the node captured when the menu opened.
            ASDBRemoteObjectWrapper.GetEquipmentInfo(_selectTreeViewItem.EquipmentID, ref equipmentModel);
            // Without an equipment record the dialog is not shown and the stored values stay as
            // they were.
            if (equipmentModel != null)
            {
                // Set here so that a web error raised while the dialog sends CGI names this
                // equipment.
                _gxd300EquipmentName = equipmentModel.EquipmentName;
                // The last accepted sequence number and interval are passed in so the dialog opens
                // with the previous values; the shared sender keeps the InProgress guard in force
                // while the dialog sends.
                GXD300SequenceControlDialog dlg = new GXD300SequenceControlDialog(_sequenceNum, _sequenceInterval, _sendCgiForGXD300, GetHttpConnection());
                Window owner = Application.Current.MainWindow;
                AsmWindowViewModel viewModel = owner.DataContext as AsmWindowViewModel;
                dlg.Owner = owner;
                // The dialog's designed size is multiplied by the main window's view-model scale;
                // for example a width of 400 with ScaleX 1.5 becomes 600.
                dlg.Width = dlg.Width  * viewModel.ScaleX;
                dlg.Height = dlg.Height * viewModel.ScaleY;
                dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dlg.ShowDialog();
                // Only an OK result stores the values; on cancel the previous ones are kept for
                // the next opening.
                if (dlg.DialogResult == true)
                {
                    _sequenceNum = dlg.SequenceTextBox.Text;

                    if (dlg.IntervalComboBox.SelectedValue != null)
                    {
                        // The interval is kept only when one is selected; otherwise the previous
                        // interval stays.
                        _sequenceInterval = (int)dlg.IntervalComboBox.SelectedValue;
                    }
                }
            }

        }

        /// <summary>
        /// GXD300のグループボタンクリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">The event data.</param>
        private void GroupGXD300_Click(object sender, RoutedEventArgs e)
        {
            //CGI送信中は、コンテキストメニューのクリック無視
            if (_sendCgiForGXD300.InProgress)
            {
                return;
            }
            // No stored-node or equipment check is made here; the dialog receives whatever
            // GetHttpConnection returns, including null when no node is stored.
            GXD300GroupControlDialog dlg = new GXD300GroupControlDialog(_groupNum, _sendCgiForGXD300, GetHttpConnection());
            Window owner = Application.Current.MainWindow;
            AsmWindowViewModel viewModel = owner.DataContext as AsmWindowViewModel;
            dlg.Owner = owner;
            dlg.Width = dlg.Width * viewModel.ScaleX;
            dlg.Height = dlg.Height * viewModel.ScaleY;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                // The accepted group number is kept so the dialog opens with it next time.
                _groupNum = dlg.GroupTextBox.Text;
            }
        }

        /// <summary>
        /// HTTPコネクション情報作成
        /// </summary>
        /// <returns>HTTPコネクション情報</returns>
        private HttpConnection GetHttpConnection()
        {
            HttpConnection http = null;
            // With no stored node there is no equipment to connect to, so null is returned.
            if (_selectTreeViewItem == null)
            {
                return http;
            }

            //機器接続情報取得
            EquipmentModel equipmentModel = null;
            // The equipment record and system settings are read on every call, so changes to them
            // apply at the next menu action.
            ASDBRemoteObjectWrapper.GetEquipmentInfo(_selectTreeViewItem.EquipmentID, ref equipmentModel);

            //システム設定値取得
            SystemSettingModel systemSettingData = null;
            ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSettingData);

            string proxyServerAddress = null;
            int proxyPortNo = 0;

            // If the equipment record is missing, null is returned and _gxd300EquipmentName keeps
            // its previous value.
            if (equipmentModel != null)
            {
                //メッセージ内機器名
                _gxd300EquipmentName = equipmentModel.EquipmentName;

                // Proxy values are taken only when UseHttpFlag is true; otherwise a null address
                // and port 0 are passed, and a null proxy address from the settings is replaced by
                // an empty string.
                if (equipmentModel.UseHttpFlag != false)
                {
                    proxyServerAddress = systemSettingData.HttpProxyAddress;
                    if (proxyServerAddress == null)
                    {
                        proxyServerAddress = string.Empty;
                    }
                    proxyPortNo = systemSettingData.HttpProxyPortNo;
                }

                // The login password passes through SecureStringConverter.Encode before being
                // handed to the connection, with authentication type Auto and the last flag false.
                http = new HttpConnection(equipmentModel.IPAddress, equipmentModel.HttpPortNo, proxyServerAddress,
                    proxyPortNo, equipmentModel.UseHttpFlag, equipmentModel.EquipmentLoginId, SecureStringConverter.Encode(equipmentModel.EquipmentLoginPass), equipmentModel.SslFlag,
                    HttpConnection.AuthenticationType.Auto, false);
            }
            return http;
        }

        /// <summary>
        /// Prepares a blank Edge window: a running, responding Edge window first prompts the user
        /// to restart it, then Edge is started minimized on about:blank. Returns 1 on success, 0
        /// when the user cancels, a negative code from CloseEdgeBrowser, -1 when the Edge path is
        /// not registered, or -99 on any other exception.
        /// </summary>
        private int BlankBrowserStart(int camID)
        {
            try
            {
                bool closeEdge = false;
                foreach (var item in System.Diagnostics.Process.GetProcessesByName("msedge"))
                {
                    // A process counts as an open browser only when it has a main window title
                    // containing both words and is responding; processes with an empty title are
                    // skipped.
                    if (!string.IsNullOrEmpty(item.MainWindowTitle) && item.MainWindowTitle.Contains("Microsoft") &&
                        item.MainWindowTitle.Contains("Edge") && item.Responding)
                    {
                        // The user is asked at most once: OK breaks out to close all matching
                        // windows, and Cancel returns 0 at once without starting anything.
                        var dlg = new ASMMessageBox(MainAPResource.BROWSER_MSG_EDGE_REBOOT, "",
                            MessageBoxButton.OKCancel, MessageBoxImage.Asterisk, MessageBoxResult.Cancel,
                            Application.Current.MainWindow, false);
                        dlg.ShowDialog();
                        if (dlg.Result == MessageBoxResult.OK)
                        {
                            closeEdge = true;
                            break;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

                if (closeEdge)
                {

                    // Only a negative result stops the launch; CloseEdgeBrowser returns 0 when it
                    // ends normally.
                    int rt = this.CloseEdgeBrowser();
                    if (0 > rt)
                    {
                        return rt;
                    }
                }

                Microsoft.Win32.RegistryKey key = null;
                string fileName = null;
                // The executable path is the default value of the App Paths entry under
                // LocalMachine; a missing key gives -1, which ShowBrowserMessage turns into
                // BROWSER_MSG_NG_TEXT_NONE_EDGE.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\msedge.exe");
                if (key != null)
                {
                    fileName = (string)key.GetValue(null);
                    Process process = Process.Start(new ProcessStartInfo()
                    {
                        FileName = fileName,
                        WindowStyle = ProcessWindowStyle.Minimized,
                        Arguments = "about:blank",
                        CreateNoWindow = false
                    });
                    // WaitForInputIdle blocks until the started process is waiting for input, so 1
                    // is returned only after Edge has started up.
                    process.WaitForInputIdle();
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                // -99 has no case of its own in ShowBrowserMessage, so it falls to the default
                // text formatted with the code.
                return -99;
            }
        }

        /// <summary>
        /// Closes all matching Edge windows: it keeps asking them to close until a pass finds none
        /// or the number of seconds in the constant EdgeBrowserCloseTime has passed, then kills any
        /// still open. Returns 0, or -12 on an unexpected exception.
        /// </summary>
        private int CloseEdgeBrowser()
        {
            try
            {
                DateTime limitTime;
                DateTime now = DateTime.Now;
                // The deadline is computed once on entry; for example a value of 10 stops the
                // close requests about 10 seconds after entry.
                limitTime = now.AddSeconds(ConstantManager.Instance.GetAsInt("EdgeBrowserCloseTime"));
                while (DateTime.Now < limitTime)
                {
                    bool exist = false;
                    // The process list is fetched again on every pass, so windows that have closed
                    // drop out and the loop ends as soon as a pass finds none.
                    foreach (var item in System.Diagnostics.Process.GetProcessesByName("msedge"))
                    {
                        if (!string.IsNullOrEmpty(item.MainWindowTitle) && item.MainWindowTitle.Contains("Microsoft") &&
                            item.MainWindowTitle.Contains("Edge") && item.Responding)
                        {
                            try
                            {
                                exist = true;
                                // CloseMainWindow only asks the window to close; Close then
                                // releases this Process object's resources, not the process
                                // itself.
                                item.CloseMainWindow();
                                item.Close();
                            }
                            catch (InvalidOperationException ex)
                            {
                                // An InvalidOperationException here is taken to mean the process
                                // has already ended, and is only logged at TRACE level.
                                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.TRACE, "Edgeが終了とみなす ex=" + ex.ToString());
                            }
                        }
                    }

                    if (exist == false)
                    {
                        break;
                    }
                }

                // A final pass force-ends any matching window that did not close before the
                // deadline or the loop's end.
                foreach (var item in System.Diagnostics.Process.GetProcessesByName("msedge"))
                {
                    if (!string.IsNullOrEmpty(item.MainWindowTitle) && item.MainWindowTitle.Contains("Microsoft") &&
                        item.MainWindowTitle.Contains("Edge") && item.Responding)
                    {
                        try
                        {
                            item.Kill();
                        }
                        catch (InvalidOperationException ex)
                        {
                            APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.TRACE, "Edgeが終了とみなす ex=" + ex.ToString());
                        }
                    }
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                APLog.Print("EquipmentContextMenuControl", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                // -12 shares the BROWSER_MSG_NG_TEXT_START message with -10 and -11 in
                // ShowBrowserMessage.
                return -12;
            }
        }

        /// <summary>
        /// Turns a browser result code into an error message box; only negative codes show
        /// anything, so 0 and positive results are silent.
        /// </summary>
        private void ShowBrowserMessage(int browser)
        {
            if (browser < 0)
            {
                switch (browser)
                {
                    case -1:
                        MessageBox.Show(MainAPResource.BROWSER_MSG_NG_TEXT_NONE_EDGE, MainAPResource.BROWSER_MSG_NG_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        break;
                    case -2:
                        MessageBox.Show(MainAPResource.BROWSER_MSG_NG_TEXT_NONE_CHROME, MainAPResource.BROWSER_MSG_NG_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        break;
                    case -3:
                        MessageBox.Show(MainAPResource.BROWSER_MSG_NG_TEXT_NONE_FIREFOX, MainAPResource.BROWSER_MSG_NG_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        break;
                    case -8:
                        MessageBox.Show(MainAPResource.BROWSER_MSG_NG_TEXT_UNINSTALL_EDGE, MainAPResource.BROWSER_MSG_NG_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        break;
                    case -9:
                        MessageBox.Show(MainAPResource.BROWSER_MSG_NG_TEXT_INSTALL_EDGE, MainAPResource.BROWSER_MSG_NG_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        break;
                    case -10:
                    case -11:
                    case -12:
                        // This group is shown with an empty title, unlike the other cases.
                        MessageBox.Show(MainAPResource.BROWSER_MSG_NG_TEXT_START, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        break;
                    default:
                        // Codes without their own case, such as -99, are formatted into the
                        // generic text so the number is visible to the user.
                        MessageBox.Show(string.Format(MainAPResource.BROWSER_MSG_NG_TEXT, browser), MainAPResource.BROWSER_MSG_NG_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        break;
                }
            }
        }

        #endregion
    }
}
