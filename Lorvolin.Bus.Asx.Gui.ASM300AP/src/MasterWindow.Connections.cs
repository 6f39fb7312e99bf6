/*
 * Handles the main window's close request and attaches or detaches its error-event handlers,
 * external remote object and plugin WCF object. On close, it first lets an unsaved note or an open
 * rectangle editor stop the close. It then shows a confirmation dialog: a three-button save prompt
 * when HSMode is 1 and the database is unsynced or in sync error, otherwise an OK/Cancel exit
 * prompt. If the close goes ahead, it writes an end-of-operation log entry, and in HSMode it may
 * save master data and record the unsaved state. EventConnect and EventDisconnect touch the same
 * handlers under the same Lineup check. Plugin calls return -1 until AsmPluginWcfObjectCreate has
 * run.
 */
using System;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using System.ComponentModel;
using System.Reflection;

using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using MahApps.Metro.Controls;
using System.Windows.Interop;
using System.Windows.Forms;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// MasterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MasterWindow : MetroWindow, System.Windows.Forms.IWin32Window
    {
        #region クラスイベント


        /// <summary>
        /// Stops the close by setting e.Cancel to true. The early returns on unsaved state skip
        /// everything after them, including the HSMode save. bHSRet turns true only when the HS
        /// dialog ends with Button1, and the HSMode block at the end reads it.
        /// </summary>
        public void MasterWindow_MClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //[ASMDEV-17738] [ASM] XMLファイル読込エラー
            Boolean bHSRet = false;     // Masterデータベース保存ダイアログでボタン1が押されたことを確認するフラグ(USE_SDC_LOG_MASTER_SAVE_CHK)
            //[ASMDEV-23881]
            int autoExitOn = 0;
            // If reading AutoExit throws, the exception is swallowed and autoExitOn stays 0, so
            // the normal confirmation path runs. A nonzero value skips every dialog and the
            // end-of-operation log write.
            try
            {
                //[ASMDEV-24288]パラメーター設定タブで工場出荷値復元でPC再起動
                autoExitOn = ConstantManager.Instance.GetAsInt("AutoExit");
            }
            catch (Exception ex)
            {
            }

            // With no operation tab, only the plain exit dialog in the else branch is shown, and
            // none of the HSMode save handling runs.
            if (this.opeItem != null)
            {
                OperationContent opeCont = this.opeItem.OperationTabItemContent;

                if (opeCont.PosControl != null)
                {
                    // A false result cancels the close and returns before any dialog is shown.
                    if (opeCont.PosControl.CheckNoteUnsaved() == false)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                if (opeCont.PcMorRectEditControl != null && opeCont.PcMorRectEditControl.IsVisible == true)
                {
                    // A true result from closing the editor keeps the window open. Otherwise the
                    // editor's camera id is reset to 0 and it returns to the main form before the
                    // application exits.
                    if (opeCont.PcMorRectEditControl.PcMorRectEditForm_Close(false) == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // [ASMDEV-17472]対策不具合対応 ---START
                        opeCont.PcMorRectEditControl.CameraId = 0;
                        // [ASMDEV-17472]対策不具合対応 --- END
                        opeCont.PcMorRectEditControl.ReturnMainForm();
                    }
                }


                //アプリケーション終了確認ダイアログの出力要否の取得
                if (opeCont.ReportEntryForm != null || opeCont.ReportingWindow != null)
                {
                    //[ASMDEV-24288]パラメーター設定タブで工場出荷値復元でPC再起動
                    if (autoExitOn == 0)
                    {
                        //パラメータ設定タブからのフォーム終了処理の場合、メッセージを出力しない
                        if (opeCont._commonData._hsStopFlag == false && !opeItem.OperationTabItemContent._commonData._frmClosingFlg)
                        {
                            System.Windows.Window window = this;
                            // Set once the HS save dialog has been shown, so the plain exit dialog
                            // below is not shown as a second prompt.
                            Boolean hsDialogShown = false;
                            //[ASMDEV-17738] [ASM] XMLファイル読込エラー(USE_SDC_LOG_MASTER_SAVE_CHK) ---START
                            // HSモードの時、Masterデータベース(保存)ボタンを押下し保存してアプリケーションを終了させる
                            if (ConstantManager.Instance.GetAsInt("HSMode") == 1)
                             {
                                // The save prompt appears only when master data is unsynced or the
                                // last sync failed. With neither flag set, the plain exit dialog
                                // is used even in HSMode.
                                if (_dbUnsyncFlg || _dbsyncErr)
                                {
                                    // Three buttons with Button3 passed as the default result.
                                    // Button3 cancels the close, Button1 asks for a save at the
                                    // end of this method, and any other result closes without
                                    // saving.
                                    var freeDialog = new ASMFreeMessageBox(SettingResource.USER_SETTING_PART_0014, MainAPResource.MF_MSG_CONFIRMATION_TITLE,
                                                                 SettingResource.USER_SETTING_PART_0015, SettingResource.USER_SETTING_PART_0016, SettingResource.USER_SETTING_PART_0013, System.Windows.MessageBoxImage.Question, ASMFreeMessageBox.FreeMessageBoxResult.Button3);
                                    // Window_Loaded is attached before ShowDialog and detached
                                    // after it. Detaching with a new delegate instance still
                                    // removes the handler, because delegates with the same target
                                    // and method compare equal.
                                    freeDialog.Loaded += new RoutedEventHandler(Window_Loaded);

                                    freeDialog.Owner = window;
                                    freeDialog.DataContext = window.DataContext;

                                    // The dialog's size follows the main window's scale. For
                                    // example, a width of 400 with ScaleX 1.5 becomes 600.
                                    AsmWindowViewModel viewModel = window.DataContext as AsmWindowViewModel;
                                    if (viewModel != null)
                                    {
                                        freeDialog.Width = freeDialog.Width * viewModel.ScaleX;
                                        freeDialog.Height = freeDialog.Height * viewModel.ScaleY;
                                    }

                                    freeDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                    freeDialog.ShowActivated = true;

                                    // ShowDialog blocks until the dialog closes, so Result is
                                    // final when it is read below.
                                    freeDialog.ShowDialog();

                                    e.Cancel = (freeDialog.Result == ASMFreeMessageBox.FreeMessageBoxResult.Button3);
                                    bHSRet = (freeDialog.Result == ASMFreeMessageBox.FreeMessageBoxResult.Button1);

                                    freeDialog.Loaded -= new RoutedEventHandler(Window_Loaded);
                                    freeDialog = null;
                                    hsDialogShown = true;
                                }
                            }
                            //[ASMDEV-17738] [ASM] XMLファイル読込エラー(USE_SDC_LOG_MASTER_SAVE_CHK) ---END

                            if (hsDialogShown == false)
                            {
                                // OK/Cancel prompt with Cancel as its last argument. The close is
                                // cancelled only when Result equals Cancel.
                                var dialog = new ASMMessageBox(MainAPResource.MF_MSG_EXIT, MainAPResource.MF_MSG_CONFIRMATION_TITLE, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Cancel);
                                dialog.Loaded += new RoutedEventHandler(Window_Loaded);

                                dialog.Owner = window;
                                dialog.DataContext = window.DataContext;

                                AsmWindowViewModel viewModel2 = window.DataContext as AsmWindowViewModel;
                                if (viewModel2 != null)
                                {
                                    dialog.Width = dialog.Width * viewModel2.ScaleX;
                                    dialog.Height = dialog.Height * viewModel2.ScaleY;
                                }
                                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                dialog.ShowActivated = true;

                                dialog.ShowDialog();
                                e.Cancel = (dialog.Result == System.Windows.MessageBoxResult.Cancel);
                                dialog.Loaded -= new RoutedEventHandler(Window_Loaded);
                                dialog = null;
                            }
                        }

                        // The end-of-operation log entry is written only when the close was not
                        // cancelled. If _hsStopFlag or _frmClosingFlg skipped the dialogs,
                        // e.Cancel keeps its incoming value and the entry is written on that
                        // basis.
                        if (e.Cancel == false)
                        {
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_FILE_END", 0, 0, false, false, false);
                        }
                    }
                }
                else
                {
                    //[ASMDEV-24288]パラメーター設定タブで工場出荷値復元でPC再起動
                    if (autoExitOn == 0)
                    {
                        // Same checks as the report-window branch: closing from the parameter
                        // settings tab or an HS stop shows no message.
                        if (opeCont._commonData._hsStopFlag == false && !opeItem.OperationTabItemContent._commonData._frmClosingFlg)
                        {
                            System.Windows.Window window = this;
                            Boolean hsDialogShown = false;

                            //[ASMDEV-17738] [ASM] XMLファイル読込エラー(USE_SDC_LOG_MASTER_SAVE_CHK) ---START
                            if (ConstantManager.Instance.GetAsInt("HSMode") == 1)
                            {
                                if (_dbUnsyncFlg || _dbsyncErr)
                                {
                                    // Same three-button save prompt as above, with Button3
                                    // cancelling and Button1 requesting a save.
                                    var freeDialog = new ASMFreeMessageBox(SettingResource.USER_SETTING_PART_0014, MainAPResource.MF_MSG_CONFIRMATION_TITLE,
                                                                 SettingResource.USER_SETTING_PART_0015, SettingResource.USER_SETTING_PART_0016, SettingResource.USER_SETTING_PART_0013, System.Windows.MessageBoxImage.Question, ASMFreeMessageBox.FreeMessageBoxResult.Button3);
                                    freeDialog.Loaded += new RoutedEventHandler(Window_Loaded);

                                    freeDialog.Owner = window;
                                    freeDialog.DataContext = window.DataContext;

                                    AsmWindowViewModel viewModel = window.DataContext as AsmWindowViewModel;
                                    if (viewModel != null)
                                    {
                                        freeDialog.Width = freeDialog.Width * viewModel.ScaleX;
                                        freeDialog.Height = freeDialog.Height * viewModel.ScaleY;
                                    }

                                    freeDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                    freeDialog.ShowActivated = true;

                                    freeDialog.ShowDialog();

                                    e.Cancel = (freeDialog.Result == ASMFreeMessageBox.FreeMessageBoxResult.Button3);
                                    bHSRet = (freeDialog.Result == ASMFreeMessageBox.FreeMessageBoxResult.Button1);

                                    freeDialog.Loaded -= new RoutedEventHandler(Window_Loaded);
                                    freeDialog = null;
                                    hsDialogShown = true;
                                }
                            }
                            //[ASMDEV-17738] [ASM] XMLファイル読込エラー(USE_SDC_LOG_MASTER_SAVE_CHK) ---END
                            if (hsDialogShown == false)
                            {
                                // Plain exit prompt for the case where no HS save prompt was
                                // shown.
                                var dialog = new ASMMessageBox(MainAPResource.MF_MSG_EXIT, MainAPResource.MF_MSG_CONFIRMATION_TITLE, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Cancel);
                                dialog.Loaded += new RoutedEventHandler(Window_Loaded);

                                dialog.Owner = window;
                                dialog.DataContext = window.DataContext;

                                AsmWindowViewModel viewModel2 = window.DataContext as AsmWindowViewModel;
                                if (viewModel2 != null)
                                {
                                    dialog.Width = dialog.Width * viewModel2.ScaleX;
                                    dialog.Height = dialog.Height * viewModel2.ScaleY;
                                }

                                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                dialog.ShowActivated = true;

                                dialog.ShowDialog();

                                e.Cancel = (dialog.Result == System.Windows.MessageBoxResult.Cancel);

                                dialog.Loaded -= new RoutedEventHandler(Window_Loaded);
                                dialog = null;
                            }
                        }
                        // As in the other branch, the log entry is written only for a close that
                        // goes ahead.
                        if (e.Cancel == false)
                        {
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_FILE_END", 0, 0, false, false, false);
                        }
                    }
                }
                //[ASMDEV-17738] [ASM] XMLファイル読込エラー(USE_SDC_LOG_MASTER_SAVE_CHK) ---START
                if(ConstantManager.Instance.GetAsInt("HSMode") == 1){
                    // Runs even when the close was cancelled, but bHSRet is true only after
                    // Button1. masterSave is started, then the loop pumps the message queue with
                    // DoEvents and sleeps one second per pass until _masterSaving is cleared. The
                    // loop can end only when the save clears that flag. Afterwards the master data
                    // is recorded as saved.
                    if(bHSRet == true){
                        masterSave();
                        //[#I2237002] [SC-2251-RC3331] 受け入れ障害のピックアップ対応 ***START***
                        while (_masterSaving)
                        {
                            //メッセージキューにあるイベントを処理
                            System.Windows.Forms.Application.DoEvents();
                            //1秒間スリープする
                            System.Threading.Thread.Sleep(1000);
                        }
                        //[#I2237002] [SC-2251-RC3331] 受け入れ障害のピックアップ対応 ***END***
                        masterUnsavedStateReg(false);
                    }else{
                        // Without a Button1 save, _dbUnsyncFlg alone decides the recorded unsaved
                        // state. A sync error with no unsync flag records false.
                        if (_dbUnsyncFlg)
                        {
                            masterUnsavedStateReg(true);
                        } else
                        {
                            masterUnsavedStateReg(false);
                        }
                    }
                }
                //[ASMDEV-17738] [ASM] XMLファイル読込エラー(USE_SDC_LOG_MASTER_SAVE_CHK) ---END
            }
            else
            {
                // 運用タブが存在しない場合

                System.Windows.Window window = this;

                // The CL100 edition shows a different exit message. The dialog, its scaling and
                // the cancel rule are otherwise the same as the other exit prompts.
                var dialog = new ASMMessageBox(
                    Lorvolin.Bus.Asx.FW.Common.ConstantManager.Edition == ConstantManager.EditionType.CL100 ?
                    MainAPResource.MF_MSG_REFERENCE_EXIT : MainAPResource.MF_MSG_EXIT,
                    MainAPResource.MF_MSG_CONFIRMATION_TITLE,
                    System.Windows.MessageBoxButton.OKCancel,
                    System.Windows.MessageBoxImage.Question,
                    System.Windows.MessageBoxResult.Cancel);
                dialog.Loaded += new RoutedEventHandler(Window_Loaded);

                dialog.Owner = window;
                dialog.DataContext = window.DataContext;

                AsmWindowViewModel viewModel = window.DataContext as AsmWindowViewModel;
                if (viewModel != null)
                {
                    dialog.Width = dialog.Width * viewModel.ScaleX;
                    dialog.Height = dialog.Height * viewModel.ScaleY;
                }

                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.ShowActivated = true;

                dialog.ShowDialog();
                // Only an explicit Cancel result keeps the window open.
                e.Cancel = (dialog.Result == System.Windows.MessageBoxResult.Cancel);

                dialog.Loaded -= new RoutedEventHandler(Window_Loaded);
                dialog = null;
            }
        }

        #endregion

        #region メソッド

        #region マスタークラスのイベントコネクト群

        /// <summary>
        /// マスタークラスのイベントをコネクトする
        /// </summary>
        public void EventConnect()
        {
            //メインフォーム上で発生するエラーイベントを受け取るイベントハンドラの登録
            if (this._alarmEventControl != null)
            {
                // [#I1437575] ネットワークエラーが一定回数行われたら、ダイアログを出力し、切断を行う
                ErrorEventManager.Instance.ConnectNetworkErrorEventHandler(_alarmEventControl.NetworkErrorEventHandler);
                // [#I1442529] ASM300APプロセスで、システム異常が発生した場合にエレベータリスタート等でプロセス再起動する
                ErrorEventManager.Instance.ConnectSystemErrorEventHandler(_alarmEventControl.SystemErrorEventHandler);

                // Lineup is compared as an int with 300. Only then are the alarm and
                // hardware-error handlers registered, while the network and system error handlers
                // are registered for every lineup. EventDisconnect uses the same check, so each
                // registration here has a matching removal.
                if ((int)ConstantManager.Lineup == 300) //2方向
                {
                    //[ASMDEV-17914]ダイアログを表示することで起因として上がったエラーは削除する
                    //アラームイベントを受け取るイベントハンドラの登録
                    ErrorEventManager.Instance.ConnectAlarmEventHandler(_alarmEventControl.AlarmEventHandler);
                    //[AI300-0006]ASM アラーム出力先設定機能を追加
                    //ハードエラー
                    ErrorEventManager.Instance.ConnectHardwareErrorEventHandler(_alarmEventControl.HardwareErrorEvent2Handler);
                }
            }
        }

        #endregion マスタークラスのイベントコネクト群

        #region マスタークラスのリモートオブジェクトコネクト

        /// <summary>
        /// ASM300AP外部装置とのRemoteObject通信と接続
        /// </summary>
        public void RemoteObjectConnect()
        {
            // [#I1411265]-----------------------------------------------

            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SETTING_EXTENSION))
            {
                // Created only when the SETTING_EXTENSION option is licensed. It is given this
                // window and then registers the external remote object.
                _asmExternalRemoteObjectControl = new AsmExternalRemoteObjectControl(this);
                _asmExternalRemoteObjectControl.SetAsmExternalRemoteObject();
            }
        }

        /// <summary>
        /// ASM300AP(RC921)とのWcf通信をComProvider化する
        /// </summary>
        public void AsmPluginWcfObjectCreate()
        {
            // Must run before AsmPluginExternalCGIs or AsmPluginNotifyOfSettingChange, because
            // both return -1 while this field is null.
            _asmPluginWcfObject = new AsmPluginWcfObjectControl();
        }

        /// <summary>
        /// AsmExternalRemoteObjectから受け取った文字列をASM300AP(RC921)に渡す
        /// </summary>
        /// <param name="msg">文字列</param>
        /// <returns>処理結果</returns>
        public int AsmPluginExternalCGIs(string name, string msg, out string err)
        {
            // err is set to null first, so callers get a defined value even on the -1 path.
            err = null;
            if (_asmPluginWcfObject != null)
            {
                // The plugin object's return value and err are passed through unchanged.
                return _asmPluginWcfObject.PluginExternalCGIs(name, msg, out err);
            }
            // -1 means no plugin WCF object exists. It is not a result from the plugin.
            return -1;
        }

        /// <summary>
        /// ASM300APで保存された設定値をASM300AP(RC921)へ通知する
        /// </summary>
        /// <param name="name">機器の名称</param>
        /// <returns>処理結果</returns>
        public int AsmPluginNotifyOfSettingChange(string name)
        {
            if (_asmPluginWcfObject != null)
            {
                // Returns the plugin's result for the named equipment, or -1 below when no plugin
                // object was created.
                return _asmPluginWcfObject.NotifyOfSettingChange(name);
            }
            return -1;
        }

        #endregion マスタークラスのリモートオブジェクトコネクト

        #region マスタークラスのイベントディスコネクト群

        /// <summary>
        /// マスタークラスのイベントをディスコネクトする
        /// </summary>
        public void EventDisconnect()
        {
            //[#I2107793] [ASM] アプリケーション終了時のイベント登録解除の呼吸修正
            MethodBase mb = MethodBase.GetCurrentMethod();
            // Logs a Start entry with the class and method name found by reflection, before any
            // handlers are removed.
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ALL, "Start");

            //[#I2107793] [ASM] アプリケーション終了時のイベント登録解除の呼吸修正
            //メインフォーム上で発生するエラーイベントを受け取るイベントハンドラの登録解除
            if (this._alarmEventControl != null)
            {
                // [#I1437575] ネットワークエラーが一定回数行われたら、ダイアログを出力し、切断を行う
                ErrorEventManager.Instance.DisconnectNetworkErrorEventHandler(_alarmEventControl.NetworkErrorEventHandler);
                // [#I1442529] ASM300APプロセスで、システム異常が発生した場合にエレベータリスタート等でプロセス再起動する
                ErrorEventManager.Instance.DisconnectSystemErrorEventHandler(_alarmEventControl.SystemErrorEventHandler);
                // Same Lineup check as EventConnect, so the alarm and hardware-error handlers are
                // removed only where they were added.
                if ((int)ConstantManager.Lineup == 300) //2方向
                {
                    //アラームイベントを受け取るイベントハンドラの登録解除
                    ErrorEventManager.Instance.DisconnectAlarmEventHandler(_alarmEventControl.AlarmEventHandler);
                    //[AI300-0006]ASM アラーム出力先設定機能を追加
                    //ハードエラー
                    ErrorEventManager.Instance.DisconnectHardwareErrorEventHandler(_alarmEventControl.HardwareErrorEvent2Handler);
                }
            }
        }

        #endregion マスタークラスのイベントディスコネクト群

        #region マスタークラスのリモートオブジェクトディスコネクト

        /// <summary>
        /// ASM300AP外部装置とのRemoteObject通信を切断
        /// </summary>
        public void RemoteObjectDisconnect()
        {
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SETTING_EXTENSION))
            {
                // Uses the same option check as RemoteObjectConnect. A new control for this window
                // replaces the field, and its DelAsmExternalRemoteObject removes the external
                // remote object.
                _asmExternalRemoteObjectControl = new AsmExternalRemoteObjectControl(this);
                _asmExternalRemoteObjectControl.DelAsmExternalRemoteObject();
            }
        }

        /// <summary>
        /// ASM300AP(RC921)とのWcf通信コネクトをComProviderから外す
        /// </summary>
        public void AsmPluginWcfObjectDisconnect()
        {
            // The field is null if AsmPluginWcfObjectCreate never ran, and then nothing is
            // removed.
            if (_asmPluginWcfObject != null)
            {
                _asmPluginWcfObject.DelAsmPluginWcfObjectControl();
            }
        }
        #endregion マスタークラスのリモートオブジェクトディスコネクト

        #endregion メソッド
    }
}
