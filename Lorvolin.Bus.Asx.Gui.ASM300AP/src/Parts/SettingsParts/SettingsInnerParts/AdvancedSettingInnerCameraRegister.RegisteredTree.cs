/*
 * Handles the registered-device tree of the camera registration settings control. It shows a
 * snapshot preview for the selected camera, removes a node or all children of a node, and rebuilds
 * both trees once the background device scan completes. It also opens the advanced camera settings
 * dialog for checked nodes. The preview is fetched on a worker thread and then handed back to the
 * dispatcher, and the _PreviewTarget fields let it drop results for a selection that has since
 * changed. Removals and dialog results set IsChangeEquipment on nodes when the device database
 * reports AUX or preset use, and the editing paths end in SetCameraTreeNodeState to refresh tree
 * display state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using static Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerCameraRegister.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerCameraRegister : UserControl
    {
        /// <summary>
        /// 登録機器ツリー　選択アイテム変更イベント
        /// </summary>
        /// <param name="sender">sender オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private async void RegistTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // When selection becomes null, for example while the tree's items are cleared, the
            // method returns at once and the current preview is left unchanged.
            if (RegistTree.SelectedItem == null)
            {
                return;
            }

            // The registered tree is bound to AdvancedSettingTreeNodeViewModel items, so the code
            // that follows reads the cast result without a null check.
            AdvancedSettingTreeNodeViewModel targetData = RegistTree.SelectedItem as AdvancedSettingTreeNodeViewModel;

            // 一覧表示編集ステータスは対象外
            if (targetData.NodeID <= 0)
            {
                return;
            }

            // The label joins host and HTTP port with a colon, so a node whose address is A and
            // whose port is 80 shows as A:80.
            this.txtImageIPAddress.Text = targetData.IpAddress + ":" + targetData.HttpPort.ToString();
            this.txtImageEquipmentTitle.Text = targetData.Text;

            // These three fields record the latest selection. A later selection overwrites them
            // before an earlier fetch finishes, and the dispatcher callback below compares against
            // them to decide whether its snapshot still belongs to what is selected.
            this._PreviewTargetIPAddress = targetData.IpAddress;
            this._PreviewTargetPort = targetData.HttpPort;
            this._PreviewTargetTitle = targetData.Text;

            // 画像ソースを必ず取得させないようクリアしておく
            PreviewImage.Source = null;

            // スナップショット対象機器の場合はスナップショット画像を取得
            System.Drawing.Bitmap bmp = null;

            // The no-preview text is hidden for every device node, including the non-camera ones
            // that return next, so it reappears only for a camera whose fetch produced no image.
            NoPreviewText.Visibility = Visibility.Hidden;
            PreviewImage.Source = null;

            // Only CAMERA and POSCAMERA nodes get a snapshot; any other equipment type leaves the
            // preview empty.
            if (targetData.EquipmentType != EquipmentSettingType.CAMERA &&
                 targetData.EquipmentType != EquipmentSettingType.POSCAMERA)
            {
                return;
            }

            // The snapshot request runs on a thread-pool thread so the UI stays responsive.
            // Because the handler is async void, the await completes once the worker has queued
            // the dispatcher callback, not when the image has been displayed.
            await Task.Run(
                () =>
                {
                    // Offline devices are not contacted. bmp then stays null and the callback
                    // shows the no-preview text.
                    if (targetData.OffLineFlag == false)
                    {
                        bmp = GetSnapshotImage(targetData);
                    }

                    // 表示切り替え
                    this.Dispatcher.BeginInvoke(
                        new Action
                        (
                            delegate()
                            {
                                // Exceptions in this callback are raised on the UI thread outside
                                // the awaited task, so they are caught and logged here rather than
                                // surfacing to the handler.
                                try
                                {
                                    // 非同期の取得タイミングが違う場合は中止
                                    if ((this._PreviewTargetIPAddress != targetData.IpAddress && this._PreviewTargetPort != targetData.HttpPort) ||
                                         this._PreviewTargetTitle != targetData.Text)
                                    {
                                        return;
                                    }

                                    // The bitmap is converted to a JPG-format BitmapImage for WPF.
                                    // The finally block disposes it whether or not the conversion
                                    // throws, releasing the GDI+ resources it holds.
                                    if (bmp != null)
                                    {
                                        try
                                        {
                                            // 取得画像へ差し替え
                                            NoPreviewText.Visibility = Visibility.Collapsed;
                                            PreviewImage.Source = null;
                                            PreviewImage.Source = ImageAssistant.ConvertBitmapToBitmapImage(bmp, ImageAssistant.ConvertImageFormat.JPG);
                                        }
                                        finally
                                        {
                                            if (bmp != null)
                                            {
                                                bmp.Dispose();
                                                bmp = null;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // 代替画像表示
                                        PreviewImage.Source = null;
                                        // Reached both for offline devices and when the snapshot
                                        // call returned null.
                                        NoPreviewText.Visibility = Visibility.Visible;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                                }
                            }
                        )
                    );
                }
            );
        }

        /// <summary>
        /// 登録機器ツリー　削除ボタン押下処理
        /// </summary>
        /// <param name="sender">sender オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            // With no selected node the button does nothing.
            if (RegistTree.SelectedItem != null)
            {
                AdvancedSettingTreeNodeViewModel targetData = RegistTree.SelectedItem as AdvancedSettingTreeNodeViewModel;
                // The parent is kept in a local for the empty-parent step below. The removed node
                // keeps its own children, which are inspected afterwards.
                AdvancedSettingTreeNodeViewModel parentData = targetData.Parent;

                targetData.Parent.Nodes.Remove(targetData);

                // By operator precedence this reads as POSCAMERA, or CAMERA whose FourStreamMode
                // is HALF_HALF or SINGLE_DOUBLE. These are the cases treated here as carrying
                // child camera nodes.
                if (targetData.EquipmentType == EquipmentSettingType.POSCAMERA ||
                    targetData.EquipmentType == EquipmentSettingType.CAMERA && 
                    (targetData.AdvancedViewModel.FourStreamMode == (int)AdvancedSettingViewModel.ImagePatternType.HALF_HALF ||
                     targetData.AdvancedViewModel.FourStreamMode == (int)AdvancedSettingViewModel.ImagePatternType.SINGLE_DOUBLE))
                {
                    // 親ノードが空の場合は親ノードも削除する
                    if (parentData.NodeID > 0 && parentData.Nodes.Count <= 0 && parentData.EquipmentType != EquipmentSettingType.CATALOG)
                    {
                        // The parent goes too when this was its last child, unless it is a CATALOG
                        // node or a status row with NodeID zero or below. It is removed from the
                        // grandparent's collection.
                        parentData.Parent.Nodes.Remove(parentData);
                    }

                    // 子の AUX、Presetを指定した子状態を考慮した登録解除処理
                    foreach (AdvancedSettingTreeNodeViewModel child in targetData.Nodes)
                    {
                        // A child that still has AUX or preset settings in the device database
                        // marks the removed node as changed, even though that node is no longer in
                        // the tree.
                        if (ASDBRemoteObjectWrapper.CheckAuxOrPreset(child.CamModel.CameraId))
                        {
                            targetData.IsChangeEquipment = true;
                        }
                    }
                }

                // 登録するカメラの AUX、Presetを指定した場合か子状態を考慮した登録解除処理
                if (targetData.CamModel != null && ASDBRemoteObjectWrapper.CheckAuxOrPreset(targetData.CamModel.CameraId))
                {
                    // The flag goes on the former parent, which may itself have been removed by
                    // the empty-parent step above.
                    targetData.Parent.IsChangeEquipment = true;
                }

                // ▼機器追加/削除により再起動となったためチェックも外さない方針で決定
                // ツリー表示状態制御：子のノードを全取得後実施
                SetCameraTreeNodeState();
                // ▲機器追加/削除により再起動となったためチェックも外さない方針で決定
            }
        }

        /// <summary>
        /// 登録機器ツリー　全て削除ボタン押下処理
        /// </summary>
        /// <param name="sender">sender オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void AllDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (RegistTree.SelectedItem != null)
            {
                AdvancedSettingTreeNodeViewModel targetData = RegistTree.SelectedItem as AdvancedSettingTreeNodeViewModel;

                // The children are copied into a separate list first, because removing from
                // targetData.Nodes while a foreach walks it would invalidate the enumerator.
                List<AdvancedSettingTreeNodeViewModel> removeNodes = new List<AdvancedSettingTreeNodeViewModel>();

                foreach (AdvancedSettingTreeNodeViewModel node in targetData.Nodes)
                {
                    removeNodes.Add(node);
                }

                foreach (AdvancedSettingTreeNodeViewModel node in removeNodes)
                {
                    // Only direct children are removed. The selected node itself stays, and
                    // grandchildren leave together with their parents.
                    targetData.Nodes.Remove(node);

                    // 親情報の変更を行う
                    if (!node.IsChangeEquipment && ASDBRemoteObjectWrapper.CheckAuxOrPreset(node.CamModel.CameraId))
                    {
                        targetData.IsChangeEquipment = true;
                    }
                }

                // ▼機器追加/削除により再起動となったためチェックも外さない方針で決定
                // ツリー表示状態制御：子のノードを全取得後実施
                SetCameraTreeNodeState();
                // ▲機器追加/削除により再起動となったためチェックも外さない方針で決定
            }
        }

        /// <summary>
        /// 機器一覧のDateContext設定完了時イベント
        /// </summary>
        /// <param name="sender">sender オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Add start 100%未満のまま次へボタンを有効化するのは早いため下記追加
            this.CameraTree.SelectedItemChanged -= new RoutedPropertyChangedEventHandler<object>(CameraTree_SelectedItemChanged);
            // Both selection handlers are detached before the styles and sources are reset.
            // Clearing and refilling the trees then raises no preview or selection handling until
            // the rebuild is complete.
            this.RegistTree.SelectedItemChanged -= new RoutedPropertyChangedEventHandler<object>(RegistTree_SelectedItemChanged);

            // 一端初期化する
            this.CameraTree.ItemContainerStyle = null;
            this.RegistTree.ItemContainerStyle = null;

            this.CameraTree.ItemsSource = null;
            // With ItemsSource null both trees are empty until CreateTreeViewList fills them again
            // further down.
            this.RegistTree.ItemsSource = null;
            // Add end

            var settingInfoList = this._eqCatalogListSetteing.EqSettingInfoList;
            // The next button stays disabled until the rebuilt trees have been checked for
            // content.
            NextBtn.IsEnabled = false;

            // Add start 2020/03/31 REDMINEバグ #39352 EasyModeの場合にカメラ名が違うので再登録の確認を行う
            if (settingInfoList != null)
            {
                // The rename confirmation runs only outside easy mode; in easy mode stored camera
                // names are left untouched here.
                if (!_isEasy)
                {
                    // questioned limits the dialog to at most one appearance for the whole list.
                    // sendFlg keeps the answer: 0 means not yet asked, 1 means take the names read
                    // from the devices, and 2 means keep the stored names.
                    bool questioned = false;
                    int sendFlg = 0;
                    foreach (EquipmentSettingDataInfo settingInfo in settingInfoList)
                    {
                        var tmpRecInfo = settingInfo.RecorderInfo;
                        foreach (KeyValuePair<int, CameraModel> camera in tmpRecInfo.CameraList)
                        {
                            CameraModel tmpCamModel = camera.Value;

                            // A camera counts as renamed when the name read from the device is
                            // non-empty and differs from the stored CameraName.
                            if (!String.IsNullOrEmpty(tmpCamModel.CameraNameGetInfo) &&
                                tmpCamModel.CameraName != tmpCamModel.CameraNameGetInfo)
                            {
                                if (questioned == false)
                                {
                                    // 確認ダイアログを表示する
                                    ASMMessageBox mb = new ASMMessageBox(SettingMessageResource.ADVANCED_SETTING_INNER_ADD_DEVICE_0045, String.Empty,
                                                                                                                    MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel,
                                                                                                                    Window.GetWindow(this), false);
                                    // ShowDialog blocks this completed handler until the user
                                    // answers, and Cancel is the default result.
                                    mb.ShowDialog();
                                    questioned = true;

                                    // OKなら
                                    if (mb.Result == MessageBoxResult.OK)
                                    {
                                        sendFlg = 1;
                                        // The camera is looked up by its ChannelId in the same
                                        // recorder's list and takes the device-side name.
                                        tmpRecInfo.CameraList[tmpCamModel.ChannelId].CameraName = tmpCamModel.CameraNameGetInfo;
                                    }
                                    else
                                    {
                                        sendFlg = 2;
                                        // Cancel leaves the inner loop, and the sendFlg check
                                        // after it leaves the outer one, so no further cameras are
                                        // compared once the user declines.
                                        break;
                                    }
                                }
                                else
                                {
                                    // After an OK answer, every later mismatch in any recorder is
                                    // renamed without asking again.
                                    if (sendFlg == 1)
                                    {
                                        tmpRecInfo.CameraList[tmpCamModel.ChannelId].CameraName = tmpCamModel.CameraNameGetInfo;
                                    }
                                }
                            }
                        }

                        if (sendFlg == 2)
                        {
                            break;
                        }
                    }
                }
                // Add end

                foreach (EquipmentSettingDataInfo settingInfo in settingInfoList)
                {
                    // ▼CheckOnlineAsyncで、Recoder・Camer(子カメラ含む)の接続確認をした後以下の処理を通る
                    // そのため、EqSettingInfoListにはRecoder・Camerの接続している情報を含むので、
                    // 【デバイスエディタ】の登録機器ツリーリスト の情報を更新する
                    foreach (EquipmentSettingDataModel info in this._eqSettingInfoList)
                    {
                        // Scanned recorders are matched to the existing data models by MAC
                        // address. A scanned entry without RecorderInfo, or with no matching
                        // model, changes nothing.
                        if (info != null && settingInfo.RecorderInfo != null && info.MacAddress == settingInfo.RecorderInfo.MacAddress)
                        {
                            if (info.RecorderInfo != null)
                            {
                                // EquipmentInfoの１つずつ展開されるため、Recorder自身のEquipmentId情報は残しておく
                                settingInfo.RecorderInfo.EquipmentId = info.RecorderInfo.EquipmentId;
                            }
                            else
                            {
                                // Without a previous recorder record, the scanned recorder's
                                // EquipmentId is set to 0 instead of keeping the value the scan
                                // produced.
                                settingInfo.RecorderInfo.EquipmentId = 0;
                            }

                            // The matched model takes the scanned recorder, microphone maps,
                            // PC/MOR list, settings, security data, cipher data and change flag as
                            // whole values. Nothing is merged field by field, and the first match
                            // ends the search.
                            info.RecorderInfo = settingInfo.RecorderInfo;
                            info.DicChMicModel = settingInfo.DicChMicModel;
                            info.DicMicChannelCh = settingInfo.DicMicChannelCh;
                            info.PcMORInfoList = settingInfo.PcMORInfoList;
                            info.SetDataList = settingInfo.SetDataList;
                            info.SecureInfoData = settingInfo.SecureInfoData;
                            info.CipherInfoData = settingInfo.CipherInfoData;
                            info.IsChangeEquipment = settingInfo.IsChangeEquipment;
                            // Add start 2020/12/15 v4.16対応 CSC暗号化通信対応 機器登録画面を表示後、登録機器がCSC暗号化通信を利用するか設定する場合の対応 #41502
                            info.IsRecorderSecMode = settingInfo.IsRecorderSecMode;
                            // Add end 2020/12/15 v4.16対応 CSC暗号化通信対応 機器登録画面を表示後、登録機器がCSC暗号化通信を利用するか設定する場合の対応
                            break;
                        }
                    }
                }
            }

            // The counter is set back to 0 right before the rebuild. The rebuild also runs when
            // settingInfoList is null.
            this.LatestNodeID = 0;
            // Tree再作成
            CreateTreeViewList(settingInfoList);

            // Add start 2020/02/27 Track2 #40269 EasyModeの場合動作を変更
            if (_isEasy)
            {
                // カメラが登録されたら同時に登録する
                this.AutoRegistCamera();

                // ツリー制御：子のノードを全取得後実施
                this.SetCameraTreeNodeState();
            }
            // Add end 2020/02/27 Track2 #40269

            // カメラ・登録ツリービューが0の場合は先に進めない
            if (CameraTree.Items.Count > 0 || RegistTree.Items.Count > 0)
            {
                // Next is enabled when either tree has at least one top-level item; with both
                // empty it stays disabled from the step above.
                NextBtn.IsEnabled = true;
            }

            // Mod start 100%未満のまま次へボタンを有効化するのは早いため下記修正
            // Add start
            this.CameraTree.ItemContainerStyle = ResourceAssistant.GetResources("SettingTreeViewItemStyle") as Style;

            if (this.Resources.Contains("CheckedTreeViewItem"))
            {
                // The checked style comes from this control's own resources and is applied only if
                // present, whereas the device tree style is fetched through ResourceAssistant.
                this.RegistTree.ItemContainerStyle = this.Resources["CheckedTreeViewItem"] as Style;
            }

            // Add start 機器一覧のGetMACの取得が完全完了してからイベントを登録する
            this.CameraTree.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(this.CameraTree_SelectedItemChanged);
            // The handlers are attached again only after the trees and styles are in place,
            // pairing with their removal at the start of the method.
            this.RegistTree.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(this.RegistTree_SelectedItemChanged);
            // Add end
            // Mod end

            this.Dispatcher.BeginInvoke(
                new Action
                (
                    delegate()
                    {
                        // ▼スキャン最大値を取得した後の処理
                        try
                        {
                            // Queuing at Loaded priority lets the progress window close after the
                            // rebuilt trees have gone through layout. The IsVisible check avoids
                            // closing a window that is no longer shown.
                            if (this._progress.IsVisible)
                            {
                                this._progress.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                        }
                        // ▲スキャン最大値を取得した後の処理
                    }
                ),
                DispatcherPriority.Loaded
            );

            // The completion callback is optional. It runs after the trees are rebuilt and after
            // the progress close has been queued, but before that close has run.
            if (this._delegateNoticeCompletedGoToCameraRegistScreen != null)
            {
                this._delegateNoticeCompletedGoToCameraRegistScreen();
            }
        }

        /// <summary>
        /// 登録機器ツリー　情報ボタン押下処理
        /// </summary>
        /// <param name="sender">sender オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void BtnCameraSetting_Click(object sender, RoutedEventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Empty);

            // GetCheckedRegistTargetList never returns null, so an unbound tree simply yields no
            // targets rather than skipping the block.
            var registTargetList = this.GetCheckedRegistTargetList();

            if (registTargetList != null)
            {
                List<AdvancedSettingTreeNodeViewModel> selectTargetList_comlete = new List<AdvancedSettingTreeNodeViewModel>();
                foreach (AdvancedSettingTreeNodeViewModel node in registTargetList)
                {
                    if (node.IsChecked)
                    {
                        // A checked CATALOG node stands for its direct children, which are edited
                        // in its place; other nodes are edited themselves. Deeper descendants are
                        // not added.
                        if (node.EquipmentType == EquipmentSettingType.CATALOG)
                        {
                            foreach (AdvancedSettingTreeNodeViewModel recNode in node.Nodes)
                            {
                                selectTargetList_comlete.Add(recNode);
                            }
                        }
                        else
                        {
                            selectTargetList_comlete.Add(node);
                        }
                    }
                }

                // Both trees are cast directly to ObservableCollection. A null source passes the
                // cast, and GetNodeList then treats it as empty.
                ObservableCollection<AdvancedSettingTreeNodeViewModel> registeredList = (ObservableCollection<AdvancedSettingTreeNodeViewModel>)this.RegistTree.ItemsSource;
                ObservableCollection<AdvancedSettingTreeNodeViewModel> equipmentCatalogList = (ObservableCollection<AdvancedSettingTreeNodeViewModel>)this.CameraTree.ItemsSource;
                // Nodes from both trees are flattened, parents before children, so same-device
                // lookups find matches at any depth in either tree.
                List<AdvancedSettingTreeNodeViewModel> equipmentFlattenList = this.GetNodeList(equipmentCatalogList);
                equipmentFlattenList.AddRange(this.GetNodeList(registeredList));

                // key：編集対象、 value：同IPの編集対象
                Dictionary<AdvancedSettingTreeNodeViewModel, List<AdvancedSettingTreeNodeViewModel>> dicApplyTarget = new Dictionary<AdvancedSettingTreeNodeViewModel, List<AdvancedSettingTreeNodeViewModel>>();

                // key：対象、 value：現在のブロック数
                Dictionary<AdvancedSettingTreeNodeViewModel, AdvancedSettingViewModel.ImagePatternType> srcFourStreamMode = new Dictionary<AdvancedSettingTreeNodeViewModel, AdvancedSettingViewModel.ImagePatternType>();

                foreach (AdvancedSettingTreeNodeViewModel node in selectTargetList_comlete)
                {
                    // A node matches when it has a CamModel and shares either the NodeID or both
                    // IP and HTTP port with the target. Because of the last condition, an already
                    // registered target gets an empty list, and registered nodes never match. A
                    // target with a CamModel matches itself through its NodeID.
                    var sameDeviceList = equipmentFlattenList
                                                      .Where(data => data.CamModel != null)
                                                      .Where(data => data.NodeID == node.NodeID || (data.IpAddress == node.IpAddress && data.HttpPort == node.HttpPort))
                                                      .Where(data => !data.IsRegisted && !node.IsRegisted).ToList();

                    // Keys are node references, so a node that appears twice keeps the list found
                    // at its first occurrence.
                    if (!dicApplyTarget.ContainsKey(node))
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, node.IpAddress + ": same device count = " + sameDeviceList.Count.ToString());

                        dicApplyTarget.Add(node, sameDeviceList);
                    }

                    // ブロック数情報を保持
                    if (!srcFourStreamMode.ContainsKey(node))
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, node.IpAddress + ": ImagePatternType = " + ((AdvancedSettingViewModel.ImagePatternType)(node.AdvancedViewModel.FourStreamMode)).ToString());
                        // The block pattern is captured before the dialog opens, because the code
                        // after the dialog compares it with the value on the same node's
                        // AdvancedViewModel.
                        srcFourStreamMode.Add(node, (AdvancedSettingViewModel.ImagePatternType)(node.AdvancedViewModel.FourStreamMode));
                    }
                }


                if (selectTargetList_comlete.Count > 0)
                {
                    // The dialog receives the target nodes themselves, and the code after it
                    // closes reads the results back from those same nodes.
                    CameraAdvancedSettingWindow dlg = new CameraAdvancedSettingWindow(selectTargetList_comlete);
                    dlg.Owner = this._window;
                    dlg.DataContext = this._window.DataContext;
                    AsmWindowViewModel baseVm = this._window.DataContext as AsmWindowViewModel;
                    if (registTargetList != null)
                    {
                        // The dialog size is scaled by the owner's factors; for example, a width
                        // of 800 with ScaleX 1.25 becomes 1000.
                        dlg.Width = dlg.Width * baseVm.ScaleX;
                        dlg.Height = dlg.Height * baseVm.ScaleY;
                    }
                    dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                    // ShowDialog returns true only when the dialog sets DialogResult to true. Any
                    // other way of closing leaves both trees unchanged.
                    if (dlg.ShowDialog() == true)
                    {
                        // 詳細情報で再起動したかどうか判断する
                        if (dlg.NeedChildReboot)
                        {
                            // This path only sets the reboot flag and never clears it, so one
                            // dialog run that needs a reboot keeps it set.
                            this._needChildReboot = true;
                        }

                        // ブロック表示が変更になった対象について、同IPの対象に情報を反映する
                        foreach (var applyTarget in dicApplyTarget)
                        {
                            for (int i = 0; i < applyTarget.Value.Count; i++)
                            {
                                // Each same-device node takes a copy of the edited node's settings
                                // but keeps its own recorder title, ASM title and camera type.
                                // When the edited node is in its own list, it receives a copy of
                                // its own settings with its titles unchanged.
                                string recTitle = applyTarget.Value[i].AdvancedViewModel.RecorderCameraTitle;
                                string asmTitle = applyTarget.Value[i].AdvancedViewModel.AsmCameraTitle;
                                int typeVal = applyTarget.Value[i].AdvancedViewModel.CameraType;
                                applyTarget.Value[i].AdvancedViewModel = applyTarget.Key.AdvancedViewModel.GetCopy();
                                applyTarget.Value[i].AdvancedViewModel.RecorderCameraTitle = recTitle;
                                applyTarget.Value[i].AdvancedViewModel.AsmCameraTitle = asmTitle;
                                applyTarget.Value[i].AdvancedViewModel.CameraType = typeVal;

                                // The tree structure changes only when the block pattern now
                                // differs from the value saved before the dialog.
                                if (srcFourStreamMode.ContainsKey(applyTarget.Key) && srcFourStreamMode[applyTarget.Key] != (AdvancedSettingViewModel.ImagePatternType)applyTarget.Key.AdvancedViewModel.FourStreamMode)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, applyTarget.Key.IpAddress + ": ImagePatternType changed.");
                                    int fourStreamMode = applyTarget.Key.AdvancedViewModel.FourStreamMode;
                                    // Only patterns above 0 and up to SINGLE_DOUBLE are handled
                                    // here. A pattern of 0 or one beyond SINGLE_DOUBLE leaves
                                    // visibility, children and placement as they were.
                                    if (fourStreamMode > 0 && fourStreamMode <= (int)AdvancedSettingViewModel.ImagePatternType.SINGLE_DOUBLE)
                                    {
                                        // 子ツリー表示状態制御
                                        applyTarget.Value[i].IsChildVisible = applyTarget.Key.AdvancedViewModel.FourStreamMode == (int)AdvancedSettingViewModel.ImagePatternType.HALF_HALF || applyTarget.Key.AdvancedViewModel.FourStreamMode == (int)AdvancedSettingViewModel.ImagePatternType.SINGLE_DOUBLE;

                                        // 存在するツリーノードが2点配置可能から減らされた場合は子を更新する
                                        if (applyTarget.Value[i].Nodes.Count > 0)
                                        {

                                            // Each existing child takes a copy of the new settings
                                            // but keeps its camera title, recorder title, ASM
                                            // title, search model name and camera type.
                                            foreach (AdvancedSettingTreeNodeViewModel node in applyTarget.Value[i].Nodes)
                                            {
                                                var cameraTitle = node.AdvancedViewModel.CameraTitle;
                                                var recorderCameraTitle = node.AdvancedViewModel.RecorderCameraTitle;
                                                var asmCameraTitle = node.AdvancedViewModel.AsmCameraTitle;
                                                var searchModelName = node.AdvancedViewModel.SearchModelName;
                                                var type = node.AdvancedViewModel.CameraType;
                                                node.AdvancedViewModel = applyTarget.Key.AdvancedViewModel.GetCopy();
                                                node.AdvancedViewModel.CameraTitle = cameraTitle;
                                                node.AdvancedViewModel.RecorderCameraTitle = recorderCameraTitle;
                                                node.AdvancedViewModel.AsmCameraTitle = asmCameraTitle;
                                                node.AdvancedViewModel.SearchModelName = searchModelName;
                                                node.AdvancedViewModel.CameraType = type;
                                            }
                                        }

                                        // 登録カメラでなければ削除する
                                        if (applyTarget.Value[i].ParentNodeID != 0)
                                        {
                                            // A same-device node with a non-zero ParentNodeID is
                                            // detached from its parent, while top-level nodes with
                                            // ParentNodeID 0 stay. The removal affects the
                                            // parent's collection, not the list being indexed, so
                                            // the loop over applyTarget.Value continues normally.
                                            applyTarget.Value[i].Parent.Nodes.Remove(applyTarget.Value[i]);
                                        }
                                    }
                                }
                            }
                        }

                        // Display state is refreshed once, after all targets are processed, and
                        // only when the dialog returned true.
                        this.SetCameraTreeNodeState();
                    }
                }
            }
        }

        /// <summary>
        /// 機器のスナップショット画像を取得する(機器検出画面と同じ ImageAssistant.GetSnapshotForEquipmentSetting)
        /// </summary>
        /// <param name="targetData">対象ノード</param>
        private System.Drawing.Bitmap GetSnapshotImage(AdvancedSettingTreeNodeViewModel targetData)
        {
            // Every connection detail comes from the node. Authentication is cast to the HTTP
            // library's AuthenticationType, so both must use matching numeric values. This runs on
            // the worker thread started in RegistTree_SelectedItemChanged, and a null result is
            // shown there as no preview.
            return ImageAssistant.GetSnapshotForEquipmentSetting(targetData.IpAddress, targetData.HttpPort, targetData.EquipmentType, targetData.ModelName,
                targetData.UserName, targetData.Password, targetData.SslFlag, (FW.CgiLib.HttpConnection.AuthenticationType)targetData.Authentication,
                targetData.RecorderInfo, targetData.IsRegistered);
        }

        /// <summary>
        /// ツリーのノードを子孫まで並べた一覧を取得する(親の後に子)
        /// </summary>
        /// <param name="nodes">ツリーの最上位のノード(null は空)</param>
        private List<AdvancedSettingTreeNodeViewModel> GetNodeList(IEnumerable<AdvancedSettingTreeNodeViewModel> nodes)
        {
            List<AdvancedSettingTreeNodeViewModel> list = new List<AdvancedSettingTreeNodeViewModel>();
            // The walk is depth-first with each parent before its children: a root R whose
            // children are A and B, where A has a child C, yields R, A, C, B. A null collection at
            // any level counts as empty, which also ends the recursion at leaves whose Nodes is
            // null.
            foreach (AdvancedSettingTreeNodeViewModel node in nodes ?? Enumerable.Empty<AdvancedSettingTreeNodeViewModel>())
            {
                list.Add(node);
                list.AddRange(GetNodeList(node.Nodes));
            }
            return list;
        }

        /// <summary>
        /// 登録機器ツリーのチェックされた最上位のノードを取得する
        /// </summary>
        private IEnumerable<AdvancedSettingTreeNodeViewModel> GetCheckedRegistTargetList()
        {
            ObservableCollection<AdvancedSettingTreeNodeViewModel> registeredList = this.RegistTree.ItemsSource as ObservableCollection<AdvancedSettingTreeNodeViewModel>;
            // ToList takes a snapshot of the checked nodes at call time, so later changes to the
            // collection do not alter the caller's list. An unbound ItemsSource, or one of another
            // type, gives an empty sequence.
            return registeredList == null ? Enumerable.Empty<AdvancedSettingTreeNodeViewModel>() : registeredList.Where(node => node.IsChecked).ToList();
        }
    }
}
