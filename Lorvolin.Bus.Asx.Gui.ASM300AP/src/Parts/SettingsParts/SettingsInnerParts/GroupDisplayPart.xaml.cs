/*
 * Builds a WPF panel that lists display groups in a combo box and, when one is picked, rebuilds a
 * grid of camera cells and fills each with a snapshot. The constructor loads the groups once
 * through GetGroupInfoItems, which filters them by licence option and the live monitor limit and
 * stores each group model as a row in a DataTable bound to cboGroup. A selection change runs
 * DispGroupInfo, which sizes LayoutGrid with CreateLayout and then fills it with cells from
 * CreateImage in a fixed order. The handler then finds each camera's cell by its 1-based area
 * number, fetches the snapshot on a worker thread and writes it back through the Dispatcher.
 * SetGroupComboBox selects a group by sequence number from outside.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// Interaction logic for GroupDisplayPart.xaml
    /// </summary>
    public partial class GroupDisplayPart : Grid, IDisposable
    {
        #region Member
        /// <summary>
        /// The combo's DisplayMemberPath, the table's columns and the lookup in SetGroupComboBox
        /// all use these column names, so they must stay the same in all three places.
        /// </summary>
        private const string DISPLAY_NAME = "Text";
        /// <summary>
        /// This column holds the GroupSettingModel object itself, not a key, so the combo's
        /// SelectedValue is the model instance.
        /// </summary>
        private const string VALUE_NAME = "Value";
        private const string TABLE_NAME_GROUP_INFO = "GroupInfoTable";

        /// <summary>ディスプレイグループデータ</summary>
        private DataTable _groupInfoItems = new DataTable();

        /// <summary>グループページの情報リスト</summary>
        private Collection<GroupSettingModel> _groupInfoList = new Collection<GroupSettingModel>();

        /// <summary>表示グループ情報</summary>
        private GroupSettingModel _editGrpInfo = new GroupSettingModel();

        #endregion Member

        #region Constructor
        /// <summary>
        /// ディスプレイグループの配置部パーツクラスのコンストラクタです。
        /// </summary>
        public GroupDisplayPart()
        {
            // cboGroup and LayoutGrid come from the XAML and exist only after this call, so it has
            // to run before the combo is set up.
            this.InitializeComponent();

            //ディスプレイグループのコンボボックスを表示
            this._groupInfoItems = GetGroupInfoItems();
            // A DataTable's IListSource.GetList returns its DataView, so each combo item is a
            // DataRowView; SetGroupComboBox depends on that when it casts the items.
            this.cboGroup.ItemsSource = ((System.ComponentModel.IListSource)this._groupInfoItems).GetList();
            this.cboGroup.DisplayMemberPath = GroupDisplayPart.DISPLAY_NAME;
            // The selected value is the GroupSettingModel reference from the row, which the
            // snapshot callbacks below compare by identity.
            this.cboGroup.SelectedValuePath = GroupDisplayPart.VALUE_NAME;
        }
        #endregion Constructor

        #region コントロールイベント
        /// <summary>
        /// [SelectionChanged]コンボボックスの値が変更された際のイベントを定義します。
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">SelectionChangedイベントデータ</param>
        private async void cboGroup_SelectedIndexChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // When nothing is selected, the handler falls back to _editGrpInfo. This is an empty
            // new model until SetGroupComboBox stores a matched group.
            GroupSettingModel groupInfo = this._editGrpInfo;

            if (this.cboGroup.SelectedValue != null)
            {
                groupInfo = (GroupSettingModel)this.cboGroup.SelectedValue;
            }

            //ディスプレイグループが保持しているディスプレイグループ情報を取得して表示する。
            //グループ情報がある場合
            if (groupInfo != null)
            {
                //編集不可のコンボボックスにする。
                this.cboGroup.IsEditable = false;

                //レイアウト表示処理をします。
                DispGroupInfo(groupInfo);

                //登録しているカメラを取得する
                Collection<GroupSettingInfoModel> GroupSettingInfoList = groupInfo.SettingInfoCollection;
                // A group with no SettingInfoCollection still gets its layout drawn, but no
                // snapshots are loaded.
                if (GroupSettingInfoList != null)
                {
                    // AreaNo is 1-based and maps to the child index in the order CreateImage added
                    // the cells. For a plain 2x2 grid, AreaNo 3 is index 2, which is row 1, column
                    // 0. Entries whose area is beyond the number of cells are skipped.
                    foreach (GroupSettingInfoModel GroupSettingInfo in GroupSettingInfoList)
                    {
                        //グループ数に設定した数、画面表示がないと処理をさせない
                        if (LayoutGrid.Children.Count > GroupSettingInfo.AreaNo - 1)
                        {
                            Image img = null;
                            Viewbox vbox = null;
                            Border bdr = null;
                            // Only the Image and Viewbox of the cell are used later; the lambdas
                            // below capture them, so they keep pointing at this cell even if the
                            // grid is rebuilt.
                            GetGridItem(this.LayoutGrid.Children[GroupSettingInfo.AreaNo - 1] as Grid, out bdr, out img, out vbox);

                            //カメラ情報の取得
                            CameraModel csData = null;
                            // A CameraId of 0 loads nothing, so that cell keeps its empty image
                            // and hidden placeholder text.
                            if (GroupSettingInfo.CameraId != 0)
                            {
                                // Camera data is read on the UI thread before the await; only the
                                // equipment lookup and the snapshot run on the worker.
                                int ret = ASDBRemoteObjectWrapper.GetCameraInfo(GroupSettingInfo.CameraId, ref csData);
                                //ラムダの閉じ込め用の値代入
                                int eqID = GroupSettingInfo.EquipmentId;

                                // Each camera is awaited in turn, so snapshots load one after
                                // another, and the handler resumes on the UI thread between them.
                                // If the user picks another group meanwhile, a new handler
                                // rebuilds the grid while this loop keeps going. The identity
                                // checks below stop the older loop from writing to the display.
                                await System.Threading.Tasks.Task.Run(() =>
                                {
                                    EquipmentModel eqModel = null;
                                    // The equipment lookup runs off the UI thread. A snapshot is
                                    // only attempted when both this result and the camera data are
                                    // non-null.
                                    ASDBRemoteObjectWrapper.GetEquipmentInfo(eqID, ref eqModel);

                                    System.Drawing.Bitmap bmpt = null;
                                    //カメラ情報がnullじゃない場合
                                    if (eqModel != null && csData != null)
                                    {

                                        //イメージの取得
                                        bmpt = ImageAssistant.GetSnapshot(eqModel, csData);
                                    }

                                    // A null bitmap here means equipment or camera data was
                                    // missing, or GetSnapshot returned nothing; the else branch
                                    // shows the placeholder for it.
                                    if (bmpt != null)
                                    {
                                        // The Image and Viewbox belong to the UI thread, so the
                                        // bitmap made on the worker is handed over through
                                        // BeginInvoke.
                                        this.Dispatcher.BeginInvoke((Action)(() =>
                                        {
                                            try
                                            {
                                                // Comparing references drops a snapshot that arrives
                                                // after the selection has moved to another group.
                                                if ((GroupSettingModel)this.cboGroup.SelectedValue == groupInfo)
                                                {
                                                    // Hiding the placeholder text lets the picture show
                                                    // in the Border, which sits above it in the same
                                                    // cell.
                                                    vbox.Visibility = Visibility.Hidden;
                                                    //イメージにスナップショットの画像をセットする。
                                                    img.Source = ImageAssistant.ConvertBitmapToBitmapImage(
                                                        bmpt, ImageAssistant.ConvertImageFormat.JPG);
                                                }
                                            }
                                            finally
                                            {
                                                // The bitmap is disposed whether or not it was
                                                // shown, because the converted BitmapImage is what
                                                // the Image keeps.
                                                if (bmpt != null)
                                                {
                                                    bmpt.Dispose();
                                                    bmpt = null;
                                                }
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        // With no snapshot, the cell shows the placeholder text
                                        // instead, but only if the same group is still selected.
                                        this.Dispatcher.BeginInvoke((Action)(() =>
                                        {
                                            try
                                            {
                                                if ((GroupSettingModel)this.cboGroup.SelectedValue == groupInfo)
                                                {
                                                    vbox.Visibility = Visibility.Visible;
                                                }
                                            }
                                            catch (Exception exa)
                                            {
                                                // Failures in this callback are only logged and do
                                                // not reach the caller.
                                                APLog.PrintEx("ASM300", APLog.LogLevel.E, "非同期の例外発生 ex = " + exa.ToString());
                                            }
                                        }));
                                    }
                                 });
                            }
                         }
                     }
                 }
             }
        }
        #endregion コントロールイベント

        /// <summary>
        /// コンボボックスに設定を反映する
        /// </summary>
        /// <param name="GroupSeq">Seq</param>
        public void SetGroupComboBox(int GroupSeq)
        {
            //コンボボックスの中身があるなら
            if (this.cboGroup.Items.Count != 0)
            {
                // Each item is a DataRowView, and the group model is read from its Value column.
                // The first group whose CameraGroupSeq matches wins. If nothing matches, or the
                // combo is empty, both the selection and _editGrpInfo stay as they were.
                foreach (object i in this.cboGroup.Items)
                {
                    GroupSettingModel groupInfo = (GroupSettingModel)System.Data.DataRowExtensions.Field<object>(((System.Data.DataRowView)i).Row, GroupDisplayPart.VALUE_NAME);

                    //Seq番号が一致する設定なら
                    if (GroupSeq == groupInfo.CameraGroupSeq)
                    {
                        //ディスプレイグループが保持しているディスプレイグループ情報を該当Seqの
                        //ディスプレイグループ情報で初期化する。
                        this._editGrpInfo = groupInfo;
                        //コンボボックスの選択を変更する。
                        this.cboGroup.SelectedValue = groupInfo;
                        // Setting SelectedValue raises SelectionChanged when the selection
                        // actually changes, and that draws the layout and loads snapshots.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// グループ情報リストを作成する
        /// </summary>
        /// <returns>情報リスト</returns>
        private DataTable GetGroupInfoItems()
        {
            // The table's two columns match DisplayMemberPath and SelectedValuePath set in the
            // constructor.
            DataTable groupInfoItems = new DataTable(GroupDisplayPart.TABLE_NAME_GROUP_INFO);
            groupInfoItems.Columns.Add(GroupDisplayPart.DISPLAY_NAME, typeof(string));
            groupInfoItems.Columns.Add(GroupDisplayPart.VALUE_NAME, typeof(object));

            // GetGroupSetting fills _groupInfoList through the ref. Rows are added only when it
            // returns 0; otherwise the combo gets a table with columns but no rows.
            if (ASDBRemoteObjectWrapper.GetGroupSetting(ref this._groupInfoList) == 0)
            {
                MaxMonitorSettingModel setting = new MaxMonitorSettingModel();
                // The live monitor limit read here caps which groups are listed, whatever the
                // licence allows.
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref setting);

                //グループ情報をコンボボックスに格納する。
                foreach (GroupSettingModel groupInfo in this._groupInfoList)
                {
                    bool MaxFlag = false;
                    // The check below uses the value LayoutAssistant derives from the stored
                    // ScreenCount code, not the raw code.
                    int screenCount = LayoutAssistant.GetScreenCount(groupInfo.ScreenCount);

                    // Without the OVER16GROUP option only groups of up to 16 screens pass; with it
                    // every group passes. For example, with the option and LiveMonitorMax 16, a
                    // 25-screen group is still excluded by the second check.
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OVER16GROUP))
                    {
                        //オプション機能が有効化無しの場合、16画面以下の表示が可能
                        if (screenCount <= 16)
                        {
                            MaxFlag = true;
                        }
                    }
                    else
                    {
                        MaxFlag = true;
                    }

                    //モニタ制限に引っ掛かる分は表示しない
                    if (MaxFlag && setting.LiveMonitorMax >= screenCount)
                    {
                        // Rows keep the order of _groupInfoList, minus the groups that were
                        // filtered out.
                        groupInfoItems.Rows.Add(new object[] { groupInfo.GroupName, groupInfo });
                    }
                }
            }

            return groupInfoItems;
        }

        /// <summary>
        /// ディスプレイグループの情報の表示をします。
        /// </summary>
        /// <param name="groupInfo">ディスプレイグループの情報クラスです。</param>
        private void DispGroupInfo(GroupSettingModel groupInfo)
        {
            // Each ScreenCount code picks the row and column counts and is passed unchanged to
            // CreateImage, which places the cells. A code not listed here leaves the grid as it
            // was.
            switch (groupInfo.ScreenCount)
            {
                //1画面
                case 1:
                    this.CreateLayout(1, 1);
                    this.CreateImage(1);
                    break;
                case 4:
                    this.CreateLayout(2, 2);
                    this.CreateImage(4);
                    break;
                case 6:
                    this.CreateLayout(2, 3);
                    this.CreateImage(6);
                    break;
                case 7:
                    // Codes 7, 10 and 13 share a 4x4 grid and differ only in how CreateImage spans
                    // cells across it.
                    this.CreateLayout(4, 4);
                    this.CreateImage(7);
                    break;
                case 10:
                    this.CreateLayout(4, 4);
                    this.CreateImage(10);
                    break;
                case 13:
                    this.CreateLayout(4, 4);
                    this.CreateImage(13);
                    break;
                case 9:
                    this.CreateLayout(3, 3);
                    this.CreateImage(9);
                    break;
                case 5:
                    this.CreateLayout(3, 3);
                    this.CreateImage(5);
                    break;
                case 16:
                    this.CreateLayout(4, 4);
                    this.CreateImage(16);
                    break;
                case 25:
                    this.CreateLayout(5, 5);
                    this.CreateImage(25);
                    break;
                case 36:
                    this.CreateLayout(6, 6);
                    this.CreateImage(36);
                    break;
                case 49:
                    this.CreateLayout(7, 7);
                    this.CreateImage(49);
                    break;
                case 64:
                    this.CreateLayout(8, 8);
                    this.CreateImage(64);
                    break;
                case 201:
                    // Arguments are rows then columns, so 201 stacks two cells vertically and 202
                    // puts them side by side.
                    this.CreateLayout(2, 1);
                    this.CreateImage(201);
                    break;
                case 202:
                    this.CreateLayout(1, 2);
                    this.CreateImage(202);
                    break;
                case 301:
                    this.CreateLayout(2, 2);
                    this.CreateImage(301);
                    break;
                case 302:
                    this.CreateLayout(2, 2);
                    this.CreateImage(302);
                    break;
                case 303:
                    this.CreateLayout(1, 3);
                    this.CreateImage(303);
                    break;
                case 401:
                    this.CreateLayout(2, 2);
                    this.CreateImage(401);
                    break;
                case 402:
                    this.CreateLayout(2, 2);
                    this.CreateImage(402);
                    break;
                case 403:
                    this.CreateLayout(2, 2);
                    this.CreateImage(403);
                    break;
                case 404:
                    this.CreateLayout(2, 2);
                    this.CreateImage(404);
                    break;
                case 405:
                    this.CreateLayout(1, 4);
                    this.CreateImage(405);
                    break;
                case 406:
                    this.CreateLayout(2, 3);
                    this.CreateImage(406);
                    break;
                case 603:
                    // Code 603 uses 3 rows and 4 columns; CreateImage lets three cells span the
                    // full height.
                    this.CreateLayout(3, 4);
                    this.CreateImage(603);
                    break;
                case 701:
                    this.CreateLayout(3, 3);
                    this.CreateImage(701);
                    break;
            }
        }

        /// <summary>
        /// レイアウトを作成します。
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="column">列数</param>
        private void CreateLayout(int row, int column)
        {
            // Existing definitions are cleared so a new group never inherits rows or columns from
            // the previous one.
            this.LayoutGrid.RowDefinitions.Clear();
            this.LayoutGrid.ColumnDefinitions.Clear();

            //行数だけ繰り返し
            for (int i = 0; i < row; i++)
            {
                RowDefinition rwDefenition = new RowDefinition();
                // Star sizing with weight 1 gives every row, and below every column, an equal
                // share of the space.
                rwDefenition.Height = new GridLength(1, GridUnitType.Star);
                this.LayoutGrid.RowDefinitions.Add(rwDefenition);
            }

            //列数だけ繰り返し
            for (int i = 0; i < column; i++)
            {
                ColumnDefinition clDefenition = new ColumnDefinition();
                clDefenition.Width = new GridLength(1, GridUnitType.Star);
                this.LayoutGrid.ColumnDefinitions.Add(clDefenition);
            }
        }

        /// <summary>
        /// レイアウトにイメージコントロールを追加します。
        /// </summary>
        /// <param name="layout">レイアウト</param>
        private void CreateImage(int layout)
        {
            // The order in which cells are added below sets the child index, which is AreaNo minus
            // 1. Because cells are cleared first, an unmatched code leaves the grid empty.
            this.LayoutGrid.Children.Clear();

            // The three branches only group the codes; code 25 falls into the last branch.
            if (layout > 64)
            {
                switch (layout)
                {
                    case 301:
                        // 301: a tall cell spans both rows in column 0, then column 1 holds area 2
                        // at the top and area 3 at the bottom.
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 1, 2));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 1, 1, 1));
                        break;

                    case 302:
                        // 302: column 0 has two stacked cells (areas 1 and 2), and column 1 has
                        // one tall cell (area 3).
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 1, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 0, 1, 2));
                        break;

                    case 603:
                        // 603: columns 0 to 2 each span all three rows (areas 1 to 3), then column
                        // 3 holds areas 4 to 6 from top to bottom.
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 1, 3));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 0, 1, 3));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 0, 1, 3));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 1, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 2, 1, 1));
                        break;

                    case 701:
                        // 701: column 0 holds areas 1 to 3, column 1 is one full-height cell (area
                        // 4), and column 2 holds areas 5 to 7.
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 1, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 0, 1, 3));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 1, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 2, 1, 1));
                        break;
                    case 201:
                    case 202:
                    case 303:
                    case 401:
                    case 402:
                    case 403:
                    case 404:
                    case 405:
                        // The loop goes row by row, left to right, and passes the column first, so
                        // AreaNo counts across each row. These loops read the definition counts,
                        // so CreateLayout must run before CreateImage.
                        for (int i = 0; i < this.LayoutGrid.RowDefinitions.Count; i++)
                        {
                            for (int j = 0; j < this.LayoutGrid.ColumnDefinitions.Count; j++)
                            {
                                this.LayoutGrid.Children.Add(this.GetImageControl(j, i, 1, 1));
                            }
                        }
                        break;

                    case 406:
                        // 406: the top row fills all three columns (areas 1 to 3), and the bottom
                        // row has one cell in the middle column (area 4).
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 1, 1, 1));
                        break;
                }
            }

            else if (layout > 25)
            {
                switch (layout)
                {
                    case 36:
                    case 49:
                    case 64:
                        for (int i = 0; i < this.LayoutGrid.RowDefinitions.Count; i++)
                        {
                            for (int j = 0; j < this.LayoutGrid.ColumnDefinitions.Count; j++)
                            {
                                this.LayoutGrid.Children.Add(this.GetImageControl(j, i, 1, 1));
                            }
                        }
                        break;
                }
            }
            else
            {
                switch (layout)
                {
                    case 1:
                    case 4:
                    case 6:
                    case 9:
                    case 16:
                    case 25:
                        for (int i = 0; i < this.LayoutGrid.RowDefinitions.Count; i++)
                        {
                            for (int j = 0; j < this.LayoutGrid.ColumnDefinitions.Count; j++)
                            {
                                this.LayoutGrid.Children.Add(this.GetImageControl(j, i, 1, 1));
                            }
                        }
                        break;

                    case 5:
                        // 5: columns 0 and 1 each span all three rows, and column 2 holds areas 3
                        // to 5.
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 1, 3));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 0, 1, 3));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 1, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 2, 1, 1));
                        break;

                    case 7:
                        // 7: three 2x2 blocks fill the top-left, top-right and bottom-left, and
                        // the bottom-right quarter holds four single cells, areas 4 to 7, filled
                        // row by row.
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 2, 2));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 0, 2, 2));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 2, 2, 2));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 3, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 3, 1, 1));
                        break;

                    case 10:
                        // 10: two 2x2 blocks fill the top half, then eight single cells fill rows
                        // 2 and 3 from left to right.
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 2, 2));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 0, 2, 2));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 3, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 3, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 3, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 3, 1, 1));
                        break;

                    case 13:
                        // 13: one 2x2 block sits top-left, four single cells fill the top-right,
                        // then eight single cells fill rows 2 and 3.
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 0, 2, 2));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 0, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 1, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 1, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 2, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(0, 3, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(1, 3, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(2, 3, 1, 1));
                        this.LayoutGrid.Children.Add(this.GetImageControl(3, 3, 1, 1));
                        break;
                }
            }
        }

        /// <summary>
        /// イメージコントロールをレイアウトに書き込みます。
        /// </summary>
        /// <param name="column">列番号</param>
        /// <param name="row">行番号</param>
        /// <param name="columnSpan">列の跨ぐ数</param>
        /// <param name="rowSpan">行の跨ぐ数</param>
        /// <returns></returns>
        private Grid GetImageControl(int column, int row, int columnSpan, int rowSpan)
        {
            //画像

            Grid gridCell = new Grid();
            // The argument order is column first, then row, the reverse of CreateLayout.
            Grid.SetColumn(gridCell, column);
            Grid.SetColumnSpan(gridCell, columnSpan);
            Grid.SetRow(gridCell, row);
            Grid.SetRowSpan(gridCell, rowSpan);

            // The Viewbox wraps the placeholder text so it scales with the cell, within the
            // 640x480 limit set below.
            Viewbox vb = new Viewbox();
            Thickness thi = new Thickness();
            TextBlock txt = new TextBlock();
            txt.VerticalAlignment = VerticalAlignment.Center;
            txt.HorizontalAlignment = HorizontalAlignment.Center;
            txt.Text = SettingResource.GROUP_SETTING_PART_0019;
            thi.Left = 5;
            thi.Right = 5;
            txt.Margin = thi;
            vb.VerticalAlignment = VerticalAlignment.Center;
            vb.HorizontalAlignment = HorizontalAlignment.Center;
            vb.Child = txt;
            // The placeholder starts hidden and is shown only by the selection handler, when no
            // snapshot is available.
            vb.Visibility = Visibility.Hidden;
            vb.MaxWidth = 640;
            vb.MaxHeight = 480;

            // The transparent Border holds the Image; it is added after the Viewbox, so it is
            // drawn on top of it.
            Border bdr = new Border();
            bdr.BorderThickness = new Thickness(1);
            bdr.BorderBrush = Brushes.Gray;
            bdr.Background = Brushes.Transparent;

            Image img = new Image();
            // High-quality scaling is used for snapshots drawn at a size different from the
            // cell's.
            RenderOptions.SetBitmapScalingMode(img, BitmapScalingMode.HighQuality);
            bdr.Child = img;

            // Exactly one Viewbox and one Border per cell is what GetGridItem expects to find.
            gridCell.Children.Add(vb);
            gridCell.Children.Add(bdr);

            return gridCell;
        }

        /// <summary>
        /// セルから、イメージなどのオブジェクトを取得
        /// </summary>
        /// <param name="basegrid"></param>
        /// <param name="bdr"></param>
        /// <param name="image"></param>
        /// <param name="vbox"></param>
        private void GetGridItem(Grid basegrid, out Border bdr, out Image image, out Viewbox vbox)
        {
            // Any part not found stays null. This happens when the cell was not built by
            // GetImageControl.
            image = null;
            vbox = null;
            bdr = null;

            foreach (UIElement ctrl in basegrid.Children)
            {
                // The exact-type check means a subclass of Border or Viewbox would not be matched.
                if (ctrl.GetType() == typeof(System.Windows.Controls.Border))
                {
                    bdr = ctrl as Border;
                    image = (ctrl as Border).Child as Image;
                }
                if (ctrl.GetType() == typeof(Viewbox))
                {
                    vbox = ctrl as Viewbox;
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the group DataTable behind the combo's view is released; with disposing set to
            // false nothing happens.
            if (disposing)
            {
                if (this._groupInfoItems != null)
                {
                    this._groupInfoItems.Dispose();
                    this._groupInfoItems = null;
                }
            }
        }

        /// <summary>Implements IDisposable.</summary>
        public void Dispose()
        {
            // GC.SuppressFinalize tells the runtime that cleanup already ran through this call.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
