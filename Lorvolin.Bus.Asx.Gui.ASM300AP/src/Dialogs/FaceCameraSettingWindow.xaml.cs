/*
 * Builds and handles a dialog that lists the face-server cameras on one tab per server, lets the
 * user edit each camera's name, catalog name, pan/tilt type and matching target, and on OK copies
 * the edits back into the caller's CameraModel objects. The constructor assigns each camera in
 * eqModel.CameraList to the server whose ID equals the camera's HttpPortNo. It also stores the
 * caller's matching-camera lists in _dicMatchingCameras, which GetTargetItem then reads to fill
 * each camera's target combo, so those entries must exist before it is called. OkBtn_Click checks
 * the user's authority, then walks the tabs and writes view-model values into _cameraInfoList,
 * which is the same SortedList instance as eqModel.CameraList.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// カメラ設定ダイアログ
    /// </summary>
    public partial class FaceCameraSettingWindow : MahApps.Metro.Controls.MetroWindow
    {
        #region [Constant Definition]
        /// <summary>
        /// 最大処理画像数
        /// </summary>
        private readonly int DISP_MAX_CAMERA_COUNT = 200;
        /// <summary>
        /// Used only as the Value of the EQP_CTL_PANTILTTYPE_32 row in the pan/tilt table, so that
        /// row's Value is 32.
        /// </summary>
        private const int DISP_ND300_CAMERA_COUNT = 32;
        private const int BORDER_CAMERA_COUNT = 16;
        private const string CATALOG_NAME_OTHER = "other";
        #endregion

        #region [Variable]
        /// <summary>カメラ情報 [KeyValue = チャンネル情報(ChannelId)] </summary>
        private System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel> _cameraInfoList = new System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel>();

        /// <summary>機器リスト </summary>
        private System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.EquipmentModel> _equipments;

        /// <summary>顔照合用情報 [Key=チャンネルID]</summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.CameraModel>> _dicMatchingCameras = new System.Collections.Generic.Dictionary<int, System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.CameraModel>>();

        /// <summary>
        /// 取得先カメラ情報
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel>> _selectGetTypeIndexCamListDic = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel>>();
        #endregion

        #region [Method]
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FaceCameraSettingWindow()
        {
            // Builds only the XAML: no tabs are added and _equipments stays null, so GetTargetItem
            // cannot run for a window made this way.
            this.InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eqModel">機器情報</param>
        /// <param name="equipments">機器リスト</param>
        /// <param name="matchingCam">顔照合用カメラリスト</param>
        public FaceCameraSettingWindow(Logic.DataModel.OperationDataModel.EquipmentModel eqModel, System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.EquipmentModel> equipments, System.Collections.Generic.Dictionary<int, System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.CameraModel>> matchingCam, Logic.Equipments.ServerNodeInfoData svrInfo)
        {
            // Trace log on entry; the text passed is a fixed string.
            FW.APLogLib.APLog.Print("SetupAp", FW.APLogLib.APLog.LogLevel.Trace,
                "MiddleItemEquipmentCameraSettingForm.MiddleItemEquipmentCameraSettingForm()");

            // Must run before tabCameraList is touched below, because the XAML creates that
            // control.
            this.InitializeComponent();

            // メンバ変数にセット
            this._equipments = equipments;

            // サーバー情報またはカメラ情報がない場合
            if (svrInfo.Items.Count == 0 || eqModel.CameraList.Count == 0)
            {
                //マッチングカメラ情報を更新
                _dicMatchingCameras = matchingCam;
                //カメラ設定情報ではない場合
                Gui.ASM300AP.ViewModel.FaceServerViewModel fsvm = new Gui.ASM300AP.ViewModel.FaceServerViewModel();
                // No server items or no cameras: the single tab shows only the equipment's own IP,
                // and no camera children are added here.
                fsvm.ServerIpAddress = eqModel.IPAddress;

                // This tab is added but _cameraInfoList keeps its empty initial list, so OK later
                // writes nothing back.
                this.tabCameraList.Items.Add(new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts.FaceDialogInnerTabItemPart() { DataContext = fsvm });
                // Returning here skips both the MaxCameraConnection read and the assignment of
                // _cameraInfoList.
                return;
            }
            // maxCnt is written only when the string parses; a null or non-numeric setting leaves
            // the default of 200 in place.
            int maxCnt;
            if (int.TryParse(
                    Logic.Equipments.Common.FMServerDataManager.Instance.GetFMServerInfoFromEquipmets("MaxCameraConnection"),
                    out maxCnt))
            {
                // Legal for a readonly field because this runs inside a constructor.
                DISP_MAX_CAMERA_COUNT = maxCnt;
            }

            #region サーバー分回す
            // Each server item gets its own FaceServerViewModel and, if it has any cameras, its
            // own tab.
            foreach (Logic.Equipments.ServerNodeInfoItem item in svrInfo.Items)
            {
                // svrBorderCnt starts again at 1 for each server, so camera numbering is per tab,
                // not global.
                Gui.ASM300AP.ViewModel.FaceServerViewModel fsvm = new Gui.ASM300AP.ViewModel.FaceServerViewModel();

                //サーバカウント
                int svrBorderCnt = 1;

                // 機器情報に記載されているカメラの数だけ処理を回す
                foreach (System.Collections.Generic.KeyValuePair<int, Logic.DataModel.OperationDataModel.CameraModel> camData in eqModel.CameraList)
                {
                    // A camera belongs to this server when its HttpPortNo equals the server item's
                    // ID, e.g. server ID 2 collects every camera whose HttpPortNo is 2.
                    if (camData.Value.HttpPortNo != item.ID) continue;

                    //サーバーIPセット
                    fsvm.ServerIpAddress = item.IPAddress;

                    // The child view model is the row the user edits; OkBtn_Click later matches it
                    // back to a CameraModel by IpAddress and ChannelId.
                    Gui.ASM300AP.ViewModel.FaceCameraSettingViewModel fcsvm = new Gui.ASM300AP.ViewModel.FaceCameraSettingViewModel();
                    // CH is the 1-based position of the camera inside this server, e.g. the third
                    // matching camera gets 3.
                    fcsvm.CH = svrBorderCnt;
                    //FTPCH情報補正
                    camData.Value.FtpPortNo = svrBorderCnt;

                    // カメラ名称をセットします。
                    fcsvm.CameraName = camData.Value.CameraName;

                    // 表示カタログ名称を切り替える
                    fcsvm.DispCatalogName = Logic.Setting.NameChangeManager.Instance.GetAfterName(camData.Value.DispCatalogName);

                    // PanTiltの表示名
                    fcsvm.PantiltCmb = GetPantiltCmbItem(camData.Value.PanTiltType);

                    // PanTiltタイプ
                    fcsvm.PanTiltType = camData.Value.PanTiltType;

                    // IPアドレス
                    fcsvm.IpAddress = camData.Value.IPAddress;

                    // ChannelID
                    fcsvm.ChannelId = camData.Value.ChannelId;

                    // マッチングカメラをセット
                    foreach (var matCamerasKv in matchingCam)
                    {
                        // Copies the caller's collection reference for this ChannelId into
                        // _dicMatchingCameras; Dictionary.Add throws if that ChannelId was already
                        // added for an earlier camera.
                        if (matCamerasKv.Key == fcsvm.ChannelId)
                        {
                            // This entry must be present before GetTargetItem below, which looks
                            // it up by the same ChannelId.
                            this._dicMatchingCameras.Add(fcsvm.ChannelId, matCamerasKv.Value);
                        }
                    }

                    // GetTargetItem returns an anonymous object, so Dt and SelectedIndex are
                    // resolved at run time through dynamic.
                    dynamic tgt = GetTargetItem(camData.Value);
                    // Dt is the DataView of the target table: one row per matching camera, or a
                    // single "--" row.
                    fcsvm.GetTarget = tgt.Dt;
                    // SelectedIndex holds a CameraId value (or 0), not a row position.
                    fcsvm.SelectedTargetValue = tgt.SelectedIndex;

                    // The view model's FtpPortNo correction above has already changed the caller's
                    // CameraModel, whether or not OK is pressed later.
                    fsvm.Children.Add(fcsvm);
                    svrBorderCnt++;
                }//カメラ回し終了

                // A server with no matching camera gets no tab; its view model is dropped and its
                // ServerIpAddress was never set.
                if (fsvm.Children.Count <= 0) continue;

                // The tab's DataContext is the server view model whose Children OkBtn_Click
                // iterates.
                this.tabCameraList.Items.Add(new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts.FaceDialogInnerTabItemPart() { DataContext = fsvm });
            }//サーバー回し終了
            #endregion

            // カメラ情報をメンバ変数に設定
            this._cameraInfoList = eqModel.CameraList;

        }

        /// <summary>
        /// PanTiltコンボボックス用の項目を取得
        /// </summary>
        /// <returns>PanTilt項目テーブル</returns>
        private System.Data.DataTable GetPantiltCmbItem(int panTiltType)
        {

            // Two-column table (Text for the label, Value for the numeric pan/tilt type); the
            // panTiltType argument is not read.
            System.Data.DataTable pantiltCmbItem = new System.Data.DataTable();

            //カラム
            pantiltCmbItem.Columns.Add("Text", typeof(string));
            pantiltCmbItem.Columns.Add("Value", typeof(int));

            // The list order follows the order rows are added here, not the numeric Values, and
            // resource suffixes do not equal Values in general (suffix 0 has Value 1, suffix 30
            // has Value 30).
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_0, 1);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_8, 9);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_9, 10);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_10, 11);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_5, 6);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_7, 8);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_12, 13);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_11, 12);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_16, 17);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_17, 18);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_23, 24);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_30, 30);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_31, 31);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_32, DISP_ND300_CAMERA_COUNT);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_34, 34);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_24, 25);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_33, 33);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_1, 2);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_3, 4);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_4, 5);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_25, 19);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_19, 20);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_199, 200);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_200, 201);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_35, 27);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_36, 28);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_37, 37);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_40, 40);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_41, 41);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_43, 43);
            pantiltCmbItem.Rows.Add(Properties.SettingMessageResource.EQP_CTL_PANTILTTYPE_45, 45);

            // A new table is built on every call, so each camera row gets its own instance.
            return pantiltCmbItem;
        }

        /// <summary>
        /// OKボタンの処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ルーハウテイドイベント引数</param>
        private void OkBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Trace log on entry to the OK handler.
            FW.APLogLib.APLog.Print("SetupAp", FW.APLogLib.APLog.LogLevel.Trace, "MiddleItemEquipmentCameraSettingForm.btnOk_Click()");

            // ユーザー管理データ取得
            Logic.DataModel.OperationDataModel.UserDataModel userData = null;
            // userData is filled through the ref argument using the logged-on user's sequence
            // number.
            Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);

            // 構成編集権限チェック
            if (userData.AdminFlag == (int)Setting.Define.AparamProperty.UserOperationAuthority.AUTHORITY_NO_ORDER)
            {
                // Users without ordering authority see a message and the dialog stays open with
                // DialogResult unset, so nothing is written back.
                System.Windows.MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_NO_ORDER,
                    Properties.SettingMessageResource.COM_MSG_CAPTION_SET, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            // newCameras is created but the loop below writes directly into the existing
            // CameraModel objects.
            System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel> newCameras = new System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel>();

            // Each tab's DataContext is expected to be the FaceServerViewModel set in the
            // constructor.
            foreach (System.Windows.Controls.TabItem tabItem in tabCameraList.Items)
            {



                #region カメラリスト(setterに値をつっこんで終了）

                // 取得先カメラESのTabItem単位で処理する
                foreach (Gui.ASM300AP.ViewModel.FaceCameraSettingViewModel vm in (((System.Windows.Controls.TabItem)tabItem).DataContext as Gui.ASM300AP.ViewModel.FaceServerViewModel).Children)
                {

                    // 取得先カメラリストを機器リストより検索
                    foreach (System.Collections.Generic.KeyValuePair<int, Logic.DataModel.OperationDataModel.CameraModel> cam in _cameraInfoList)
                    {
                        // 対象のCHを参照
                        System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.CameraModel> test;

                        // TryGetValue leaves test null for a channel with no entry, so only
                        // cameras whose ChannelId had a matching list at construction are ever
                        // updated; edits to other cameras are discarded.
                        _dicMatchingCameras.TryGetValue(cam.Key, out test);
                        // An empty matching list is skipped the same way as a missing one.
                        if (test == null || test.Count == 0) continue;

                        //IPが一致していない場合
                        if (cam.Value.IPAddress != vm.IpAddress) continue;

                        //カメラのポート番号と一致しているかを確認
                        if (cam.Value.ChannelId != vm.ChannelId) continue;

                        // SelectedTargetValue carries the Value column of the chosen row, i.e. the
                        // CameraId of a matching camera, or 0 for the "--" placeholder.
                        cam.Value.CameraId = vm.SelectedTargetValue;
                        cam.Value.CameraName = vm.CameraName;
                        cam.Value.DispCatalogName = vm.DispCatalogName;
                        // These assignments change the caller's objects in place, since
                        // _cameraInfoList is eqModel.CameraList itself.
                        cam.Value.PanTiltType = vm.PanTiltType;
                    }//変更対象のカメラ回し終了
                }//TabContrller(サーバー)回し終了
                #endregion
            }//nvrListパラメータ回し終了


            // In WPF, setting DialogResult requires the window to have been opened with ShowDialog
            // and ends the dialog with a true result.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// GetTargetItemを取得
        /// </summary>
        /// <param name="camInfo">カメラEquipment情報</param>
        /// <returns>選択機器ID</returns>
        private dynamic GetTargetItem(Logic.DataModel.OperationDataModel.CameraModel camInfo)
        {
            // This instance is replaced by the TryGetValue below, which always assigns its out
            // argument.
            System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.CameraModel> dicMatchinCamera = new System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.CameraModel>();
            // getTargetCamList is not used further in this method.
            System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel> getTargetCamList = new System.Collections.Generic.SortedList<int, Logic.DataModel.OperationDataModel.CameraModel>();

            // Rows are (label shown in the combo, CameraId value).
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("Display", typeof(string));
            dataTable.Columns.Add("Value", typeof(int));

            FW.APLogLib.APLog.Print("SetupAp", FW.APLogLib.APLog.LogLevel.Trace,
                "MiddleItemEquipmentCameraSettingForm.SetGetTargetItem()");

            #region マッチングカメラを取得（すでにあるかどうかの確認）
            //マッチング対象のカメラを取得
            this._dicMatchingCameras.TryGetValue(camInfo.ChannelId, out dicMatchinCamera);
            // TryGetValue yields null when the channel has no entry; an empty collection lets the
            // loop run zero times and fall through to the "--" row.
            if (dicMatchinCamera == null)
            {
                dicMatchinCamera = new System.Collections.ObjectModel.Collection<Logic.DataModel.OperationDataModel.CameraModel>();
            }
            #endregion

            // 登録済みリスト
            System.Collections.Generic.List<string> addedEqNames = new System.Collections.Generic.List<string>();

            // ComboBox用変数
            int index = 0;
            // cnt counts rows added to the table, so it is still 0 if no row was added.
            int cnt = 0;

            #region コンボ用の値を取得する

            // equipementsのカメラ分回す
            foreach (Logic.DataModel.OperationDataModel.CameraModel cam in dicMatchinCamera)
            {
                // Looks up the equipment that owns each matching camera by EquipmentId.
                foreach (Logic.DataModel.OperationDataModel.EquipmentModel eq in this._equipments)
                {
                    //機器IDが一致するかどうか
                    if (cam.EquipmentId != eq.EquipmentId) continue;

                    //カメラチェックだが、カメラでない場合抜ける
                    if (eq.EquipmentType != (int)Logic.Define.EquipmentDefinition.EquipmentType.CAMERA) break;

                    // CombBox用名称
                    System.Text.StringBuilder disp = new System.Text.StringBuilder();

                    // The label starts with the equipment's name.
                    disp.Append(eq.EquipmentName);

                    //カメラが2台以上登録されている場合、ch番号を追加
                    if (dicMatchinCamera.Count > 1)
                    {
                        // With more than one matching camera, the channel is appended so labels
                        // stay distinct, e.g. "<EquipmentName> / ch:3".
                        disp.Append(" / ch:");
                        disp.Append(cam.ChannelId);
                    }

                    // 登録済みリストに装着済みEquipment名格納
                    addedEqNames.Add(disp.ToString());
                    // The row's Value is the matching camera's CameraId, which OkBtn_Click later
                    // stores as the camera's CameraId.
                    dataTable.Rows.Add(disp.ToString(), cam.CameraId);

                    // When the camera being edited already points at this CameraId, that CameraId
                    // becomes the selected value; if none matches, index stays 0.
                    if (camInfo.CameraId == cam.CameraId)
                    {
                        // 対象がこのCHであればインデックス番号を更新して終了
                        index = cam.CameraId;
                    }
                    // Counts only rows actually added; a non-camera equipment hits the break first
                    // and adds nothing.
                    cnt++;
                }
            }

            if (dataTable.Rows.Count == 0)
            {
                // With no rows, cnt is 0 here, so the placeholder "--" row has Value 0, which
                // equals the default index of 0.
                dataTable.Rows.Add("--", cnt);
            }

            // IListSource.GetList on a DataTable returns its DataView, which the caller uses as
            // the combo's item source.
            return new { Dt = ((System.ComponentModel.IListSource)dataTable).GetList(), SelectedIndex = index };

            #endregion
        }


        /// <summary>
        /// ドロップダウンメニューの生成
        /// </summary>
        private void CreateSelectItems()
        {
        }
        #endregion
    }
}
