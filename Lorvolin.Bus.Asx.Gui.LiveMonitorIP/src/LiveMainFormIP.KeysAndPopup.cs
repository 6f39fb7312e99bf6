/*
 * Handles the live screen's keyboard shortcuts and right-click popup menu, turning each user
 * action into notifications broadcast to every client in ServerImpl.Clients through IClient calls,
 * along with trace, rnote and operation-log entries. Escape and Alt+F4 are handled in the form's
 * key events, and the popup's Opening handler enables or disables items from the camera and
 * image-area state just before the menu shows. Handlers that change what the image area shows
 * first await uiaImageArea.CheckExclusionControl and stop when it returns false. Several
 * broadcasts run on a newly started thread so the handler returns without waiting on the clients,
 * while others call the clients directly on the UI thread. State read here includes
 * _LiveMonitorIdx, which selects behaviour per monitor mode, the ConstantManager series and option
 * list, tmrSequenceEnabled, m_parentMessage and the _sequenceListMenuItem field.
 */
using System;
using System.Windows.Forms;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using System.Threading;
using Lorvolin.Bus.Asx.FW;
using Limit = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Limit;
using SettingTable = Lorvolin.Bus.Asx.FW.Common.ConstantManager.SettingTable;
using OptionFunction = Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction;

using AppType = Lorvolin.Bus.Asx.Logic.AsDB.AsLogicMain.AppType;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブ画面
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// キーダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LiveMainFormIP_KeyPress(object sender, KeyPressEventArgs e)
        {
          // Runs for every character key the form receives, but only the Escape character (code
          // 27) has any effect; nothing here sets e.Handled, so the key still reaches other
          // handlers.
          APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, "LiveMainFormIP_KeyPress()");

            #region Escキー押下
            // Escキー押下
            if (e.KeyChar == (char)27)
            {
                // 全画面表示中か
                if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                {
                    // 全画面切り替え
                    // シリーズがSX880紺色か
                    if (ConstantManager.Lineup == ConstantManager.Series.SX880)
                    {
                        // Escape while maximized only clears the full-screen menu check, and which
                        // item holds that check depends on the series:
                        // mnuFullScreenToolStripMenuItem on SX880, mnuAllScreenToolStripMenuItem
                        // otherwise. Setting Checked in code does not raise the item's Click
                        // event, so this branch sends no full-screen notice itself.
                        this.mnuFullScreenToolStripMenuItem.Checked = false;
                    }
                    else
                    {
                        this.mnuAllScreenToolStripMenuItem.Checked = false;
                    }
                }
                else  // 全画面表示中ではない
                {
                    // When the form is not maximized, Escape instead tells the clients to leave
                    // full screen by sending ClFullScreenNty with fullScreenFlg false, calling
                    // each client in turn on the UI thread.
                    APLog.SeqArrowLiveIpToOpe("ClFullScreenNty");
                    // 全画面解除通知
                    ClFullScreenNtyData item = new ClFullScreenNtyData();
                    item.fullScreenFlg = false;
          
                    foreach (IClient sendClient in ServerImpl.Clients)
                    {
                        // 全画面解除通知
                        sendClient.ClFullScreenNty(item);
                    }
                }

                // シーケンス表示中か
                if (this.uiaImageArea.Sequence == true)
                {
                    //「シーケンス停止」操作ログ書き込み(OPE_LOG_SEQ_CLICK_SEQ_STOP)
                    OperationLogWriterLap("OPE_LOG_SEQ_CLICK_SEQ_STOP");
                }
                // シーケンス表示中ではない
                else
                {
                    // [画面クリック]操作ログ書き込み
                    bool isFullScreen = false;
                    // Reached only when no sequence is showing; a return from full screen is
                    // logged only when the screen counts as full screen. When _LiveMonitorIdx is
                    // 10 that is judged by the image area's Monitor being AppType.MainAp, and for
                    // any other index by the check on mnuAllScreenToolStripMenuItem.
                    if (_LiveMonitorIdx == 10)
                    {
                        if (this.uiaImageArea.Monitor == AppType.MainAp)
                        {
                            isFullScreen = true;
                        }
                    }
                    else
                    {
                        // This check is read after the maximized branch above has run, so on a
                        // non-SX880 series a maximized form has already had it cleared and reads
                        // false here, writing no OPE_LOG_BACK_FULLSCREEN entry.
                        isFullScreen = (this.mnuAllScreenToolStripMenuItem.Checked);
                    }

                    // 全画面表示中か
                    if (isFullScreen == true)
                    {
                        // 全画面表示中の場合、操作ログを書き込む
                        OperationLogWriterLap("OPE_LOG_BACK_FULLSCREEN");
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// キーダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LiveMainFormIP_KeyDown(object sender, KeyEventArgs e)
        {
          // Only the exact combination Alt+F4 matches, because KeyData carries all modifier bits;
          // for example Ctrl+Alt+F4 or Shift+Alt+F4 compare unequal and fall through untouched.
          APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, "LiveMainFormIP_KeyDown()");

            #region F4キー押下
            // F4キー押下
            if (e.KeyData == (Keys.F4 | Keys.Alt))
            {
                // メインメニューの場合
                if ((_LiveMonitorIdx == (int)AppAction.LiveMain) 
                    )
                {
                    // メインAP終了通知処理
                    var cboTh = new Thread(() =>
                    {
                        // In the main live monitor, Alt+F4 broadcasts ClMainExitNty to each client
                        // from a worker thread, the same notice the exit menu item sends.
                        APLog.SeqArrowLiveIpToOpe("ClMainExitNty");
                        foreach (IClient sendClient in ServerImpl.Clients)
                        {
                            sendClient.ClMainExitNty();
                        }
                    });
                    // Started without being joined, so the key handler returns at once; a new
                    // Thread is a foreground thread by default and keeps the process alive until
                    // its client loop finishes.
                    cboTh.Start();
                }
                else if (_LiveMonitorIdx != (int)AppAction.LiveSequence)
                {
                    // Every other monitor mode except the sequence monitor sends ClLiveCloseNty to
                    // each client directly on the UI thread; in the sequence monitor Alt+F4 sends
                    // nothing.
                    APLog.SeqArrowLiveIpToOpe("ClLiveCloseNty");
                    // それ以外の時
                    // ライブ画面閉じる
                    foreach (IClient sendClient in ServerImpl.Clients)
                    {
                        // 終了
                        sendClient.ClLiveCloseNty();
                    }
                }

                // The key is marked handled in every mode, including the sequence monitor where no
                // notice was sent.
                e.Handled = true;
            }
            #endregion
        }
        /// <summary>
        /// ライブコンテキストメニュー開く前に呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuLiveMainPopUp_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs each time the popup is about to open, so enable states follow the current
            // camera and image-area values rather than those at startup; the no-video item is
            // usable only while a camera exists.
            if (this.cameraExists) mnuAllScreenClearToolStripMenuItem.Enabled = true;
            else mnuAllScreenClearToolStripMenuItem.Enabled = false;

            // EV mode is offered only while the number of images shown does not exceed
            // EvModeScreenNumber; for example with EvModeScreenNumber 4, a 4-image layout enables
            // it and a 9-image layout disables it.
            if (this.uiaImageArea.ImageCount <= this.uiaImageArea.EvModeScreenNumber)
            {
                mnuEvMode.Enabled = true;
            }
            else
            {
                mnuEvMode.Enabled = false;
            }

            // Only the value 1 in EvModeValid disables mnuFaceFrame and mnuAvmdInfo; any other
            // value, 0 included, enables both.
            if (this.uiaImageArea.EvModeValid == 1)
            {
                this.mnuFaceFrame.Enabled = false;
                this.mnuAvmdInfo.Enabled = false;
            }
            else
            {
                this.mnuFaceFrame.Enabled = true;
                this.mnuAvmdInfo.Enabled = true;
            }
        }

        /// <summary>
        /// グループ切替メニュークリック時
        /// </summary>
        private async void mnuGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //「右クリック　グループ切り換え」リノートログ書き込み
            APLog.RnoteOverUSER("右クリック\u3000グループ切り換え");

            // 排他制御を行うか判定
            if (!await this.uiaImageArea.CheckExclusionControl())
            {
                // メニューのチェックを元に戻す
                GroupListMenuItem item = sender as GroupListMenuItem;
                // No group notice is sent in this case, and a sender that is not a
                // GroupListMenuItem keeps its check as it is.
                if (item != null)
                {
                    item.Checked = (!item.Checked);
                }
                return;
            }

            // Delegates to the overload with ConstantManager.CallControls.SelfControl, which ends
            // up unchanged in the notice's callControl field.
            this.mnuGroupToolStripMenuItem_Click(sender, e, ConstantManager.CallControls.SelfControl);
        }

        /// <summary>
        /// Makes no exclusion check of its own; the async handler above does that before calling.
        /// The sender must be a ToolStripMenuItem or the cast below throws InvalidCastException,
        /// and the group notice is sent only when it is also a GroupListMenuItem. Group and
        /// sequence checks are cleared by the helpers before the sender is checked, so the sender's
        /// mark is set last.
        /// </summary>
        private void mnuGroupToolStripMenuItem_Click(object sender, EventArgs e, ConstantManager.CallControls callControl)
        {
            // メニューのチェックを外す
            ClearsCheckingOfGroupMnue();

            // シーケンスのチェックを外す
            ClearsCheckingOfGroupSequence();

            // メニューのチェックをつける
            ((ToolStripMenuItem)sender).Checked = true;

            // タイトル文字列取得
            string title = this.Text;
            if (ConstantManager.OptionList.Contains(OptionFunction.UvSimpleOption))
            {
              // 簡易オプションのタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("-")) + ")";
            }
            else
            {
              // Xtシリーズライブモニタタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("("));
            }

            GroupListMenuItem item = sender as GroupListMenuItem;
            if (item != null)
            {
                #region グループ切替通知
                APLog.SeqArrowLiveIpToOpe("ClGroupChangeNty");
                // グループ切替通知
                ClGroupChangeNtyData sendData = new ClGroupChangeNtyData();
                // The clicked item's GroupSeq becomes GroupNo, and the notice goes to each client
                // synchronously on the calling thread, unlike the sequence start, which uses a
                // worker thread.
                sendData.GroupNo = item.GroupSeq;
                sendData.callControl = callControl;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                    // 自属性通知
                    sendClient.ClGroupChangeNty(sendData);
                }
                #endregion
            }
        }

        /// <summary>
        /// シーケンスメニュークリック時
        /// </summary>
        private async void mnuSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 排他制御を行うか判定
            if (!await this.uiaImageArea.CheckExclusionControl())
            {
                // メニューのチェックを元に戻す
                SequenceListMenuItem item = sender as SequenceListMenuItem;
                if (item != null)
                {
                    item.Checked = (!item.Checked);
                }
                return;
            }

            // The start operation log is written as soon as the worker thread has been started,
            // without waiting for any client to receive the sequence notice.
            this.mnuSequenceToolStripMenuItem_Click(sender, e, ConstantManager.CallControls.SelfControl);

            //「シーケンス開始」操作ログ書き込み(OPE_LOG_SEQ_CLICK_START)
            OperationLogWriterLap("OPE_LOG_SEQ_CLICK_START");
        }

        /// <summary>
        /// Requires the sender to be a SequenceListMenuItem, since the cast below throws
        /// InvalidCastException otherwise; no exclusion check is made here, and unlike the group
        /// overload no menu check marks are changed.
        /// </summary>
        private void mnuSequenceToolStripMenuItem_Click(object sender, EventArgs e, ConstantManager.CallControls callControl)
        {
            string title = this.Text;
            if (ConstantManager.OptionList.Contains(OptionFunction.UvSimpleOption))
            {
              // 簡易オプションのタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("-")) + ")";
            }
            else
            {
              // Xtシリーズライブモニタタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("("));
            }

            #region シーケンス開始通知
            // The item is stored in _sequenceListMenuItem, and the worker reads SequenceSeq from
            // that field when it runs rather than from a local copy, so the number sent is that of
            // whichever item the field holds at that moment.
            this._sequenceListMenuItem = (SequenceListMenuItem)sender;
            // 開始
            var cboTh = new Thread(() =>
            {
                APLog.SeqArrowLiveIpToOpe("ClSequenceNty");
                // シーケンス通知
                ClSequenceNtyData sendData = new ClSequenceNtyData();
                sendData.SequenceSeq = this._sequenceListMenuItem.SequenceSeq;
                sendData.callControl = callControl;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                    // シーケンス通知
                    sendClient.ClSequenceNty(sendData, ClSequenceNtyData.SequenceType.START);
                }
            });
            // Started without waiting, so this overload returns before any client has been
            // notified.
            cboTh.Start();
            #endregion
        }

        /// <summary>
        /// シーケンス開始停止メニュークリック時
        /// </summary>
        private async void mnuSequenceStartStopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "LiveMainFormIP.mnuSequenceStartStopToolStripMenuItem_Click()");

            // タイトル文字列取得
            string title = this.Text;
            if (ConstantManager.OptionList.Contains(OptionFunction.UvSimpleOption))
            {
              // 簡易オプションのタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("-")) + ")";
            }
            else
            {
              // Xtシリーズライブモニタタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("("));
            }

            // True in tmrSequenceEnabled makes this a stop request and false a resume request. In
            // both branches the rnote entry is written before the exclusion check, so it is logged
            // even when the check refuses the action and nothing is sent.
            if (this.tmrSequenceEnabled)
            {
                APLog.RnoteOverUSER("シーケンス 停止");

                // 排他制御を行うか判定
                if (!await this.uiaImageArea.CheckExclusionControl())
                {
                    return;
                }
                #region シーケンス中止通知
                // 停止
                var cboTh = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClSequenceNty");
                    // シーケンス中止通知
                    ClSequenceNtyData sendData = new ClSequenceNtyData();
                    // Stop and resume both send SequenceType.STOP with SelfControl and differ only
                    // in SequenceSeq: 1 in this branch, 0 in the resume branch below.
                    sendData.SequenceSeq = 1;
                    sendData.callControl = ConstantManager.CallControls.SelfControl;
                    foreach (IClient sendClient in ServerImpl.Clients)
                    {
                        // シーケンス通知
                        sendClient.ClSequenceNty(sendData, ClSequenceNtyData.SequenceType.STOP);
                    }
                });
                // Started without being joined; the handler returns once the thread is running.
                cboTh.Start();
                #endregion
            }
            else
            {
                // A refused exclusion check returns here without starting any thread.
                APLog.RnoteOverUSER("シーケンス 再開");
                // 排他制御を行うか判定
                if (!await this.uiaImageArea.CheckExclusionControl())
                {
                    return;
                }
                #region シーケンス再開通知
                // 再開
                var cboTh = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClSequenceNty");
                    // シーケンス再開通知
                    ClSequenceNtyData sendData = new ClSequenceNtyData();
                    // The resume request uses the same STOP type as the stop branch and is told
                    // apart only by SequenceSeq 0.
                    sendData.SequenceSeq = 0;
                    sendData.callControl = ConstantManager.CallControls.SelfControl;
                    foreach (IClient sendClient in ServerImpl.Clients)
                    {
                        // シーケンス通知
                        sendClient.ClSequenceNty(sendData, ClSequenceNtyData.SequenceType.STOP);
                    }
                });
                cboTh.Start();
                #endregion
            }
        }

        /// <summary>
        /// 情報グループメニュークリック時
        /// </summary>
        private void mnuInfomationGroupToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // The visibility notice is sent here on each check-state change, while the operation
            // log is written by the item's Click handler; Click is not raised when Checked is set
            // in code, so a check changed by code notifies the clients without an operation-log
            // entry.
            APLog.Print("TRACE", APLog.LogLevel.Trace, "LiveMainFormIP.mnuInfomationGroupToolStripMenuItem_CheckStateChanged()");

            // While m_parentMessage is set, a check change on this item sends no notice to the
            // clients.
            if (m_parentMessage)
            {
                return;
            }

            // タイトル文字列取得
            string title = this.Text;
            if (ConstantManager.OptionList.Contains(OptionFunction.UvSimpleOption))
            {
              // 簡易オプションのタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("-")) + ")";
            }
            else
            {
              // Xtシリーズライブモニタタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("("));
            }

            // チェックがついたか
            if (this.mnuInfomationGroupToolStripMenuItem.Checked)
            {
              #region 画面表示通知
              // 画面表示通知
              var cboTh = new Thread(() =>
              {
                // The item's checked state decides visibleFlg: checked sends true and unchecked
                // sends false, both with VisibleType.Group.
                APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                ClMoniVisibleNtyData sendData = new ClMoniVisibleNtyData();
                sendData.visibleFlg = true;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                  // 表示切替通知
                  sendClient.ClMoniVisibleNty(sendData, ClMoniVisibleNtyData.VisibleType.Group);
                }
              });
              // Started without waiting; the handler returns before the clients are reached.
              cboTh.Start();
              #endregion
            }
            else
            {
              #region 画面非表示通知
              // 画面非表示通知
              var cboTh = new Thread(() =>
              {
                APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                ClMoniVisibleNtyData sendData = new ClMoniVisibleNtyData();
                sendData.visibleFlg = false;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                  // 表示切替通知
                  sendClient.ClMoniVisibleNty(sendData, ClMoniVisibleNtyData.VisibleType.Group);
                }
              });
              cboTh.Start();
              #endregion
            }
        }

        /// <summary>
        /// 情報カメラメニュークリック時
        /// </summary>
        private void mnuInfomationCameraToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "LiveMainFormIP.mnuInfomationCameraToolStripMenuItem_CheckStateChanged()");

            // Same m_parentMessage guard as the group item: no notice while it is set, and this
            // screen's ImageInformation is also left untouched.
            if (m_parentMessage)
            {
                return;
            }

            // タイトル文字列取得
            string title = this.Text;
            if (ConstantManager.OptionList.Contains(OptionFunction.UvSimpleOption))
            {
              // 簡易オプションのタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("-")) + ")";
            }
            else
            {
              // Xtシリーズライブモニタタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("("));
            }

            // チェックがついたか
            if (this.mnuInfomationCameraToolStripMenuItem.Checked)
            {
              #region 画面表示通知
              // This screen's image area is updated on the UI thread before the worker starts, so
              // the local display changes straight away, independent of when the clients receive
              // VisibleType.Camera.
              uiaImageArea.ImageInformation = true;
              // 画面表示通知
              var cboTh = new Thread(() =>
              {
                APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                ClMoniVisibleNtyData sendData = new ClMoniVisibleNtyData();
                sendData.visibleFlg = true;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                  // 表示切替通知
                  sendClient.ClMoniVisibleNty(sendData, ClMoniVisibleNtyData.VisibleType.Camera);
                }
              });
              cboTh.Start();
              #endregion
            }
            else
            {
              #region 画面非表示通知
              // Cleared here, before the hide notice is started, for the same reason as in the
              // checked branch.
              uiaImageArea.ImageInformation = false;
              // 画面非表示通知
              var cboTh = new Thread(() =>
              {
                APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                ClMoniVisibleNtyData sendData = new ClMoniVisibleNtyData();
                sendData.visibleFlg = false;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                  // 表示切替通知
                  sendClient.ClMoniVisibleNty(sendData, ClMoniVisibleNtyData.VisibleType.Camera);
                }
              });
              cboTh.Start();
              #endregion
            }
        }

        /// <summary>
        /// 情報グループメニュークリック時
        /// </summary>
        private void mnuInfomationGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // チェックがついたか
            if (this.mnuInfomationGroupToolStripMenuItem.Checked)
            {
              //「画面切替(タイトル設定)」操作ログ書き込み(OPE_LOG_LIVE_INFORMATION_GROUP_ON)
              OperationLogWriter.Write("OPE_LOG_LIVE_INFORMATION_GROUP_ON", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
            }
            else
            {
              //「画面切替(タイトル設定)」操作ログ書き込み(OPE_LOG_LIVE_INFORMATION_GROUP_OFF)
              OperationLogWriter.Write("OPE_LOG_LIVE_INFORMATION_GROUP_OFF", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
            }
        }

        /// <summary>
        /// 情報カメラメニュークリック時
        /// </summary>
        private void mnuInfomationCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // チェックがついたか
            if (this.mnuInfomationCameraToolStripMenuItem.Checked)
            {
              //「画面切替(カメラ設定)」操作ログ書き込み(OPE_LOG_LIVE_INFORMATION_CAMERA_ON)
              OperationLogWriter.Write("OPE_LOG_LIVE_INFORMATION_CAMERA_ON", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
            }
            else
            {
              //「画面切替(カメラ設定)」操作ログ書き込み(OPE_LOG_LIVE_INFORMATION_CAMERA_OFF)
              OperationLogWriter.Write("OPE_LOG_LIVE_INFORMATION_CAMERA_OFF", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
            }
        }

        /// <summary>
        /// チェック状態が変わった際に処理（全画面表示）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuAllScreenToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {              
        }

        /// <summary>
        /// メニュークリック時（アラーム解除）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuAlarmModeCancelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // タイトル文字列取得
            string title = this.Text;
            if (ConstantManager.OptionList.Contains(OptionFunction.UvSimpleOption))
            {
                // 簡易オプションのタイトルフォーマット
                string newTitle = title.Substring(0, title.IndexOf("-")) + ")";
            }
            else
            {
                // Xtシリーズライブモニタタイトルフォーマット
                string newTitle = title.Substring(0, title.IndexOf("("));
            }

            #region アラーム解除通知
            // Alarm reset makes no exclusion check and sends ClAlarmResetNty, which carries no
            // data, to each client synchronously on the UI thread.
            APLog.SeqArrowLiveIpToOpe("ClAlarmResetNty");
            // アラーム解除
            foreach (IClient sendClient in ServerImpl.Clients)
            {
                // アラーム解除通知
                sendClient.ClAlarmResetNty();
            }
            #endregion
        }

        /// <summary>
        /// メニュークリック時（全画面表示）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuAllScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // タイトル文字列取得
            string title = this.Text;
            if (ConstantManager.OptionList.Contains(OptionFunction.UvSimpleOption))
            {
              // 簡易オプションのタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("-")) + ")";
            }
            else
            {
              // Xtシリーズライブモニタタイトルフォーマット
              string newTitle = title.Substring(0, title.IndexOf("("));
            }

            // シリーズがSX880紺タイプかどうか
            if (ConstantManager.Lineup == ConstantManager.Series.SX880)
            {
                // SX880紺タイプの処理
                // チェックがついた場合
                if (this.mnuFullScreenToolStripMenuItem.Checked)
                {
                    // On SX880 the full-screen check is toggled by hand here; when the sender is
                    // mnuFullScreenToolStripMenuItem itself, the state set here decides which
                    // branch below runs.
                    this.mnuFullScreenToolStripMenuItem.Checked = false;
                }
                else
                {
                    this.mnuFullScreenToolStripMenuItem.Checked = true;
                }
            }

            // A sender that is not a ToolStripMenuItem returns here without an operation-log entry
            // or a notice.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) { return; }
            // The sender's check selects the direction: checked writes OPE_LOG_LIVE_FULL_SCREEN
            // and sends fullScreenFlg true, unchecked writes OPE_LOG_LIVE_FULL_SCREEN_OFF and
            // sends false. Both broadcasts run on the UI thread and make no exclusion check.
            if (item.Checked)
            {
                #region 全画面通知
                APLog.SeqArrowLiveIpToOpe("ClFullScreenNty");
                if (_LiveMonitorIdx == (int)AppAction.LiveMain
                    && ConstantManager.Lineup == ConstantManager.Series.X300
                    )
                {
                    // 「全画面表示設定」操作ログ書き込み(メイン画面)
                    OperationLogWriter.Write("OPE_LOG_LIVE_FULL_SCREEN", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
                }
                else
                {
                    // 「全画面表示設定」操作ログ書き込み(OPE_LOG_LIVE_FULL_SCREEN)
                    OperationLogWriter.Write("OPE_LOG_LIVE_FULL_SCREEN", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
                }
                // 全画面切替通知
                ClFullScreenNtyData sendData = new ClFullScreenNtyData();
                sendData.fullScreenFlg = true;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                    // 全画面切替通知
                    sendClient.ClFullScreenNty(sendData);
                }
                #endregion
            }
            else
            {
                #region 全画面解除通知
                APLog.SeqArrowLiveIpToOpe("ClFullScreenNty");
                if (_LiveMonitorIdx == (int)AppAction.LiveMain
                    && ConstantManager.Lineup == ConstantManager.Series.X300
                    )
                {
                    // 「全画面解除設定」操作ログ書き込み(メイン画面)
                    OperationLogWriter.Write("OPE_LOG_LIVE_FULL_SCREEN_OFF", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
                }
                else
                {
                    // 「全画面解除設定」操作ログ書き込み(OPE_LOG_LIVE_FULL_SCREEN_OFF)
                    OperationLogWriter.Write("OPE_LOG_LIVE_FULL_SCREEN_OFF", minpinnum: 0, maxpinnum: 0, opelog_formname: OPELOG_FORM_LIVE);
                }
                // 全画面切替通知
                ClFullScreenNtyData sendData = new ClFullScreenNtyData();
                sendData.fullScreenFlg = false;
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                    // 全画面切替通知
                    sendClient.ClFullScreenNty(sendData);
                }
                #endregion
            }
        }

        /// <summary>
        /// メニュークリック時（映像なし）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void mnuAllScreenClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 排他制御を行うか判定
            if (!await uiaImageArea.CheckExclusionControl()) { return; }

            #region 映像なし通知
            // Reached only when CheckExclusionControl returned true; the no-video notice carries
            // no data and goes to each client on the UI thread.
            APLog.SeqArrowLiveIpToOpe("ClVideoOffNty");
            // 映像なし
            foreach (IClient sendClient in ServerImpl.Clients)
            {
                // 映像なし通知
                sendClient.ClVideoOffNty();
            }
            #endregion
        }

        /// <summary>
        /// メニュークリック時（終了）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEndToolStripMenuItem_Click(object sender, EventArgs e)
        {
          APLog.Print("TRACE", APLog.LogLevel.Trace, "LiveMainFormIP.mnuEndToolStripMenuItem_Click()");

          // Only closes this form; this handler sends nothing to the clients.
          this.Close();
        }

        /// <summary>
        /// メニュークリック時（一覧に戻る）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void mnuCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
          // As with the other rnote-logged actions, the entry is written before the exclusion
          // check and so stays even when the action is refused.
          APLog.Print("TRACE", APLog.LogLevel.Trace, "LiveMainFormIP.mnuCloseToolStripMenuItem_Click()");

          //「右クリック　戻る」リノートログ書き込み
          APLog.RnoteOverUSER("右クリック\u3000戻る");

          // 排他制御を行うか判定
          if (!await this.uiaImageArea.CheckExclusionControl()) { return; }

            #region 停止
            // The sequence-close notice goes out on a worker thread, so the code below runs on the
            // UI thread without waiting for the clients.
            var cboTh = new Thread(() =>
            {
                APLog.SeqArrowLiveIpToOpe("ClSequenceCloseNty");
                // シーケンスクローズ通知
                foreach (IClient sendClient in ServerImpl.Clients)
                {
                    // シーケンスクローズ通知
                    sendClient.ClSequenceCloseNty();
                }
            });
            // Only the main live monitor clears its full-screen check afterwards:
            // mnuFullScreenToolStripMenuItem on SX880 and cmnAllScreenStripMenuItem on other
            // series. Setting Checked in code raises no Click, so no full-screen notice follows.
            cboTh.Start();
            #endregion

            // メインメニューか
            if (_LiveMonitorIdx == (int)AppAction.LiveMain
                )
            {
                // 全画面表示のチェックを外す
                // シリーズがSX880紺か
                if (ConstantManager.Lineup == ConstantManager.Series.SX880)
                {
                    // 全画面切替チェック除く
                    this.mnuFullScreenToolStripMenuItem.Checked = false;
                }
                else
                {
                    this.cmnAllScreenStripMenuItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// メニュークリック時（一覧に戻る）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
          APLog.Print("TRACE", APLog.LogLevel.Trace, "LiveMainFormIP.mnuCloseToolStripMenuItem_Click()");

          #region 一覧に戻る通知
          // メインAP終了通知処理
          var cboTh = new Thread(() =>
          {
            // Sends the same ClMainExitNty broadcast as Alt+F4 in the main live monitor, from a
            // worker thread, but in any monitor mode, with no exclusion check and no change to
            // this form.
            APLog.SeqArrowLiveIpToOpe("ClMainExitNty");
            foreach (IClient sendClient in ServerImpl.Clients)
            {
              sendClient.ClMainExitNty();
            }
          });
          // Started without being joined; as a foreground thread it keeps the process alive until
          // each client call returns.
          cboTh.Start();
          #endregion
        }
    }
}
