/*
 * Shows a map tab: a tree of maps beside a canvas where camera icons and area icons are placed
 * over the chosen map image, using stored 0–10000 coordinates. Tree clicks, area-icon clicks,
 * alarms, settings changes and construction all go through MapTreeViewItem_MouseLeftButtonDown. It
 * rebuilds the canvas only when the map ID changes, filters area icons by the logged-on user's map
 * permissions, and then highlights the chosen camera. Icons are added to MapCanvas at once but
 * finish their setup in queued dispatcher callbacks, so alarm, error and reset calls that follow
 * can already find them by CameraID in MapCanvas.Children. Camera-icon clicks take an exclusion
 * lock and raise MapCameraMouseDown, hovering shows a snapshot preview, and AUX menu items are
 * forwarded through CameraIconOperateAux. A side menu slides open and closed with a width
 * animation, and its state is saved through RegistryAssistant.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using ASM300PluginSDK.CustomControl;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using ASDBRemoteObject = Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Point = System.Windows.Point;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// MapContent.xaml の相互作用ロジック
    /// </summary>
    public partial class MapContent : Border
    {
        /// <summary>
        /// ID of the map currently drawn on MapCanvas, where -1 means none.
        /// MapTreeViewItem_MouseLeftButtonDown compares against it to skip redrawing the same map.
        /// InitializeMap resets it to -1 so the next selection always redraws.
        /// </summary>
        private int _preveiwSelectedMapID = -1;

        /// <summary>
        /// Signature of MapCameraMouseDown: equipment ID first, then camera ID, both taken from the
        /// database record of the clicked camera.
        /// </summary>
        public delegate void MapCameraMouseUpEvent(int equipmentID, int cameraID);
        /// <summary>
        /// Raised from CameraIcon_MouseDown only when the clicked camera's info was found. It is a
        /// public delegate field rather than an event, so a subscriber assigning it replaces any
        /// earlier one.
        /// </summary>
        public MapCameraMouseUpEvent MapCameraMouseDown;
        
        // プレビュー表示時間[ms]
        private const int POPUP_DISPLAY_TIME = 2000;

        /// <summary>
        /// マップのデフォルト最小サイズ
        /// </summary>
        public const double MIN_MAP_WIDTH = 960d;

        /// <summary>
        /// Together with MIN_MAP_WIDTH this becomes MapImageArea's minimum size in the constructor.
        /// SetMapImage then fits each map image into this 960 x 720 box.
        /// </summary>
        public const double MIN_MAP_HEIGHT = 720d;

        /// <summary>
        /// マスターウインドウ
        /// </summary>
        public MasterWindow Master { get; internal set; }

        /// <summary>マップが開いているか</summary>
        public static bool IsMapShown { get { return IS_MAP_SHOWN; } }

        /// <summary>
        /// A single preview panel reused for every hover. Children.Clear removes it along with the
        /// icons, so it is added back after each redraw.
        /// </summary>
        private CameraImagePanel _camImagePanel = new CameraImagePanel();
        /// <summary>
        /// Static, so it is shared by all MapContent instances. The constructor sets it true,
        /// ItemTabClosing sets it false, and IsMapShown reads it.
        /// </summary>
        private static bool IS_MAP_SHOWN;

        /// <summary>
        /// Side-menu state as seen by MenuSepalator_MouseLeftButtonDown, which flips it on every
        /// call. It starts true, so a first toggle closes the menu.
        /// </summary>
        private bool _isMenuOpen = true;
        /// <summary>
        /// _fromMenuWidth and _toMenuWidth hold the start and end widths of the running menu
        /// animation. MenuAnimation_Completed writes _toMenuWidth back as the column's final Width.
        /// </summary>
        private GridLength _fromMenuWidth;
        private GridLength _toMenuWidth;

        /// <summary>
        /// Separate easing objects are kept for closing and opening. Both are cubic ease-in-out, so
        /// the slide has the same shape in each direction.
        /// </summary>
        private EasingFunctionBase _easeClose = new CubicEase { EasingMode = EasingMode.EaseInOut };
        private EasingFunctionBase _easeOpen = new CubicEase { EasingMode = EasingMode.EaseInOut };

        //メニュー表示切替の時間
        private Duration _duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));

        AlarmSettingModel _alarmInfo = new AlarmSettingModel();

        /// <summary>
        /// While true, selecting a map writes no OPE_LOG_MAP_CLICK_MAP_ICON operation log.
        /// Programmatic selections set it just before calling the selection handler and clear it
        /// right after.
        /// </summary>
        private bool _noLogWrite = false;

        public MapContent()
        {
            InitializeComponent();

            IS_MAP_SHOWN = true;

            // The 960 x 720 minimum is applied before InitializeMap runs, because SetMapImage
            // reads MapImageArea.MinWidth and MinHeight to size the canvas.
            MapImageArea.MinWidth = MIN_MAP_WIDTH;
            MapImageArea.MinHeight = MIN_MAP_HEIGHT;

            InitializeMap();

            // With no maps the tree is empty and InitializeMap has already shown NoMapGrid, so
            // nothing is selected.
            if (MapTreeView.Items.Count > 0)
            {
                // Tree items are the AsmTreeViewModel objects built by SetMapTree. Setting
                // IsSelected marks the node in the tree, and the handler call below draws its map.
                var item = MapTreeView.Items[0] as AsmTreeViewModel;
                item.IsSelected = true;

                // [OPE_LOG_MAP_CLICK_MAP_ICON]は生成しないようにする
                _noLogWrite = true;
                // The handler is called directly with a null event argument, as
                // ItemSettingsChanged and SetAlarm also do; the handler reads only its sender.
                MapTreeViewItem_MouseLeftButtonDown(item, null);
                _noLogWrite = false;
            }
        }

        /// <summary>
        /// コントロールパネルを開いているかどうかの状況を取得し、
        /// マップ表示を調整する
        /// </summary>
        /// <param name="isOpen"></param>
        public void MapCtrlPanelCloseFlag(bool isOpen)
        {
            APLog.Print("DisplayControl", APLog.LogLevel.DEBUG, "MapCtrlPanelCloseFlag()");
            
            //コントロールパネル状態を格納
            bool setFlag = false;

            //マップフォーム表示状態を更新
            RegistryAssistant.Instance.MapData.MapFormOperationPanelVisible = isOpen;

            // isOpen has already been saved as MapFormOperationPanelVisible, the value the
            // context-menu check shows. When it is true, the separator is shown and the menu
            // follows the saved MapCtrlPanelCloseFlag, which MenuSepalator_MouseLeftButtonDown
            // stores as true after a user opens the menu. When it is false, the separator
            // collapses and setFlag stays false, so the menu closes whatever was saved.
            if(isOpen)
            {
                MenuSepalator.Visibility = System.Windows.Visibility.Visible;

                //オープン状態でマップ表示する時
                setFlag = RegistryAssistant.Instance.MapData.MapCtrlPanelCloseFlag;
            }
            else
            {
                MenuSepalator.Visibility = System.Windows.Visibility.Collapsed;
            }

            SetControlPanelState(setFlag);
        }

        #region メニューパネル制御

        /// <summary>
        /// CTRLパネルを開閉する
        /// </summary>
        /// <param name="isOpen"></param>
        public void SetControlPanelState(bool isOpen)
        {
            // The toggle handler flips _isMenuOpen, so storing the opposite of isOpen makes it
            // land on the requested state: isOpen true stores false here, and the toggle then
            // opens. The null sender stops the toggle from writing MapCtrlPanelCloseFlag, so
            // programmatic calls keep the user's saved choice. The animation runs even when the
            // menu is already in that state.
            _isMenuOpen = isOpen ? false : true;
            MenuSepalator_MouseLeftButtonDown(null, null);
        }
        #endregion

        #region タブ操作

        /// <summary>
        /// This and the next five members have empty bodies or return at once, so calling them has
        /// no effect on the map.
        /// </summary>
        public void ItemTabDragStarted(bool isSelected)
        {
        }

        public void ItemTabDragCompleted(bool isSelected)
        {
        }

        public void ItemParentMoving()
        {
            return;
        }

        public void ItemParentSizing()
        {
        }

        public void ItemParentScaling(double scale)
        {
        }

        public void ItemParentClosing()
        {
            return;
        }

        /// <summary>
        /// Saves the window position under BackupTabType.MapMonitor and clears the static shown
        /// flag. It returns true whatever bMessageCheck is, so closing is never refused here.
        /// </summary>
        public bool ItemTabClosing(bool bMessageCheck)
        {
            // ウインドウの位置を保存しておく
            WindowStateBackupAssistant.BackupWindowStateInfo(BackupTabType.MapMonitor, Window.GetWindow(this));
            //開閉状態を保持
            IS_MAP_SHOWN = false;
            return true;
        }

        /// <summary>
        /// 設定変更時にマップを再構築し、選択中のマップを再表示する
        /// </summary>
        /// <param name="type"></param>
        public void ItemSettingsChanged(SettingsType type)
        {
            // The selected map is remembered by MapID because InitializeMap replaces every tree
            // item. A MapID of 0 stands for nothing selected, and then no reselection happens.
            AsmTreeViewModel selectedItem = TreeViewItemAssistant.GetSelectedItem(MapTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
            int selectedMapId = 0;
            if (selectedItem != null)
            {
                selectedMapId = selectedItem.MapID;
            }

            InitializeMap();

            if (selectedMapId != 0)
            {
                // Only top-level items are compared, and each one with a matching MapID is
                // selected and redrawn with logging suppressed. InitializeMap has reset the drawn
                // map ID to -1, so the match is redrawn even though its ID is unchanged.
                foreach (AsmTreeViewModel item in MapTreeView.ItemsSource)
                {
                    if (item.MapID == selectedMapId)
                    {
                        item.IsSelected = true;

                        // [OPE_LOG_MAP_CLICK_MAP_ICON]は生成しないようにする
                        _noLogWrite = true;
                        MapTreeViewItem_MouseLeftButtonDown(item, null);
                        _noLogWrite = false;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by Aux3Control when a user picks an AUX open or close item on a camera icon's
        /// context menu.
        /// </summary>
        public event MasterWindow.MainApEquipmentAuxEventHandler CameraIconOperateAux;

        /// <summary>
        /// Raised by IconBtn_BackNormalButton with the icon's equipment and camera IDs, before the
        /// icon's alarm is cleared locally.
        /// </summary>
        public event MasterWindow.MainApEquipmentIconResetEventHandler CameraIconReset;

        #region "タブ選択状態変化"
        public void ItemTabSelectedChange(object sender, RoutedEventArgs e)
        {
            try
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "");

                // Only a TabItem sender that has become selected leads to work. Any exception is
                // logged at debug level instead of reaching the caller.
                TabItem items = sender as TabItem;
                if (items != null)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "items.IsSelected=" + items.IsSelected);

                    if (items.IsSelected == true)
                    {
                        //一旦、マップアイコンの表示、非表示をしない
                        foreach (var child in this.MapCanvas.Children)
                        {
                            var ctl = child as IconButton;
                            if (ctl != null)
                            {
                                ctl.Opacity = 0;
                            }
                        }

                        //アイコンの表示、非表示を実行
                        items.Dispatcher.BeginInvoke(
                            new Action(() =>
                            {
                                foreach (var child in this.MapCanvas.Children)
                                {
                                    var ctl = child as IconButton;
                                    if (ctl != null)
                                    {
                                        var y = Canvas.GetTop(ctl);
                                        var x = Canvas.GetLeft(ctl);
                                        ctl.AjustTextPosition(MapCanvas.ActualWidth, MapCanvas.ActualHeight, y, x);
                                    }
                                }
                            }), System.Windows.Threading.DispatcherPriority.Input
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "ex=" + ex.ToString());
            }
        }
        #endregion
        #endregion

        #region イベントハンドラ

        #region "ツリーメニュー内の処理"
        /// <summary>
        /// マップメニュー内のマップ検索ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MapSearchTextBox_SearchButtonClick(object sender, SearchButtonClickEventArgs e)
        {
            // The filter runs later on the dispatcher, so the click handler returns at once.
            // BeginInit and EndInit bracket the changes SearchTreeViewModel makes to the items,
            // and any exception is only logged.
            this.Dispatcher.BeginInvoke(
                       new Action(() =>
                       {
                           try
                           {
                               MapTreeView.BeginInit();
                               TreeViewItemAssistant.SearchTreeViewModel(e.InputString, MapTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
                               MapTreeView.EndInit();
                           }
                           catch (Exception ex)
                           {
                               APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                           }
                       })
                   );
        }

        /// <summary>
        /// マップツリービュー内のアイテム押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MapTreeViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Only the sender is read, so e may be null. A sender that is not an AsmTreeViewModel
            // does nothing.
            AsmTreeViewModel item = sender as AsmTreeViewModel;

            if (item != null)
            {

                int mapId = item.MapID;
                int equipmentId = item.EquipmentID;
                int cameraId = item.CameraID;

                // A node with CameraID 0 that has a parent is a grouping node below a map. It is
                // redirected to the top-level item with the same MapID, and the method returns, so
                // the group itself is never drawn.
                if (cameraId == 0 && item.Parent != null)
                {
                    //グループが押された場合はマップイベントに転送
                    foreach (var data in MapTreeView.ItemsSource)
                    {
                        // Each top-level item with the group's MapID re-enters this method as a
                        // map node, with the same event argument passed through.
                        var treeItem = data as AsmTreeViewModel;

                        //マップイベント
                        if (mapId == treeItem.MapID)
                        {
                            MapTreeViewItem_MouseLeftButtonDown(treeItem, e);
                        }
                    }
                    return;
                }
                else
                {
                    //アイコンのインデックスをもとに戻す
                    foreach (var child in this.MapCanvas.Children)
                    {
                        var ctl = child as IconButton;
                        if (ctl != null)
                        {
                            if (ctl.CameraID == item.CameraID)
                            {
                                Panel.SetZIndex(ctl, 1);
                            }else
                            {
                                Panel.SetZIndex(ctl, 0);
                            }
                        }
                    }
                }

                // The canvas is rebuilt only when the map changes. Choosing another camera on the
                // map already shown skips straight to the highlight step below.
                if (mapId != _preveiwSelectedMapID)
                {
                    SetMapImage(mapId);
                    // Clearing removes every icon and also the shared preview panel, which is
                    // added back after the icons.
                    MapCanvas.Children.Clear();
                    //イベントなどの差異をなくすために親を引き当てる
                    var parent = item;
                    if (item.Parent != null && parent.Parent.GetType() == typeof(AsmTreeViewModel))
                        parent = item.Parent;


                    foreach (AsmTreeViewModel child in parent.Items)
                    {
                        // Child items with CameraID 0 are skipped. Each camera is placed at its
                        // stored Position, scaled by the map's MapCameraScale.
                        if (child.CameraID != 0)
                        {
                            SetCameraIcon(
                                 child.MapID,
                                 child.MapCameraID,
                                 child.CameraID,
                                 child.Title,
                                 child.EquipmentID,
                                 child.Position,
                                 child.MapCameraIconID,
                                 parent.MapCameraScale
                                 );

                            //異常監視のためのカメラ異常チェック
                            if (child.IsError)
                            {
                                // SetErrAlarm finds the icon immediately, because
                                // CreateMapCameraIcon adds it to MapCanvas.Children before
                                // returning even though its image and handlers are set later.
                                SetErrAlarm(child.CameraID, true);
                            }
                        }
                    }

                    //システム配置の制限カメラリストを取得する
                    Collection<int> groupedCam = null;

                    // For a user whose AdminFlag is not 1, the user list is read. When that user's
                    // AllMapEnabledFlag is false, MapPartInfo becomes the set of allowed area
                    // icons. groupedCam stays null for admins, for users with all maps enabled,
                    // and when GetUserList does not return 0; a null set lets every area icon
                    // through.
                    UserDataModel userInfo = null;
                    ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                    if (userInfo.AdminFlag != 1)
                    {
                        Collection<UserSettingDataModel> userList = null;

                        if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserList(ref userList,
                            ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                        {
                            var user = userList.Where(data => data.UserSeq == userInfo.UserSeq).First();

                            if (!user.AllMapEnabledFlag)
                            {
                                groupedCam = user.MapPartInfo;
                            }
                        }
                    }

                    //エリア配下のアイコンをセットしていく
                    foreach (var child in parent.MapIconData)
                    {
                        // Area icons link to other maps. They use MapIconSeq as their map ID, -1
                        // for the map-camera and camera IDs, 0 as equipment and a direction of 1.
                        // CreateMapCameraIcon then gives them the map icon image and a scale of
                        // 1.0.
                        if (groupedCam == null || groupedCam.Contains(child.MapIconSeq))
                        {
                            SetCameraIcon(
                                child.MapIconSeq,
                                -1,
                                -1,
                                child.ParentMapName,
                                0,
                                new Point(child.MapXPosition, child.MapYPosition),
                                1,
                                parent.MapCameraScale
                                );
                        }
                    }

                    //プレビューイメージ追加
                    MapCanvas.Children.Add(_camImagePanel);

                    // Opeログ記録を行う
                    if (!_noLogWrite)
                    {
                        Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_MAP_CLICK_MAP_ICON", 0, 0, false, true, false);
                    }
                }

                // Only a camera node, with both IDs non-zero, is highlighted. For each icon a
                // ClearIconBorder call is queued, and for the matching camera a FlashedIconBorder
                // call follows it. Both use Render priority and run in queue order, so an icon's
                // clear always precedes its flash.
                if (equipmentId != 0 && cameraId != 0)
                {
                    //プロットアイコンのフォーカスをあてる
                    foreach (var child in this.MapCanvas.Children)
                    {
                        try
                        {
                            var mapicon = child as IconButton;
                            if (mapicon != null)
                            {

                                this.Dispatcher.BeginInvoke(
                                    new Action(() => mapicon.ClearIconBorder()),
                                    System.Windows.Threading.DispatcherPriority.Render
                                    );

                                if (mapicon.CameraID == cameraId)
                                {
                                    this.Dispatcher.BeginInvoke(
                                      new Action(() => mapicon.FlashedIconBorder()),
                                      System.Windows.Threading.DispatcherPriority.Render
                                      );
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                        }
                    }
                }

                // Recorded last, so the redraw check above compared against the map shown before
                // this call.
                _preveiwSelectedMapID = mapId;
            }

        }
        #endregion

        #region "アイコン上でのマウス動作内の処理"
        /// <summary>
        /// マップアイコンのクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraIcon_MouseDown(object sender, RoutedEventArgs e)
        {
            // OPE試験からの指摘で。専権持っているのに排他でウィンドウが開かない事象を修正
            bool pull = false;
            // pull decides whether the finally block keeps the exclusion lock. It is set when the
            // lock could not be taken, leaving nothing to release. It is also set when the
            // camera's info was found, whether or not MapCameraMouseDown has a subscriber, so the
            // lock stays with the opened view. An area icon, an unknown camera or a sender that is
            // not an IconButton leaves pull false, and the lock is released.
            try
            {
                // マップ画面からマップアイコンを押下してで映像画面を開く際は排他を行う
                if (!ExclusionControl.ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.Map, Master.OpeItem.OperationTabItemContent))
                {
                    pull = true;
                    return;
                }
                //ログ出力
                APLog.RnoteOverUSER("マップ画面 カメラアイコンクリック");
                IconButton icon = sender as IconButton;

                if (icon != null)
                {

                    //アイコンのステータスを通常表示に変更する。
                    if(icon.CameraID != -1)
                    {
                        // The click clears the icon's alarm look before the camera view is
                        // requested.
                        icon.IsAlarm = false;

                        //操作画面を起動する
                        CameraModel camInfo = null;
                        ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(icon.CameraID, ref camInfo);

                        if (camInfo != null)
                        {
                            if (MapCameraMouseDown != null)
                            {
                                MapCameraMouseDown(camInfo.EquipmentId, camInfo.CameraId);
                            }
                            pull = true;
                        }
                    }else
                    {
                        //エリアならば該当のエリアを選択状態にして、マウスダウン処理を次に回す
                        foreach(var item in MapTreeView.ItemsSource)
                        {
                            var tree = item as AsmTreeViewModel;
                            if(icon.MapID == tree.MapID)
                            {
                                tree.IsSelected = true;
                                MapTreeViewItem_MouseLeftButtonDown(tree, null);
                            }
                        }
                    }

                    //アイコンのインデックスをもとに戻して押下したカメラのアイコンのZOrderを最前面に持ってくる
                    foreach (var child in this.MapCanvas.Children )
                    {
                        if (child is IconButton)
                        {
                            IconButton ctl = (IconButton)child;
                            if (ctl.CameraID == icon.CameraID)
                            {
                                Panel.SetZIndex(ctl, 1);
                            }else
                            {
                                Panel.SetZIndex(ctl, 0);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (!pull)
                {
                    ExclusionControl.ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.Map, Master.OpeItem.OperationTabItemContent);
                }
            }            
        }
        #endregion

        #region "アイコン上に乗った時の処理"
        /// <summary>
        /// マップアイコンのマウスオーバー時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CameraIcon_MouseEnter(object sender, RoutedEventArgs e)
        {
            // The preview image is cleared at once. When the icon is a camera and MapPreview is
            // on, the database lookups and the snapshot run on a worker thread so the UI thread is
            // not held.
            IconButton icon = sender as IconButton;
            int cameraId = icon.CameraID;
            _camImagePanel.CameraImage = null;

            //表示条件整備
            if (cameraId != -1 && RegistryAssistant.Instance.MapPreview == true)
            {
                await Task.Run(() =>
                {
                    // The start time lets the wait below pad the whole fetch to
                    // POPUP_DISPLAY_TIME. A snapshot that takes 500 ms is followed by a 1500 ms
                    // sleep; one that takes 2500 ms gets none. The sleep blocks only the worker
                    // thread.
                    DateTime stTime = System.DateTime.Now;

                    CameraModel camera = null;
                    ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref camera);
                    // A camera missing from the database ends the task with no popup.
                    if (camera == null)
                    {
                        return;
                    }

                    EquipmentModel equipment = null;
                    ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(camera.EquipmentId, ref equipment);

                    // The equipment record is fetched by the camera's EquipmentId and passed with
                    // the camera to GetSnapshot. A null result falls through to the placeholder
                    // below.
                    Bitmap bmp = ImageAssistant.GetSnapshot(equipment, camera);


                    TimeSpan span = System.DateTime.Now - stTime;

                    //最低スリープ時間を2000ms
                    if (POPUP_DISPLAY_TIME > span.TotalMilliseconds)
                    {
                        System.Threading.Thread.Sleep((int)(POPUP_DISPLAY_TIME - span.TotalMilliseconds));
                    }


                    // With no snapshot, a 320 x 240 black bitmap carries the failure message from
                    // MainAPResource, centred by its measured size. A message 200 wide gets a left
                    // edge of (320 - 200) / 2 = 60.
                    if (bmp == null)
                    {
                        int Ewidth = 320;// 幅
                        int Eheight = 240;// 高さ
                        bmp = new Bitmap(Ewidth, Eheight);
                        Graphics graphics = Graphics.FromImage(bmp);
                        string fontText = MainAPResource.SF_MSG_GETIMAGE_FAILURE;
                        Font font = new Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 12);
                        graphics.FillRectangle(System.Drawing.Brushes.Black, 0, 0, Ewidth, Eheight);
                        var imgGrApiStatus = graphics.MeasureString(fontText, font);
                        graphics.DrawString(
                            fontText,
                            font,
                            System.Drawing.Brushes.White,
                            (Ewidth - (int)imgGrApiStatus.Width) / 2, (Eheight - (int)imgGrApiStatus.Height) / 2
                            );

                    }

                    // The rest goes back through the dispatcher because MapCanvas and the preview
                    // panel belong to the UI thread.
                    this.Dispatcher.BeginInvoke(
                     new Action(() =>
                     {
                         //画像表示処理追加
                         _camImagePanel.CameraName = icon.CameraName;
                         try
                         {
                             // Removing and re-adding the panel moves it to the end of Children,
                             // above icons with the same Z-index. A failed conversion is ignored,
                             // and the GDI bitmap is disposed either way.
                             _camImagePanel.CameraImage = ImageAssistant.ConvertBitmapToBitmapImage(bmp, ImageAssistant.ConvertImageFormat.JPG);
                             MapCanvas.Children.Remove(_camImagePanel);
                             MapCanvas.Children.Add(_camImagePanel);
                         }
                         catch { }
                         finally
                         {
                             if (bmp != null)
                             {
                                 bmp.Dispose();
                                 bmp = null;
                             }
                         }

                         //アイコンの中央の位置
                         double iconCenterPositionLeft = Canvas.GetLeft(icon) + icon.ActualWidth / 2;
                         double iconCenterPositionTop = Canvas.GetTop(icon) + icon.ActualHeight / 2;

                         bool upper = true;
                         if (iconCenterPositionTop > MapCanvas.ActualHeight / 2)
                         {
                             // 下半分
                             upper = false;
                         }

                         bool left = true;
                         if (iconCenterPositionLeft > MapCanvas.ActualWidth / 2)
                         {
                             // 右半分
                             left = false;
                         }

                         double popUpTop = iconCenterPositionTop;
                         if (upper == false)
                         {
                             // 下半分
                             popUpTop = iconCenterPositionTop - _camImagePanel.ActualHeight;
                         }
                         double popUpLeft = iconCenterPositionLeft;
                         if (left == false)
                         {
                             // 右半分
                             popUpLeft = iconCenterPositionLeft - _camImagePanel.ActualWidth;
                         }

                         // The panel is shown only if the pointer is still on the icon after the
                         // wait. Moving off within the two seconds leaves it hidden.
                         if (icon.IsMouseOver)
                         {
                             Canvas.SetTop(_camImagePanel, popUpTop);
                             Canvas.SetLeft(_camImagePanel, popUpLeft);
                             _camImagePanel.ShowAnimation();
                             Panel.SetZIndex(_camImagePanel, 1);
                         }
                     })
                    );
                });

            }
        }

        /// <summary>
        /// マップアイコンのマウスリーブ時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraIcon_MouseLeave(object sender, RoutedEventArgs e)
        {
            // The shared panel is hidden whenever any icon is left, even one whose preview never
            // loaded.
            _camImagePanel.HideAnimation();
        }
        #endregion

        #region "コンテキストメニュー内の処理"

        /// <summary>
        /// マップコンテキストメニューを開封した際の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MapContext_Opened(object sender, RoutedEventArgs e)
        {
            // The handlers are detached while IsChecked is synced to the saved panel state.
            // Opening the menu therefore does not fire MenuItem_CheckChanged and re-run
            // MapCtrlPanelCloseFlag.
            MapMenuPanel.Checked -= MenuItem_CheckChanged;
            MapMenuPanel.Unchecked -= MenuItem_CheckChanged;

            MapMenuPanel.IsChecked = RegistryAssistant.Instance.MapData.MapFormOperationPanelVisible;

            MapMenuPanel.Checked += MenuItem_CheckChanged;
            MapMenuPanel.Unchecked += MenuItem_CheckChanged;
        }

        /// <summary>
        /// コントロールパネルの状態が切り替わるときに行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_CheckChanged(object sender, RoutedEventArgs e)
        {
            // A user toggling the check sends the new value to MapCtrlPanelCloseFlag, which saves
            // it and opens or closes the side menu.
            MenuItem ctl = sender as MenuItem;
            MapCtrlPanelCloseFlag((bool)ctl.IsChecked);
        }

        /// <summary>
        /// カメラアイコン上の文字表示、非表示切替
        /// </summary>
        /// <param name="sw"></param>
        public void DispCameraIconName(int sw)
        {
            // Only camera icons, those with CameraID other than -1, change. sw 0 hides their names
            // and any other value shows them.
            foreach (var child in this.MapCanvas.Children)
            {
                if (!(child is IconButton))
                    continue;

                IconButton ctl = (IconButton)child;
                if (ctl.CameraID != -1)
                {
                    ctl.TextVisibility = (sw == 0) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// マップアイコン上の文字表示、非表示切替
        /// </summary>
        /// <param name="sw"></param>
        public void DispMapIconName(int sw)
        {
            // Mirror of DispCameraIconName for area icons, which are exactly the icons with
            // CameraID -1.
            foreach (var child in this.MapCanvas.Children)
            {
                if (!(child is IconButton))
                    continue;

                IconButton ctl = (IconButton)child;

                //表示、非表示切替
                if (ctl.CameraID == -1)
                {
                    ctl.TextVisibility = (sw == 0) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
        #endregion


        #endregion

        #region 外部コントロールへ公開する関数

        /// <summary>
        /// カメラアイコンのリセット
        /// </summary>
        /// <param name="cameraId"></param>
        public void ResetAlarm(int cameraId)
        {
            // Clears IsError on matching tree leaves and queues the alarm reset on the canvas
            // through the dispatcher, because alarmPopup is passed as true.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "MapForm.ResetAlarm()");
            ResetCameraIcon(cameraId, CamreIconResetType.AlarmReset, true);
        }
       
        /// <summary>
        /// カメラアイコンの警報状態
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="map"></param>
        /// <param name="autoMapChange"></param>
        public void SetAlarm(int cameraId, bool map, bool autoMapChange)
        {
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "MapForm.SetAlarm()");

            //アラーム処理時に該当マップを表示する場合、
            //表示中のマップを警報検出カメラが登録された一番上のツリー項目に切り替えることで、
            //カメラを表示する。
            if (autoMapChange == true)
            {
                // Tree items are ordered selected-first and then by ascending MapID. The map
                // already selected therefore wins when it contains the camera; otherwise the
                // lowest MapID whose MapCameraData lists the camera is selected and drawn. The
                // loop stops at the first match.
                var treeItems = (MapTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>).OrderByDescending(data => data.IsSelected).ThenBy(data => data.MapID).ToList();

                foreach (var tree in treeItems)
                {
                    if (tree.MapCameraData != null)
                    {
                        if (tree.MapCameraData.Where(data => data.CameraId == cameraId).Count() > 0)
                        {
                            tree.IsSelected = true;
                            MapTreeViewItem_MouseLeftButtonDown(tree, null);
                            break;
                        }
                    }
                }
            }

            // The alarm look is applied in a queued Input-priority callback. Icons from the redraw
            // above were added to Children synchronously, and their setup callbacks were queued
            // earlier at the same priority, so they run first. ReturnIcon is enabled on each
            // matching icon.
            MapCanvas.Dispatcher.BeginInvoke(
                new System.Action(() =>
                {
                    try
                    {
                        foreach (var child in this.MapCanvas.Children)
                        {
                            if (child is IconButton)
                            {
                                IconButton ctl = (IconButton)child;
                                if (ctl.CameraID == cameraId)
                                {
                                    ctl.IsAlarm = true;

                                    ctl.ReturnIcon.IsEnabled = true;
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// カメラアイコンの警報状態
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="err"></param>
        public void SetErrAlarmAll(int equipmentId, bool err)
        {
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "MapForm.SetErrAlarmAll()");

            // Works on the canvas synchronously and matches by EquipmentId, so every icon of that
            // equipment on the shown map gets the same error state. Icons on other maps are not
            // stored anywhere and are not touched.
            foreach (var child in this.MapCanvas.Children)
            {
                if (child is IconButton)
                {
                    IconButton ctl = (IconButton)child;
                    if (ctl.EquipmentId == equipmentId)
                    {
                        ctl.IsError = err;
                    }
                }
            }
        }

        /// <summary>
        /// カメラアイコンの警報状態
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="err"></param>
        public void SetErrAlarm(int cameraId, bool err)
        {
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "MapForm.SetAlarm()");

            // Like SetErrAlarmAll but matching a single CameraID. Area icons, with -1, match only
            // when -1 is passed.
            foreach (var child in this.MapCanvas.Children)
            {
                if (child is IconButton)
                {
                    IconButton ctl = (IconButton)child;
                    if (ctl.CameraID == cameraId)
                    {
                        ctl.IsError = err;
                    }
                }
            }
        }

        /// <summary>
        /// カメラアイコンのリセット
        /// </summary>
        /// <param name="camID"></param>
        /// <param name="resetType"></param>
        /// <param name="alarmPopup"></param>
        public void ResetCameraIcon(int camID, CamreIconResetType resetType, bool alarmPopup = false)
        {
            //ツリーの表示状態を更新
            ResetTreeCameraIcon(MapTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, camID);

            //マップの表示状態を更新
            if (alarmPopup)
            {
                //アラーム発生中カメラを持つマップのみ、Dispatcher処理を行う
                ResetMapCameraIcon(camID, resetType);
            }
            else
            {
                //現在表示中のマップのみ、Dispatcher処理を行う
                ResetMapCameraIcon(MapCanvas.Children, camID, resetType);
            }
        }

        //ツリーメニューのアイコンを再帰的に走査して、アラームをリセットする
        private void ResetTreeCameraIcon(IEnumerable<AsmTreeViewModel> items, int camID)
        {
            // Walks the tree depth first. Nodes with children are only descended into, and each
            // leaf whose CameraID matches has IsError cleared, whatever reset type the caller
            // chose. A null collection ends the walk.
            if (items == null)
                return;

            foreach (AsmTreeViewModel model in items)
            {
                if (model.Items.Count > 0)
                {
                    ResetTreeCameraIcon(model.Items, camID);
                }
                else
                {
                    AsmTreeViewModel node = model as AsmTreeViewModel;
                    if (node != null && node.CameraID == camID)
                    {
                        node.IsError = false;
                    }
                }
            }
        }

        //マップメニューのアイコンを走査して、アラームをリセットする
        private void ResetMapCameraIcon(UIElementCollection items, int camID, CamreIconResetType resetType)
        {
            // Synchronous reset on the given collection. resetType picks the flags to clear:
            // AlarmReset clears IsAlarm, ErrorReset clears IsError, and AllReset clears both.
            foreach (var child in items)
            {
                if (!(child is IconButton))
                    continue;

                IconButton ctl = (IconButton)child;
                if (ctl.CameraID == camID)
                {
                    switch (resetType)
                    {
                        case CamreIconResetType.AlarmReset:
                            ctl.IsAlarm = false;
                            break;
                        case CamreIconResetType.ErrorReset:
                            ctl.IsError = false;
                            break;
                        case CamreIconResetType.AllReset:
                            ctl.IsAlarm = false;
                            ctl.IsError = false;
                            break;
                    }
                }
            }
        }

        //マップメニューのアイコンを走査して、アラームをリセットする
        private void ResetMapCameraIcon(int camID, CamreIconResetType resetType)
        {
            // Same reset as the overload above, but queued at Input priority on MapCanvas's
            // dispatcher. It always runs over the current MapCanvas.Children, and exceptions are
            // logged instead of thrown.
            MapCanvas.Dispatcher.BeginInvoke(
                                new System.Action(() =>
                                {
                                    try
                                    {
                                        foreach (var child in this.MapCanvas.Children)
                                        {
                                            if (!(child is IconButton))
                                                continue;

                                            IconButton ctl = (IconButton)child;
                                            if (ctl.CameraID == camID)
                                            {
                                                switch (resetType)
                                                {
                                                    case CamreIconResetType.AlarmReset:
                                                        ctl.IsAlarm = false;
                                                        break;
                                                    case CamreIconResetType.ErrorReset:
                                                        ctl.IsError = false;
                                                        break;
                                                    case CamreIconResetType.AllReset:
                                                        ctl.IsAlarm = false;
                                                        ctl.IsError = false;
                                                        break;
                                                }
                                            }


                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                                    }
                                }), System.Windows.Threading.DispatcherPriority.Input);
        }

        #endregion

        #region 内部関数

        /// <summary>
        /// マップメニューを開閉する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuSepalator_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each call builds a new animation and flips _isMenuOpen. Closing animates from the
            // current Width to 0. Opening animates from ActualWidth to MaxWidth, since a closed
            // column's Width is 0. Only a real click, with a non-null sender, saves
            // MapCtrlPanelCloseFlag: false when closing and true when opening.
            GridLengthAnimation anm = new GridLengthAnimation();
            if (_isMenuOpen)
            {
                _isMenuOpen = false;
                _fromMenuWidth = MenuPanel.Width;
                _toMenuWidth = new GridLength(0);
                anm.EasingFunction = _easeClose;

                //コントロールパネル締める状態が意図として開いている状態を保存しておく
                if (sender != null)
                {
                    RegistryAssistant.Instance.MapData.MapCtrlPanelCloseFlag = false;
                }
            }
            else
            {
                _isMenuOpen = true;
                _fromMenuWidth = new GridLength(MenuPanel.ActualWidth);
                _toMenuWidth = new GridLength(MenuPanel.MaxWidth);
                anm.EasingFunction = _easeOpen;

                //コントロールパネル開く状態が意図として開いている状態を保存しておく
                if (sender != null)
                {
                    RegistryAssistant.Instance.MapData.MapCtrlPanelCloseFlag = true;
                }
            }

            // Clicks on the separator are blocked until MenuAnimation_Completed, so a second
            // toggle cannot start mid-slide.
            MenuSepalator.IsHitTestVisible = false;
            anm.Completed += new EventHandler(MenuAnimation_Completed);
            anm.Duration = _duration;
            // HoldEnd keeps the end width until the completion handler replaces the animation with
            // a local value.
            anm.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
            anm.From = _fromMenuWidth;
            anm.To = _toMenuWidth;
            MenuPanel.BeginAnimation(ColumnDefinition.WidthProperty, anm);
        }

        /// <summary>
        /// マップメニューォの開閉完了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuAnimation_Completed(object sender, EventArgs e)
        {
            // Removing the animation would drop the column back to its base Width, so the end
            // width is written straight after as the new local value. ChangeAllow then receives
            // the final open state, and clicks are enabled again.
            MenuPanel.BeginAnimation(ColumnDefinition.WidthProperty, null);
            MenuPanel.Width = _toMenuWidth;


            MenuSepalator.ChangeAllow(_isMenuOpen);
            MenuSepalator.IsHitTestVisible = true;
        }

        /// <summary>
        /// マップツリーメニューの高さサイズ調整
        /// </summary>
        private void SetMenuPanelContentSize()
        {
            // The tag holds a height for the template: 360 scaled by how much taller the window is
            // than its minimum, after removing a fixed 80 plus 30 per MenuPanelGrid child. For
            // example, 3 children give 170, and a window with MinHeight 600 and ActualHeight 900
            // gives a scale of (900 - 170) / (600 - 170) ≈ 1.70 and a tag of about 611. Without a
            // window the scale stays 1 and the tag is 360.
            double defaultHeight = 360;
            double controlHeight = 80 + (MenuPanelGrid.Children.Count * 30);

            //画面比率に余白がある場合、比例してコントロールサイズが変化する
            {
                double scale = 1d;
                var window = Window.GetWindow(this);
                if (window != null)
                {
                    var height = window.MinHeight - controlHeight;
                    scale = (window.ActualHeight - controlHeight) / height;
                }

                //テンプレートに合わせて表示の高さを調整する
                MenuPanelGrid.Tag = defaultHeight * scale;
            }
        }

        /// <summary>
        /// マップの初期化
        /// </summary>
        private void InitializeMap()
        {
            // The drawn map ID is reset so the next selection always redraws, even for the same
            // MapID. Image and icons are cleared before the tree is rebuilt from the database.
            _preveiwSelectedMapID = -1;

            MapImage.Source = null;
            MapCanvas.Children.Clear();

            //マップデータをDBから読み出しTreeViewに表示する
            SetMapTree();
            
            //マップコントロールパネルの開閉状態を保存された状態に依存して開く。
            MapCtrlPanelCloseFlag(RegistryAssistant.Instance.MapData.MapFormOperationPanelVisible);

            //マップが未登録の場合はメッセージを表示する。
            if (MapTreeView.Items.Count == 0)
            {
                // An empty tree shows NoMapGrid. Otherwise the menu height is recomputed for the
                // current window.
                NoMapGrid.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                //マップが登録されている場合は、アイコン選択時にアイコンを表示する
                NoMapGrid.Visibility = System.Windows.Visibility.Collapsed;
                SetMenuPanelContentSize();
            }
        }

        /// <summary>
        /// マップメニューを作成
        /// </summary>
        private void SetMapTree()
        {
            // ItemsSource is cleared before the new items from GetMapTreeViewItems are assigned,
            // with MapTreeViewItem_MouseLeftButtonDown passed in as the node click handler. The
            // builder gets the small font size; the top-level items then get the middle size in
            // bold.
            MapTreeView.ItemsSource = null;

            double font = ResourceAssistant.GetSmallFontSize();
            double treeFont = ResourceAssistant.GetMiddleFontSize();
            MapTreeView.ItemsSource = TreeViewItemAssistant.GetMapTreeViewItems(font, MapTreeViewItem_MouseLeftButtonDown, null, true, true);

            foreach (AsmTreeViewModel item in MapTreeView.ItemsSource)
            {
                item.FontSize = treeFont;
                item.FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// マップメニューのマップ画像を表示する
        /// </summary>
        /// <param name="mapID"></param>
        private void SetMapImage(int mapID)
        {
            byte[] mapData = null;

            ASDBRemoteObject.ASDBRemoteObjectWrapper.GetMapImage(mapID, ref mapData);

            // A non-empty image is decoded, and the canvas is sized to fit it in the MapImageArea
            // minimum while keeping its aspect ratio. For a 1920 x 1080 image, mHight is 960 /
            // 1920 = 0.5 and mWight is 720 / 1080 ≈ 0.67; the smaller 0.5 wins and the canvas
            // becomes 960 x 540. An empty array shows a load error, clears the image and leaves
            // the canvas size unchanged.
            if (mapData.Length != 0)
            {
                var bmpImages = ImageAssistant.ConvertBytesToBitmapImage(mapData);
                MapImage.Source = bmpImages;

                //カメラアイコン用にアイコンサイズを手動調整する
                {
                    double mHight = MapImageArea.MinWidth / bmpImages.Width;
                    double mWight = MapImageArea.MinHeight / bmpImages.Height;
                    if (mHight < mWight)
                    {
                        MapCanvas.Width = MapImageArea.MinWidth;
                        MapCanvas.Height = bmpImages.Height * mHight;
                    }
                    else
                    {
                        MapCanvas.Width = bmpImages.Width * mWight;
                        MapCanvas.Height = MapImageArea.MinHeight;
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.SettingMessageResource.MAP_SETTING_0005, Properties.SettingMessageResource.COM_MSG_CAPTION_LOAD_FILE_ERR, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                MapImage.Source = null;
            }
        }

        /// <summary>
        /// マップアイコンイメージを取得イメージを取得する
        /// </summary>
        /// <param name="mapCameraID"></param>
        /// <returns></returns>
        private BitmapImage GetMapCameraImage(int mapCameraID, int cameraID, int state, out bool isOriginal)
        {
            // Returns the picture for one icon state. When GetIconImage returns 0, a custom image
            // exists and isOriginal is true; it is used for the normal and alarm states, but the
            // error state still uses the built-in file. Otherwise the built-in file is chosen from
            // PanTiltType, the state and the privacy-guard value. Any failure building the URI or
            // image leaves the result null.
            BitmapImage bmpImages = null;
            isOriginal = false;
            //オリジナルイメージを取得
            byte[] iconImage = null;

            if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetIconImage(mapCameraID, ref iconImage) == 0)
            {
                isOriginal = true;
                //オリジナルイメージ
                if (state != (int)IconState.ICON_MODE_ERROR)
                {
                    bmpImages = ImageAssistant.ConvertBytesToBitmapImage(iconImage);
                }else
                {
                    //故障はアプリ固定
                    CameraModel camInfo = null;
                    ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraID, ref camInfo);

                    if (camInfo != null)
                    {
                        try
                        {
                            int privacyGuard = camInfo.AIPrivacyGuard;
                            // The privacy-guard value passed on is forced to 2 when the user lacks
                            // the aiPrivacyGuard command category, the camera's AIPrivacyGuard is
                            // at least 1 and its equipment type is 1. The same rule appears in the
                            // branch below and in CreateMapCameraIcon.
                            if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") && camInfo.AIPrivacyGuard >= 1 && DisplayControl.GetEquipmentType(camInfo.EquipmentId) == 1)
                            {
                                privacyGuard = 2;
                            }
                            bmpImages = new BitmapImage(new Uri(ConstantManager.Instance.GetFileNameOfCameraIconOnMapNew(camInfo.PanTiltType, state, privacyGuard)));
                        }
                        catch { }
                    }
                }
            }
            else
            {
                //アプリイメージ
                //カメラであれば種別から取得
                CameraModel camInfo = null;
                ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraID, ref camInfo);

                if (camInfo != null)
                {
                    try
                    {
                        int privacyGuard = camInfo.AIPrivacyGuard;
                        if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") && camInfo.AIPrivacyGuard >= 1 && DisplayControl.GetEquipmentType(camInfo.EquipmentId) == 1)
                        {
                            privacyGuard = 2;
                        }
                        bmpImages = new BitmapImage(new Uri(ConstantManager.Instance.GetFileNameOfCameraIconOnMapNew(camInfo.PanTiltType, state, privacyGuard)));
                    }
                    catch (Exception) { }
                }

            }
            return bmpImages;
        }

        /// <summary>
        /// カメラアイコンをマップメインコントロールに登録する
        /// </summary>
        /// <remarks>
        /// マップ上のカメラのXY値はカメラがマップパネル上に表示されるときはマップ画像の左上を(0, 0)
        /// 幅、高さそれぞれ0から10000の座標を取る。これを実ピクセルに変換してコントロールを配置する。
        /// </remarks>
        /// <param name="mapID"></param>
        /// <param name="mapCamID"></param>
        /// <param name="camID"></param>
        /// <param name="camName"></param>
        /// <param name="equipmentId"></param>
        /// <param name="position"></param>
        /// <param name="angle"></param>
        /// <param name="scale"></param>
        private void SetCameraIcon(int mapID, int mapCamID, int camID, string camName, int equipmentId , Point position, int angle, double scale)
        {
            //描画されたマップ画像の座標を取得する
            double x = (int)Math.Round(position.X * MapCanvas.Width / 10000);
            // Stored positions run from 0 to 10000 across the canvas's set Width and Height and
            // are rounded to whole units. X 2500 on a 960-wide canvas gives 2500 * 960 / 10000 =
            // 240. These values are the icon's centre; CreateMapCameraIcon later shifts them to
            // the top-left corner.
            double y = (int)Math.Round(position.Y * MapCanvas.Height / 10000);
            CreateMapCameraIcon(mapID, mapCamID, camID, camName, equipmentId, x, y, angle, scale);
        }

        /// <summary>
        /// マップ配置済みアイコンを生成する
        /// </summary>
        /// <param name="mapID"></param>
        /// <param name="mapCamID"></param>
        /// <param name="cameraID"></param>
        /// <param name="cameraName"></param>
        /// <param name="equipmentId"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="iconDerection"></param>
        /// <param name="scale"></param>
        private void CreateMapCameraIcon(int mapID, int mapCamID, int cameraID, string cameraName, int equipmentId, double x, double y, int iconDerection, double scale)
        {
            // Camera icons get normal, alarm and error images plus overlay flags. Area icons, with
            // CameraID -1, get only the map icon image.
            BitmapImage icon = null;
            BitmapImage alarm = null;
            BitmapImage error = null;

            bool isOriginal = false;
            bool isAlarmOriginal, isErrorOriginal;
            isAlarmOriginal = isErrorOriginal = false;
            bool isAIPrivacyGuard = false;
            bool is4Stream = false;

            //カメラ指定の場合、状態別のアイコンを作成する
            if (cameraID != -1)
            {
                // One lookup per state. Only the normal state's isOriginal decides the angle
                // below.
                icon = GetMapCameraImage(mapCamID, cameraID, (int)IconState.ICON_MODE_NORMAL, out isOriginal);
                alarm = GetMapCameraImage(mapCamID, cameraID, (int)IconState.ICON_MODE_ALARM, out isAlarmOriginal);
                error = GetMapCameraImage(mapCamID, cameraID, (int)IconState.ICON_MODE_ERROR, out isErrorOriginal);

                //オーバーレイアイコンの表示条件を取得する
                CameraModel camInfo = new CameraModel();
                ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraID, ref camInfo);
                // The privacy-guard overlay shows when the camera's AIPrivacyGuard is 2, or when
                // it is at least 1 under the permission and equipment-type rule used in
                // GetMapCameraImage. A PanTiltType of 200 sets the is4Stream overlay flag.
                if (camInfo.AIPrivacyGuard == 2 || (camInfo.AIPrivacyGuard >= 1 && !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") && DisplayControl.GetEquipmentType(camInfo.EquipmentId) == 1))
                {
                    isAIPrivacyGuard = true;
                }
                is4Stream = camInfo.PanTiltType == 200;
            }
            else
            {
                //マップ指定の場合、マップアイコン画像
                icon = new BitmapImage(new Uri(ConstantManager.Instance.GetFileNameOfMapIconOnMap(), UriKind.RelativeOrAbsolute));
                //サイズを固定する
                scale = 1.0;
            }

            double angle = 0;

            //元画像選択時は、アイコンの向きを固定する
            if (isOriginal)
            {
                // A custom image is always drawn at the ICON_CAMERA_DOWN angle, ignoring the
                // stored direction.
                angle = IconButton.GetAngle(IconDerection.ICON_CAMERA_DOWN);
            }
            else
            {
                angle = IconButton.GetAngle((IconDerection)iconDerection);
            }

            //登録
            IconButton iconBtn = new IconButton
            {
                MapID = mapID,
                CameraID = cameraID,
                AlarmIcon = alarm,
                ErrorIcon = error,
                IconAngle = angle,
                CameraName = cameraName,
                EquipmentId = equipmentId,
                IconScale = scale
            };

            iconBtn.ChangeContextMenu(true);    //初期設定値はモニターフォーム

            //一旦表示を完全透過
            iconBtn.Opacity = 0;

            //UIは一旦描画対象にいれる
            MapCanvas.Children.Add(iconBtn);

            //デリゲートで事後処理
            iconBtn.Dispatcher.BeginInvoke(
                new System.Action(() =>
                {
                    // Queued at Input priority after the icon is already in Children. It sets the
                    // image and overlays, hooks the click, hover, AUX, return-to-normal and
                    // context-menu handlers, and positions the icon. Until it runs the icon has no
                    // image or handlers, though callers can already find it by CameraID.
                    try
                    {
                        iconBtn.SetIcon(icon, isOriginal);
                        iconBtn.SetOverlayIcon(isAIPrivacyGuard, is4Stream);

                        double width = 54;
                        double heigth = 54;

                        //イベントの登録
                        iconBtn.PreviewMouseLeftButtonDown += CameraIcon_MouseDown;
                        iconBtn.MouseEnter += CameraIcon_MouseEnter;
                        iconBtn.MouseLeave += CameraIcon_MouseLeave;

                        //Aux
                        iconBtn.Aux1Open += IconBtn_Aux1Open;
                        iconBtn.Aux2Open += IconBtn_Aux2Open;
                        iconBtn.Aux3Open += IconBtn_Aux3Open;
                        iconBtn.Aux1Close += IconBtn_Aux1Close;
                        iconBtn.Aux2Close += IconBtn_Aux2Close;
                        iconBtn.Aux3Close += IconBtn_Aux3Close;
                        iconBtn.BackNormalButton += IconBtn_BackNormalButton;

                        //カメラ名
                        iconBtn.Text = cameraName;
                        iconBtn.TextVisibility = Visibility.Collapsed;  // 初期値：非表示

                        //中心座標から起点座標に左上を合わせる
                        y -= (heigth / 2);
                        // The icon is treated as 54 x 54, so the centre moves 27 units up and
                        // left. A centre of (240, 180) puts the top-left corner at (213, 153).
                        x -= (width / 2);

                        Canvas.SetTop(iconBtn, y);
                        Canvas.SetLeft(iconBtn, x);
                        iconBtn.AjustTextPosition(MapCanvas.ActualWidth, MapCanvas.ActualHeight, y, x);

                        //マップ名表示状態を切り替える
                        bool nameVisible = false;
                        // Name visibility comes from the saved flags, MapCamNameFlag for cameras
                        // and MapMapNameFlag for area icons. It overrides the Collapsed value set
                        // a few lines above.
                        if (cameraID != -1)
                        {
                            //カメラのマップ名の表示状態を使う
                            nameVisible = RegistryAssistant.Instance.MapCamNameFlag;
                        }
                        else
                        {
                            //マップ名の表示状態を使う
                            nameVisible = RegistryAssistant.Instance.MapMapNameFlag;
                        }

                        //文字フラグ更新
                        if (!nameVisible)
                        {
                            iconBtn.TextVisibility = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            iconBtn.TextVisibility = System.Windows.Visibility.Visible;
                        }

                        //コンテキストメニュー開封時ハンドラを登録
                        iconBtn.ContextMenuOpening += IconBtn_AuxContextMenuOpening;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }), System.Windows.Threading.DispatcherPriority.Input);
        }

        #region Aux処理
        /// <summary>
        /// AuxメニューOpen時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_AuxContextMenuOpening(object sender, RoutedEventArgs e)
        {
            // Fills the three AUX menu headers from the database each time the menu opens. AuxID
            // 0, 1 and 2 map to Aux1, Aux2 and Aux3, and other IDs are ignored. A header with no
            // matching row keeps its current text.
            IconButton iconBtn = (IconButton)sender;
            List<AuxInfoModel> auxList = new List<AuxInfoModel>();
            ASDBRemoteObject.ASDBRemoteObjectWrapper.GetAuxInfoList(iconBtn.CameraID, ref auxList);

            // 様々な場所にあったAux名を更新する関数を統合
            foreach (AuxInfoModel auxInfo in auxList)
            {
                if (auxInfo.AuxID == 0)
                {
                    iconBtn.Aux1.Header = auxInfo.AuxName;
                }
                else if (auxInfo.AuxID == 1)
                {
                    iconBtn.Aux2.Header = auxInfo.AuxName;
                }
                else if (auxInfo.AuxID == 2)
                {
                    iconBtn.Aux3.Header = auxInfo.AuxName;
                }
            }

        }

        /// <summary>
        /// Aux1 Open ボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_Aux1Open(object sender, RoutedEventArgs e)
        {
            IconButton iconBtn = (IconButton)sender;

            // Each AUX open or close handler writes its own operation-log key with the icon's
            // equipment and camera IDs. It then calls Aux3Control with the AUX number, 1 to 3, and
            // true for open or false for close.
            Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX1_OPEN", DisplayControl.GetEquipmentID(iconBtn.CameraID),  iconBtn.CameraID, false, true, false);
            this.Aux3Control(1, iconBtn, true);

        }

        /// <summary>
        /// Aux2 Open ボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_Aux2Open(object sender, RoutedEventArgs e)
        {
            IconButton iconBtn = (IconButton)sender;

            Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX2_OPEN", DisplayControl.GetEquipmentID(iconBtn.CameraID),  iconBtn.CameraID, false, true, false);
            this.Aux3Control(2, iconBtn, true);

        }

        /// <summary>
        /// Aux3 Open ボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_Aux3Open(object sender, RoutedEventArgs e)
        {
            IconButton iconBtn = (IconButton)sender;

            Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX3_OPEN", DisplayControl.GetEquipmentID(iconBtn.CameraID),  iconBtn.CameraID, false, true, false);
            this.Aux3Control(3, iconBtn, true);

        }

        /// <summary>
        /// Aux1 Close ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_Aux1Close(object sender, RoutedEventArgs e)
        {
            IconButton iconBtn = (IconButton)sender;

            Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX1_CLOSE", DisplayControl.GetEquipmentID(iconBtn.CameraID),  iconBtn.CameraID, false, true, false);
            this.Aux3Control(1, iconBtn, false);

        }

        /// <summary>
        /// Aux2 Close ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_Aux2Close(object sender, RoutedEventArgs e)
        {
            IconButton iconBtn = (IconButton)sender;

            Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX2_CLOSE", DisplayControl.GetEquipmentID(iconBtn.CameraID),  iconBtn.CameraID, false, true, false);
            this.Aux3Control(2, iconBtn, false);

        }

        /// <summary>
        /// Aux3 Close ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_Aux3Close(object sender, RoutedEventArgs e)
        {
            IconButton iconBtn = (IconButton)sender;

            Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX3_CLOSE", DisplayControl.GetEquipmentID(iconBtn.CameraID),  iconBtn.CameraID, false, true, false);
            this.Aux3Control(3, iconBtn, false);

        }

        /// <summary>
        /// マップアイコン用のAUX制御
        /// </summary>
        /// <param name="auxNum"></param>
        /// <param name="iconButton"></param>
        /// <param name="type"></param>
        private void Aux3Control(int auxNum, IconButton iconButton, bool type)
        {
            if (CameraIconOperateAux != null)
            {
                // The channel and the equipment ID, name and type are all resolved from the camera
                // ID through DisplayControl. Nothing is raised when the event has no subscriber.
                this.CameraIconOperateAux(this, new MasterWindow.MainApEquipmentAuxEventArgs(iconButton.CameraName, iconButton.CameraID, DisplayControl.GetCameraCh(iconButton.CameraID), DisplayControl.GetEquipmentName(DisplayControl.GetEquipmentID(iconButton.CameraID)), DisplayControl.GetEquipmentID(iconButton.CameraID), DisplayControl.GetEquipmentType(DisplayControl.GetEquipmentID(iconButton.CameraID)), auxNum, type));
            }
        }

        /// <summary>
        /// マップ配下のカメラアイコンをノーマル状態にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconBtn_BackNormalButton(object sender, RoutedEventArgs e)
        {
            IconButton iconBtn = (IconButton)sender;
            // The outside reset is raised first. The icon's alarm is then cleared synchronously on
            // the current canvas only.
            if (this.CameraIconReset != null)
            {
                this.CameraIconReset(iconBtn.EquipmentId, iconBtn.CameraID);
            }
            ResetMapCameraIcon(this.MapCanvas?.Children, iconBtn.CameraID, CamreIconResetType.AlarmReset);
        }

        #endregion
        #endregion

        /// <summary>
        /// Chooses which icon flags ResetMapCameraIcon clears; the tree reset ignores it.
        /// </summary>
        public enum CamreIconResetType
        {
            AlarmReset,
            ErrorReset,
            AllReset,
        };
    }

}
