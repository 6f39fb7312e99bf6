/*
 * Edits the saved tree of sequence folders and sequences, and each sequence's ordered list of
 * camera-group steps, with a preview of a group's screen layout and camera snapshots. The
 * constructor reads limits from ConstantManager, then InitializeSetting loads the sequence tree
 * and the group tree and wires the drag-and-drop handlers. Selecting a sequence fills StepListView
 * from its SeqCameraGroupData, and dragging groups from ItemTreeView adds steps. Apply and Delete
 * hold NotifySettingsAssistant.SemaphoreDataBaseAccess while they write the sequence, rebuild the
 * folder hierarchy from the whole tree, save it, reload the tree and send change notifications.
 * _newItemEditFlg and _isSelectedChangedUpdateImageFlg make the selection handler ignore selection
 * changes while a new node is being edited or a tree drag is running.
 */
using ASM300PluginSDK.CustomControl;
using MahApps.Metro.IconPacks;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Converters;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// SequenceSettingPart.xaml の相互作用ロジック
    /// </summary>
    public partial class SequenceSettingPart : UserControl
    {
        #region 定数

        /// <summary>
        /// Default title for a new folder. ItemNameTxt_TextChanged keeps Apply disabled while an
        /// unsaved folder still has this exact name.
        /// </summary>
        private readonly string DEFAULT_FOLDER_NAME = SettingMessageResource.SETTING_COMMON_0001;
        /// <summary>
        /// Default title for a new sequence. It works as a sentinel in two places: TextChanged
        /// disables Apply while an unsaved sequence keeps it, and the selection handler skips
        /// enabling Apply for a sequence titled with it.
        /// </summary>
        private readonly string DEFAULT_SEQUENCE_NAME = SettingMessageResource.SEQUENCE_SETTING_0001;

        /// <summary>
        /// The value 20 stays only if reading "MaxSequence" in the constructor throws. It caps the
        /// number of sequence nodes at every depth, as counted by GetSequenceNodeCount.
        /// </summary>
        private readonly int MAX_SEQ_NUM  = 20;
        /// <summary>
        /// Depth limit, with a top-level node at level 1. CheckDropAllowsNode adds the depth of a
        /// dragged folder to the target's level and compares the sum against it, and IsAddFolder
        /// refuses a new folder once the selected node is at this level.
        /// </summary>
        private readonly int MAX_HIERARCHY = 10;
        /// <summary>
        /// Cap on the total folder count (GetHierarchyNodeCount) across the whole tree. When it is
        /// reached, the new-folder button and its context-menu twin are disabled.
        /// </summary>
        private readonly int MAX_FOLDER_NUM = 1000;
        /// <summary>
        /// The value 16 serves several roles: the title length passed to the tree builders when the
        /// long-name option is absent, the upper bound in the name check, the length above which
        /// GetNewFolderName strips a suffix, and the screen-count cap for the previews.
        /// </summary>
        private readonly int MAX_FOLDER_NAME_LENGTH = 16;

        /// <summary>
        /// The value 64 stays only if reading "MaxSequenceStep" throws. It caps the step list, and
        /// every "n/max" step counter shows it.
        /// </summary>
        private readonly int MAX_STEP_COUNT = 64;

        /// <summary>
        /// Font size for nested tree nodes. The drop handlers reapply it when a node moves into a
        /// folder, because nodes at root level use FONT_SIZE_M in bold instead.
        /// </summary>
        private readonly double FONT_SIZE_S = 12;
        private readonly double FONT_SIZE_M = 14.666;

        /// <summary>
        /// Marker stored in _filteringTree. The group-tree filter runs only while _filteringTree
        /// holds this value, and it is set when a sequence is selected or a new sequence is
        /// started.
        /// </summary>
        private const string FILTERING_TREE_GROUP = "treeGroup";

        /// <summary>
        /// Fractions of a tree item's height that split a drop target into zones. A pointer above
        /// 0.2 × height or below 0.8 × height counts as "beside" a folder, and anything between
        /// counts as "into" it. Example: for a 30-pixel item, Y &lt; 6 or Y &gt; 24 is beside and
        /// 6..24 is into.
        /// </summary>
        private const double ITEM_AREA_RANGE_HEIGHT_MIN = 0.2;
        private const double ITEM_AREA_RANGE_HEIGHT_MAX = 0.8;

        /// <summary>
        /// Source name passed to APLog for every error logged by this control.
        /// </summary>
        private const string classname = "ASM300";
        #endregion

        private string _filteringTree;

        /// <summary>
        /// 編集方法　0：新規登録、1：更新
        /// </summary>
        private int _EditType;

        /// <summary>
        /// Only SequenceSeq of this model is used. The selection handler sets it from the chosen
        /// sequence, and SetSequneceInfo copies it into the model that Apply sends to the database.
        /// </summary>
        private SequenceListModel _seqInfo = new SequenceListModel();

        /// <summary>
        /// Re-entry guard for the group preview in DeviceTreeViewItem_MouseLeftButtonDown. It is
        /// cleared before the layout is built and set again afterwards, so a click that arrives in
        /// between returns at once.
        /// </summary>
        private bool _procGroupTreeClickFlg = true;

        /// <summary>
        /// TreeViewのアイテムが新規追加編集中か
        /// </summary>
        private bool _newItemEditFlg = false;

        /// <summary>
        /// Normal background for the name and detail boxes. Red-marked boxes are compared with
        /// _redBrush through Equals and switched back to this brush once their input passes.
        /// </summary>
        private Brush _baseBrush = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
        private Brush _redBrush = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
        /// <summary>
        /// Cleared for the length of a sequence-tree drag, so selection changes caused by the
        /// drag-over highlighting do not reload the edit panel. InitDisplay sets it back to true.
        /// </summary>
        private bool _isSelectedChangedUpdateImageFlg = true;
        /// <summary>
        /// Background thread that loads snapshots for the step-list preview. Each new step click
        /// aborts the running thread before it starts another.
        /// </summary>
        private System.Threading.Thread _thread;
        /// <summary>
        /// Camera groups loaded once in InitializeSetting. The step preview searches it by GroupSeq
        /// to show the group's detail text.
        /// </summary>
        private Collection<CameraGroupModel> _groups;
        /// <summary>
        /// Sort direction state of SortBtn. Each click sorts with !_isOrderBy and then flips it, so
        /// the first click after InitDisplay sorts ascending and the next sorts descending.
        /// </summary>
        private bool _isOrderBy = false;

        public SequenceSettingPart()
        {
            // Each limit is read in its own try block. If one read fails, only that limit keeps
            // its initializer value, the failure is logged as FATAL, and the other read is still
            // attempted.
            try
            {
                MAX_SEQ_NUM = ConstantManager.Instance.GetAsInt("MaxSequence");
            }
            catch (Exception ex)
            {
                APLog.PrintEx(classname, APLog.LogLevel.FATAL, $"MaxSequence Error : {ex}");
            }

            try
            {
                MAX_STEP_COUNT = ConstantManager.Instance.GetAsInt("MaxSequenceStep");
            }
            catch (Exception ex)
            {
                APLog.PrintEx(classname, APLog.LogLevel.FATAL, $"MaxSequenceStep Error : {ex}");
            }

            // InitializeComponent has to run first because InitializeSetting uses the named
            // controls that it creates.
            InitializeComponent();
            InitializeSetting();
        }

        #region イベント

        /// <summary>
        /// A null input is ignored, but an empty string still passes to SearchTreeViewModel. The
        /// search runs later through the dispatcher, and BeginInit/EndInit bracket the visibility
        /// changes to the whole tree; an exception there is logged rather than passed on.
        /// </summary>
        private void SeqFilterTxt_FilterButtonClick(object sender, FilterButtonClickEventArgs e)
        {
            //空白の場合で処理する
            if(e.InputString != null)
            {
                if (this.SequenceTreeView.ItemsSource != null)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try{
                            SequenceTreeView.BeginInit();
                            TreeViewItemAssistant.SearchTreeViewModel(e.InputString, SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
                            SequenceTreeView.EndInit();
                        }catch(Exception exception)
                        {
                            APLog.PrintEx(classname, APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + exception.ToString());
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Same deferred search as the sequence filter, but over the group tree, and only once
        /// _filteringTree has been set to the group marker by selecting or starting a sequence.
        /// </summary>
        private void CamFolGrpFilterTxt_FilterButtonClick(object sender, FilterButtonClickEventArgs e)
        {
            //空白の場合で処理する
            if(e.InputString != null)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (this._filteringTree == FILTERING_TREE_GROUP)
                        {
                            if (this.ItemTreeView.ItemsSource != null)
                            {
                                ItemTreeView.BeginInit();
                                TreeViewItemAssistant.SearchTreeViewModel(e.InputString, ItemTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
                                ItemTreeView.EndInit();
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        APLog.PrintEx(classname, APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + exception.ToString());
                    }
                }));
            }
        }

        /// <summary>
        /// Starts an unsaved sequence. The tree is locked and its filter unhooked, so nothing else
        /// can be selected until Apply or Cancel. The group tree is shown so that steps can be
        /// dragged in at once.
        /// </summary>
        private void NewSequenceBtn_Click(object sender, RoutedEventArgs e)
        {
            // This flag must be set before the new node is selected below, so that
            // SequenceTreeView_SelectedItemChanged ignores that selection and does not overwrite
            // the fields being filled here.
            _newItemEditFlg = true;

            SequenceTreeView.IsEnabled = false;

            // フィルター欄のイベントをアンバインド
            SeqFilterTxt.Filter -= new FilterButtonClickEventHandler(SeqFilterTxt_FilterButtonClick);

            SeqFilterTxt.IsEnabled = false;
            SeqFilterTxt.Text = null;

            ItemNameTxt.IsEnabled = true;
            ItemDetailTxt.IsEnabled = true;

            NewSequenceBtn.IsEnabled = false;
            NewFolderBtn.IsEnabled = false;
            ContextAddButton.IsEnabled = false;
            DeleteBtn.IsEnabled = false;

            CancelBtn.IsEnabled = true;
            SortBtn.IsEnabled = false;

            // 右側リセット
            StepListView.Items.Clear();
            // The step list was just cleared, so this shows "0/" followed by the step limit, for
            // example "0/64".
            StepCountTxt.Text = StepListView.Items.Count.ToString() + "/" + MAX_STEP_COUNT.ToString();
            PreviewGrid.Children.Clear();
            PreItemNameTitle.Text = null;
            PreItemDetailTitle.Text = null;
            PreItemNameTxt.Text = null;
            PreItemDetail.Text = null;

            // 左側リセット
            TreeViewItemAssistant.SetTreeViewModelVisible(true, ItemTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
            // With this marker set, the group filter box acts on ItemTreeView while the new
            // sequence is edited.
            _filteringTree = FILTERING_TREE_GROUP;
            CamFolGrpFilterTxt.IsEnabled = true;
            CamFolGrpFilterTxt.Text = null;

            // 新規作成
            AsmTreeViewModel opendItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
            ObservableCollection<AsmTreeViewModel> items = null;
            int newIndex = 0;

            AsmTreeViewModel viewModel = new AsmTreeViewModel();
            viewModel.Title = DEFAULT_SEQUENCE_NAME;
            // RegistFlg 0 marks the node as unsaved. GetHierarchyInfo skips such nodes and their
            // subtrees, and ApplyBtn_Click uses the flag to choose insert over update.
            viewModel.RegistFlg = 0;
            SequenceListModel seqLisModel = new SequenceListModel();
            seqLisModel.SequenceName = DEFAULT_SEQUENCE_NAME;
            viewModel.SequenceInfo = seqLisModel;

            ItemNameTxt.Text = viewModel.SequenceInfo.SequenceName;
            ItemDetailTxt.Text = "";

            // Placement rules: with nothing selected, append at root; with a folder selected,
            // append as its last child and expand it; with a sequence selected, append to that
            // sequence's sibling collection (the root when it has no parent).
            if (opendItem == null)
            {
                (SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>)?.Add(viewModel);
            }
            else if (opendItem.SequenceInfo == null)
            {
                items = opendItem.Items;
                opendItem.IsExpanded = true;
                newIndex = items.Count;
                items.Insert(newIndex, viewModel);
            }
            else
            {
                AsmTreeViewModel parentItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>).Parent;
                items = parentItem != null ? parentItem.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                newIndex = items.Count;
                items.Insert(newIndex, viewModel);
            }
            viewModel.IsSelected = true;

            // The count already includes the new node. Example: with the limit at 20 and 19
            // existing sequences it returns 20, so the button stays disabled and the label reads
            // "20/20".
            int nodeCount = GetSequenceNodeCount(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
            if (nodeCount >= MAX_SEQ_NUM)
            {
                NewSequenceBtn.IsEnabled = false;
            }

            SequenceNumTxt.Text = nodeCount.ToString() + "/" + MAX_SEQ_NUM.ToString();

            // Apply stays off until the name is edited away from the default, which
            // ItemNameTxt_TextChanged checks.
            ApplyBtn.IsEnabled = false;
        }


        /// <summary>
        /// Starts an unsaved folder. Unlike a new sequence, it begins with InitDisplay, so the
        /// group tree stays hidden. Folders are inserted after the last existing folder of the
        /// target collection, which keeps folders above sequences.
        /// </summary>
        private void NewFolderBtn_Click(object sender, RoutedEventArgs e)
        {
            InitDisplay();

            _newItemEditFlg = true;

            SequenceTreeView.IsEnabled = false;

            // フィルター欄のイベントをアンバインド
            SeqFilterTxt.Filter -= new FilterButtonClickEventHandler(SeqFilterTxt_FilterButtonClick);

            SeqFilterTxt.IsEnabled = false;
            SeqFilterTxt.Text = null;

            ItemNameTxt.IsEnabled = true;
            ItemDetailTxt.IsEnabled = true;

            NewSequenceBtn.IsEnabled = false;
            NewFolderBtn.IsEnabled = false;
            ContextAddButton.IsEnabled = false;
            DeleteBtn.IsEnabled = false;

            CancelBtn.IsEnabled = true;
            SortBtn.IsEnabled = false;

            // 右側リセット
            StepListView.Items.Clear();
            StepCountTxt.Text = StepListView.Items.Count.ToString() + "/" + MAX_STEP_COUNT.ToString();

            PreviewGrid.Children.Clear();
            PreItemNameTitle.Text = null;
            PreItemDetailTitle.Text = null;
            PreItemNameTxt.Text = null;
            PreItemDetail.Text = null;

            // 新規作成
            AsmTreeViewModel opendItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
            ObservableCollection<AsmTreeViewModel> items = null;
            int newIndex = 0;

            AsmTreeViewModel viewModel = new AsmTreeViewModel();
            viewModel.Title = DEFAULT_FOLDER_NAME;
            // Each of the four icon properties gets the folder icon for its own index.
            viewModel.Icon = ResourceAssistant.GetFolderIcon(0);
            viewModel.IconSelected = ResourceAssistant.GetFolderIcon(1);
            viewModel.IconExpanded = ResourceAssistant.GetFolderIcon(2);
            viewModel.IconSelectionExpanded = ResourceAssistant.GetFolderIcon(3);
            viewModel.RegistFlg = 0;

            ItemNameTxt.Text = viewModel.Title;
            ItemDetailTxt.Text = "";

            if (opendItem == null)
            {
                items= SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                // GetLastFolderNodeIndex returns -1 when the collection has no folders, so the
                // folder goes to index 0. Example: [F1, F2, S1] gives 1, so the insert is at index
                // 2, before S1.
                newIndex = GetLastFolderNodeIndex(items) + 1;
                items.Insert(newIndex, viewModel);
            }
            else if (opendItem.SequenceInfo == null)
            {
                items = opendItem.Items;
                opendItem.IsExpanded = true;
                newIndex =  GetLastFolderNodeIndex(items) + 1;
                items.Insert(newIndex, viewModel);
            }
            else
            {
                AsmTreeViewModel parentItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>).Parent;
                items = parentItem != null ? parentItem.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                newIndex =GetLastFolderNodeIndex(items) + 1;
                items.Insert(newIndex, viewModel);
            }
            viewModel.IsSelected = true;

            // Counts every folder in the tree, including the one just added, and disables both
            // add-folder controls once the limit is reached.
            int nodeCount = GetHierarchyNodeCount(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
            if (nodeCount >= MAX_FOLDER_NUM)
            {
                NewFolderBtn.IsEnabled = false;
                ContextAddButton.IsEnabled = false;
            }
            FolderNumTxt.Text = nodeCount.ToString() + "/" + MAX_FOLDER_NUM.ToString();

            ApplyBtn.IsEnabled = false;
        }

        /// <summary>
        /// The semaphore is awaited before anything else and released in finally, so each early
        /// return below also releases it. Only users with a nonzero AdminFlag get past the
        /// permission check.
        /// </summary>
        private async void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {

            UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);

            if (userInfo.AdminFlag == 0)
            {
                //ログインしているユーザー権限が管理者でない場合、エラーメッセージを表示
                MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }


            // Returns when nothing is selected. Otherwise a sequence is deleted through
            // DeleteSeqInfo, and a folder has every sequence below it collected first and deleted
            // the same way.
            AsmTreeViewModel selectedNode = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

                if (selectedNode == null)
                {
                    return;
                }

                ObservableCollection<AsmTreeViewModel> treeViewItems;
                List<HierarchySettingModel> hierarList;
                List<HierarchySequenceModel> hieSeqList;
                int sizeLength;
                ObservableCollection<AsmTreeViewModel> previousSequenceList;
                if (selectedNode.SequenceInfo != null)
                {
                    // リレーション先（カメラ装置、カメラグループ）の存在チェック
                    Collection<SequenceSettingModel> selectedSequence = GetSelectedSequence();

                    // GetSelectedSequence always builds a single-entry list for a selected
                    // sequence, so this early return covers an empty result only.
                    if (selectedSequence.Count < 1)
                    {
                        return;
                    }

                if (!DeleteSeqInfo(selectedSequence, selectedNode))
                    {
                        // 継続しない場合は処理終了
                        return;
                    }
                }
                else
                {
                    // Collects the sequences of every child subtree, at any depth. Subfolders
                    // themselves leave the database only through the hierarchy rebuild that
                    // follows, because they are no longer in the tree.
                    Collection<SequenceSettingModel> deleteList = new Collection<SequenceSettingModel>();
                    foreach (AsmTreeViewModel model in selectedNode.Items)
                    {
                        GetALlDeleteGroupInfo(model, ref deleteList);
                    }
                    if (deleteList.Count > 0)
                    {
                        // リレーション先（カメラ装置、カメラグループ）の存在チェック

                    if (!DeleteSeqInfo(deleteList, selectedNode))
                        {
                            // 継続しない場合は処理終了
                            return;
                        }
                    }
                    else
                    {
                        // A folder with no sequences beneath it needs only this one confirmation,
                        // and cancelling it leaves the tree unchanged.
                        if (MessageBox.Show(Properties.Resources.TAB_SET_0005_0003, Properties.Resources.COMMON_0005, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                    }
                }

                // The node is removed from its parent's collection, or from the root, before
                // GetHierarchyInfo runs. The saved hierarchy is then the remaining tree.
                ObservableCollection<AsmTreeViewModel> parent = selectedNode.Parent != null ? selectedNode.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                parent.Remove(selectedNode);
                GetHierarchyInfo(out hierarList, out hieSeqList);

                ASDBRemoteObjectWrapper.SetSequenceHierarchyInfo(hierarList, hieSeqList);

                // Title length for the reloaded tree: 16 without the long-name licence option, 64
                // with it. The same choice is repeated in Apply, Cancel and InitializeSetting.
                sizeLength = 0;
                if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName))
                {
                    sizeLength = MAX_FOLDER_NAME_LENGTH;
                }
                else
                {
                    sizeLength = 64;
                }

                // The old collection is kept so SetPrevIsExpandedSequenceList can copy each
                // folder's expanded state, matched by ID, onto the freshly loaded nodes.
                previousSequenceList = SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                SequenceTreeView.ItemsSource = null;
                SequenceTreeView.ItemsSource = TreeViewItemAssistant.GetSettingSequenceTreeViewItems(sizeLength, FONT_SIZE_S, null, true, TreeViewItemAssistant.BehaviorModes.Setting);
                SetPrevIsExpandedSequenceList(previousSequenceList, SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                // The loader uses FONT_SIZE_S for every node, so top-level nodes are set to the
                // larger bold style afterwards.
                foreach (AsmTreeViewModel viewModel in SequenceTreeView.Items)
                {
                    viewModel.FontSize = FONT_SIZE_M;
                    viewModel.FontWeight = FontWeights.Bold;
                }

                InitDisplay();

                // First announces the sequence change and marks MasterWindow as out of sync with
                // the database, then sends the RebootChild notification under a wait cursor.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Sequence);

                MasterWindow._dbUnsyncFlg = true;

                this.Cursor = Cursors.Wait;
                //常駐プロセスの設定変更リクエスト
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
                this.Cursor = Cursors.Arrow;

            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// Removes only the selected step and refreshes the counter. Apply's enabled state is left
        /// as it is.
        /// </summary>
        private void ContextDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            ListViewItem viewItem = StepListView.SelectedItem as ListViewItem;
            if (viewItem != null)
            {
                StepListView.Items.Remove(viewItem);
            }
            StepCountTxt.Text = StepListView.Items.Count.ToString() + "/" + MAX_STEP_COUNT.ToString();
        }


        /// <summary>
        /// Saves the selected node and then the whole hierarchy. It holds the database semaphore
        /// like Delete and checks the user the same way. When nothing is selected, the hierarchy is
        /// still rebuilt and saved from the current tree order.
        /// </summary>
        private async void ApplyBtn_Click(object sender, RoutedEventArgs e)
        {
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {

                UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            // ログインしている権限が一般の場合
            if (userInfo.AdminFlag == 0)
            {
                //ログインしているユーザー権限が管理者でない場合、エラーメッセージを表示
                MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            AsmTreeViewModel selectedNode = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

            if (selectedNode != null)
            {
                // Checks the name and detail format for folders and sequences alike, and marks the
                // failing boxes red.
                if (!CheckSequenceInfo())
                {
                    MessageBox.Show(Properties.Resources.TAB_SET_0002_0005_001, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // フィルター欄のイベントをバインド
                SeqFilterTxt.Filter -= new FilterButtonClickEventHandler(SeqFilterTxt_FilterButtonClick);
                // Removing first and then adding leaves the filter handler attached exactly once,
                // whether or not New had unhooked it.
                SeqFilterTxt.Filter += new FilterButtonClickEventHandler(SeqFilterTxt_FilterButtonClick);

                if (selectedNode.SequenceInfo != null)
                {
                    // Sequence names must be unique across the whole tree at any depth, because
                    // CreateHierarchyInfo later looks up each sequence's ID by its name.
                    if (GetSequenceNameList(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, selectedNode) > 0)
                    {
                        ItemNameTxt.Background = _redBrush;
                        MessageBox.Show(Properties.Resources.TAB_SET_0005_0001, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else
                    {
                        if (ItemNameTxt.Background.Equals(_redBrush)) ItemNameTxt.Background = _baseBrush;
                    }

                    SequenceSettingModel seqInfo = SetSequneceInfo();

                    // An unsaved node (RegistFlg 0) is inserted and any other node is updated.
                    // After a successful write the node is marked saved.
                    if (selectedNode.RegistFlg == 0)
                    {
                        _EditType = 0;  //登録の場合は0をセット
                    }
                    else
                    {
                        _EditType = 1;   //更新の場合は1をセット
                    }

                    bool updateOk = true;
                    if (_EditType == 1) // 更新
                    {
                        // A result of 2 from the wrapper is handled as a rejected name: the box
                        // turns red and the warning below is shown. Any other value counts as
                        // success.
                        if (ASDBRemoteObjectWrapper.UpdateSequenceInfo(seqInfo) == 2)
                        {
                            updateOk = false;
                            ItemNameTxt.Background = _redBrush;
                        }
                        else
                        {
                            if (ItemNameTxt.Background.Equals(_redBrush)) ItemNameTxt.Background = _baseBrush;

                            selectedNode.Title = ItemNameTxt.Text;
                            selectedNode.TitleDetail = ItemDetailTxt.Text;
                            selectedNode.RegistFlg = 1;
                        }
                    }
                    else // 新規登録
                    {
                        if (ASDBRemoteObjectWrapper.AddSequenceInfo(seqInfo) == 2)
                        {
                            updateOk = false;
                            ItemNameTxt.Background = _redBrush;
                        }
                        else
                        {
                            if (ItemNameTxt.Background.Equals(_redBrush))
                                ItemNameTxt.Background = _baseBrush;


                            selectedNode.Title = ItemNameTxt.Text;
                            selectedNode.TitleDetail = ItemDetailTxt.Text;
                            selectedNode.RegistFlg = 1;
                        }
                    }
                    if (!updateOk)
                    {
                        MessageBox.Show(Properties.Resources.TAB_SET_0005_0001, Properties.Resources.COMMON_0010, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                else
                {
                    // Folder names only have to be unique among the folder's direct siblings, so
                    // the check looks at the parent's items or the root.
                    IEnumerable<AsmTreeViewModel> targetList = selectedNode.Parent == null ? SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel> : selectedNode.Parent.Items as IEnumerable<AsmTreeViewModel>;

                    if (GetFolderNameList(targetList, selectedNode) > 0)
                    {
                        ItemNameTxt.Background = _redBrush;
                        MessageBox.Show(Properties.Resources.TAB_SET_0005_0001, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else
                    {
                        if (ItemNameTxt.Background.Equals(_redBrush)) ItemNameTxt.Background = _baseBrush;
                    }

                    // Folders have no table of their own here. The new title reaches the database
                    // only through the hierarchy save that follows.
                    selectedNode.Title = ItemNameTxt.Text;
                    selectedNode.TitleDetail = ItemDetailTxt.Text;
                    selectedNode.RegistFlg = 1;
                }
            }

            List<HierarchySettingModel> hierarList;
            List<HierarchySequenceModel> hieSeqList;
            // Rebuilt from the whole tree, so moves, sorts and renames made in memory are saved
            // together with the edited node.
            GetHierarchyInfo(out hierarList, out hieSeqList);

            ASDBRemoteObjectWrapper.SetSequenceHierarchyInfo(hierarList, hieSeqList);

            int sizeLength = 0;

            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName))
            {
                sizeLength = MAX_FOLDER_NAME_LENGTH;
            }
            else
            {
                sizeLength = 64;
            }

            ObservableCollection<AsmTreeViewModel> previousSequenceList = SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
            SequenceTreeView.ItemsSource = null;
            SequenceTreeView.ItemsSource = TreeViewItemAssistant.GetSettingSequenceTreeViewItems(sizeLength, FONT_SIZE_S, null, true, TreeViewItemAssistant.BehaviorModes.Setting);
            SetPrevIsExpandedSequenceList(previousSequenceList, SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
            foreach (AsmTreeViewModel viewModel in SequenceTreeView.Items)
            {
                viewModel.FontSize = FONT_SIZE_M;
                viewModel.FontWeight = FontWeights.Bold;
            }

            // Ends new-node editing so that the selection handler reacts again once the reloaded
            // tree is selected.
            _newItemEditFlg = false;

            InitDisplay();

            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Sequence);

            MasterWindow._dbUnsyncFlg = true;

            this.Cursor = Cursors.Wait;
            //常駐プロセスの設定変更リクエスト
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
            this.Cursor = Cursors.Arrow;

        }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// Throws away all in-memory edits, such as unsaved nodes, drags, sorts and renamed titles,
        /// by reloading the tree from the database. Unlike Apply and Delete, it does not restore
        /// the folders' expanded state.
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            int sizeLength = 0;

            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName))
            {
                sizeLength = MAX_FOLDER_NAME_LENGTH;
            }
            else
            {
                sizeLength = 64;
            }

            // フィルター欄のイベントをバインド
            SeqFilterTxt.Filter -= new FilterButtonClickEventHandler(SeqFilterTxt_FilterButtonClick);
            // Re-attaches the tree filter that New Sequence and New Folder detach, with the same
            // remove-then-add pattern that prevents a double subscription.
            SeqFilterTxt.Filter += new FilterButtonClickEventHandler(SeqFilterTxt_FilterButtonClick);

            SequenceTreeView.ItemsSource = null;
            SequenceTreeView.ItemsSource = TreeViewItemAssistant.GetSettingSequenceTreeViewItems(sizeLength, FONT_SIZE_S, null, true, TreeViewItemAssistant.BehaviorModes.Setting);
            foreach (AsmTreeViewModel viewModel in SequenceTreeView.Items)
            {
                viewModel.FontSize = FONT_SIZE_M;
                viewModel.FontWeight = FontWeights.Bold;
            }

            _newItemEditFlg = false;

            InitDisplay();
        }

        /// <summary>
        /// Right-click selects the node under the pointer, or clears the selection on empty space,
        /// so the context menu acts on what was clicked. The context add button follows the
        /// new-folder button's state.
        /// </summary>
        private void SequenceTreeView_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            AsmTreeViewModel treeViewItem = TreeViewItemAssistant.GetTreeViewItemFromPoint(SequenceTreeView, e.GetPosition(SequenceTreeView));

            if (treeViewItem != null)
            {
                treeViewItem.IsSelected = true;
            }
            else
            {
                AsmTreeViewModel selectedItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

                if (selectedItem != null)
                {
                    selectedItem.IsSelected = false;
                }
            }
            ContextAddButton.IsEnabled = NewFolderBtn.IsEnabled;
        }

        /// <summary>
        /// Selecting on press and then hooking MouseMove lets a movement with the button held start
        /// a drag. The hook is removed on button-up or after the drag ends.
        /// </summary>
        private void SequenceTreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AsmTreeViewModel treeViewItem = TreeViewItemAssistant.GetTreeViewItemFromPoint(SequenceTreeView, e.GetPosition(SequenceTreeView));

            if (treeViewItem != null)
            {
                treeViewItem.IsSelected = true;
                SequenceTreeView.MouseMove += SequenceTreeViewItem_MouseMove;
            }
            else
            {
                AsmTreeViewModel selectedItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

                if (selectedItem != null)
                {
                    selectedItem.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Unhooks the drag starter. The drag handler also calls this method directly, through the
        /// dispatcher, after DoDragDrop returns.
        /// </summary>
        private void SequenceTreeView_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AsmTreeViewModel selectedItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

            if (selectedItem != null)
            {
                SequenceTreeView.MouseMove -= SequenceTreeViewItem_MouseMove;
            }
        }

        /// <summary>
        /// DoDragDrop blocks until the drag ends. During it, selection handling is paused and
        /// StepListView refuses drops, so a sequence node cannot be dropped into the step list.
        /// </summary>
        private void SequenceTreeViewItem_MouseMove(object sender, MouseEventArgs e)
        {
            AsmTreeViewModel selectedItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

            if (selectedItem != null && selectedItem.IsSelected)    //セレクトの状態でなくてもTreeViewItemを取ってくるとfalseが返ってくる
            {
                _isSelectedChangedUpdateImageFlg = false;
                StepListView.AllowDrop = false;
                DragDropEffects handle = DragDrop.DoDragDrop(SequenceTreeView, selectedItem, DragDropEffects.All);
                StepListView.AllowDrop = true;

                _isSelectedChangedUpdateImageFlg = true;

                // A cancelled or refused drag (None) selects the dragged node again, because
                // drag-over highlighting had selected other nodes along the way.
                if (DragDropEffects.None == handle)
                {
                    selectedItem.IsSelected = true;
                }
                this.Cursor = Cursors.Arrow;
                SequenceTreeView.MouseMove -= SequenceTreeViewItem_MouseMove;
                // The button-up that ended the drag was consumed by the drag loop, so the cleanup
                // is posted at Render priority to run after the drop has been processed.
                SequenceTreeView.Dispatcher.BeginInvoke((Action)(() =>
                {
                    try{
                        SequenceTreeView_PreviewMouseLeftButtonUp(null, null);
                    }catch(Exception exception)
                    {
                        APLog.PrintEx(classname, APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + exception.ToString());
                    }
                }), System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// Sets the effect that SequenceTreeViewItem_Drop and the cursor feedback rely on. Only
        /// nodes already in this tree are accepted. Move means a sibling placement or a move to the
        /// root, All means a drop into a folder, and None means refused.
        /// </summary>
        private void SequenceTreeViewItem_DragEnterAndOver(object sender, DragEventArgs e)
        {
            DragDropEffects handle = DragDropEffects.None;

            if (e.Data.GetDataPresent(typeof(AsmTreeViewModel)))
            {
                AsmTreeViewModel data = e.Data.GetData(typeof(AsmTreeViewModel)) as AsmTreeViewModel;
                if (data != null)
                {
                    TreeView targetTreeView = sender as TreeView;
                    if (TreeViewItemAssistant.Contains(data, targetTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>))
                    {
                        AsmTreeViewModel destination = TreeViewItemAssistant.GetTreeViewItemFromPoint(SequenceTreeView, e.GetPosition(SequenceTreeView));
                        if (destination != null)
                        {
                            // The node under the pointer is selected for visual feedback before
                            // the rules are checked, so a refused target is still highlighted.
                            destination.IsSelected = true;

                            if (CheckDropAllowsNode(destination, data))
                            {
                                if ((destination.SequenceInfo == null) && (data.SequenceInfo == null))
                                {
                                    // Folder onto folder: the edge zones give Move (insert beside
                                    // the folder) and the middle gives All (nest inside it).
                                    // Example: on a 30-pixel item, Y = 15 gives All and Y = 27
                                    // gives Move.
                                    if (destination.ItemSize.Height * ITEM_AREA_RANGE_HEIGHT_MIN > destination.MousePoint.Y
                                        || destination.ItemSize.Height * ITEM_AREA_RANGE_HEIGHT_MAX < destination.MousePoint.Y)
                                    {
                                        handle = DragDropEffects.Move;
                                    }
                                    else
                                    {
                                        handle = DragDropEffects.All;
                                    }
                                }
                                else
                                {
                                    // Any mix with a sequence: dropping onto a folder nests (All),
                                    // and dropping onto a sequence takes its position among its
                                    // siblings (Move).
                                    if (destination.SequenceInfo == null)
                                    {
                                        handle = DragDropEffects.All;
                                    }
                                    else
                                    {
                                        handle = DragDropEffects.Move;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Over empty space the selection is cleared and Move is offered. With
                            // no node selected, the Drop handler then moves the item to the root.
                            if (targetTreeView != null)
                            {
                                AsmTreeViewModel selectedItem = TreeViewItemAssistant.GetSelectedItem(targetTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);

                                if (selectedItem != null)
                                {
                                    selectedItem.IsSelected = false;
                                }
                                handle = DragDropEffects.Move;
                            }
                        }
                    }
                    // Scrolls the tree when the pointer nears its edge, for any tree-node payload,
                    // including refused ones.
                    TreeViewItemAssistant.SetScrollOffset(e.GetPosition(SequenceTreeView), SequenceTreeView);
                }
            }

            e.Effects = handle;
            e.Handled = true;
        }

        /// <summary>
        /// Carries out the placement chosen during drag-over. A folder is renamed first against the
        /// collection it will land in. The move itself happens only when the target under the
        /// pointer is still selected, or, over empty space, when no node is selected.
        /// </summary>
        private void SequenceTreeViewItem_Drop(object sender, DragEventArgs e)
        {
            AsmTreeViewModel data = e.Data.GetData(typeof(AsmTreeViewModel)) as AsmTreeViewModel;
            if (data != null)
            {
                AsmTreeViewModel toTarget = TreeViewItemAssistant.GetTreeViewItemFromPoint(SequenceTreeView, e.GetPosition(SequenceTreeView));

                if (toTarget != null)
                {
                    AsmTreeViewModel destination = null;
                    ObservableCollection<AsmTreeViewModel> destItems = null;

                    // For a folder target, the new parent is the folder itself. For a sequence
                    // target, it is the sequence's parent and its collection, or the root when the
                    // parent is null.
                    if ((toTarget.SequenceInfo == null) && (data.SequenceInfo == null))
                    {
                        destination = toTarget;
                        destItems = toTarget.Items;
                    }
                    else if (toTarget.SequenceInfo == null)
                    {
                        destination = toTarget;
                        destItems = toTarget.Items;
                    }
                    else
                    {
                        destination = toTarget.Parent != null ? toTarget.Parent : null;
                        destItems = toTarget.Parent != null ? toTarget.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                    }
                    if ((data.SequenceInfo == null))
                    {
                        // A folder dropped in the edge zone of another folder lands among that
                        // folder's siblings, so it is named against that collection rather than
                        // the folder's children.
                        bool besideTarget = (toTarget.SequenceInfo == null) && ((toTarget.ItemSize.Height * ITEM_AREA_RANGE_HEIGHT_MIN > toTarget.MousePoint.Y) || (toTarget.ItemSize.Height * ITEM_AREA_RANGE_HEIGHT_MAX < toTarget.MousePoint.Y));
                        data.Title = GetNewFolderName(data, besideTarget ? (toTarget.Parent != null ? toTarget.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>) : destItems);
                    }

                    if (toTarget.IsSelected)
                    {
                        if ((toTarget.SequenceInfo == null) && (data.SequenceInfo == null))
                        {
                            // Removed before any index is computed, so the indexes below already
                            // account for the node having left its old collection.
                            ObservableCollection<AsmTreeViewModel> removeBase = data.Parent != null ? data.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                            if (removeBase != null)
                            {
                                removeBase.Remove(data);
                            }
                            if ((toTarget.ItemSize.Height * ITEM_AREA_RANGE_HEIGHT_MIN > toTarget.MousePoint.Y) || (toTarget.ItemSize.Height * ITEM_AREA_RANGE_HEIGHT_MAX < toTarget.MousePoint.Y))
                            {
                                AsmTreeViewModel target = null;
                                ObservableCollection<AsmTreeViewModel> collection = null;
                                int index = 0;
                                target = toTarget.Parent != null ? toTarget.Parent : null;
                                collection = toTarget.Parent != null ? toTarget.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                                // The target is found by title match, and the first equal title
                                // wins. A top-zone drop inserts before it and a bottom-zone drop
                                // after it. Example: in [A, B, C], a top-zone drop on B gives
                                // index 1 and the result [A, X, B, C].
                                for (int i = 0; i < collection.Count; i++)
                                {
                                    if (collection[i].Title == toTarget.Title)
                                    {
                                        data.Parent = target;
                                        data.FontSize = toTarget.FontSize;
                                        data.FontWeight = toTarget.FontWeight;
                                        index = toTarget.ItemSize.Height * ITEM_AREA_RANGE_HEIGHT_MIN > toTarget.MousePoint.Y ? i : i + 1;
                                        collection.Insert(index, data);
                                        data.IsSelected = true;
                                        return;
                                    }
                                }
                                return;
                            }

                            data.FontSize = FONT_SIZE_S;
                            data.FontWeight = FontWeights.Normal;
                            data.Parent = destination;
                            // A folder nested into a folder goes after the destination's last
                            // subfolder, keeping folders ahead of sequences.
                            destItems.Insert(GetLastFolderNodeIndex(destItems) + 1, data);
                            data.IsSelected = true;
                        }
                        else
                        {
                            if ((toTarget.SequenceInfo == null))
                            {
                                ObservableCollection<AsmTreeViewModel> removeBase = data.Parent != null ? data.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                                if (removeBase != null)
                                {
                                    removeBase.Remove(data);
                                }
                                data.FontSize = FONT_SIZE_S;
                                data.FontWeight = FontWeights.Normal;
                                data.Parent = destination;
                                // A sequence dropped into a folder is appended at the end of its
                                // children, and the folder is expanded to show it.
                                destItems.Add(data);
                                toTarget.IsExpanded = true;
                                data.IsSelected = true;
                                return;
                            }


                            // The index is read before the dragged node is removed. Within one
                            // collection this lands a node dragged downwards after the target.
                            // Example: in [S1, S2, S3], dragging S1 onto S3 gives index 2, then
                            // the removal gives [S2, S3], and the insert gives [S2, S3, S1].
                            int destinationIndex = (toTarget.Parent != null ? toTarget.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>).IndexOf(toTarget);
                            data.FontSize = toTarget.FontSize;
                            data.FontWeight = toTarget.FontWeight;
                            ObservableCollection<AsmTreeViewModel> toRemove = data.Parent != null ? data.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                            if (toRemove != null)
                            {
                                toRemove.Remove(data);
                            }
                            data.Parent = destination;
                            destItems.Insert(destinationIndex, data);
                            data.IsSelected = true;
                            return;
                        }
                    }
                }
                else
                {
                    TreeView targetTreeView = sender as TreeView;
                    // An empty-space drop only counts when drag-over has cleared the selection.
                    // Folders then go after the last root folder, with a name unique at root, and
                    // sequences are appended at the end of the root. Both get the top-level font.
                    if (targetTreeView != null && TreeViewItemAssistant.GetSelectedItem(targetTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>) == null)
                    {
                        if ((data.SequenceInfo == null))
                        {
                            data.Title = GetNewFolderName(data, SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                            ObservableCollection<AsmTreeViewModel> removeBase = data.Parent != null ? data.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                            if (removeBase != null)
                            {
                                removeBase.Remove(data);
                            }
                            data.Parent = null;
                            (SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>)?.Insert(GetLastFolderNodeIndex(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>) + 1, data);
                            data.FontSize = FONT_SIZE_M;
                            data.FontWeight = FontWeights.Bold;
                            data.IsSelected = true;
                        }
                        else
                        {
                            ObservableCollection<AsmTreeViewModel> removeBase = data.Parent != null ? data.Parent.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                            if (removeBase != null)
                            {
                                removeBase.Remove(data);
                            }
                            data.Parent = null;
                            (SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>)?.Add(data);
                            data.FontSize = FONT_SIZE_M;
                            data.FontWeight = FontWeights.Bold;
                            data.IsSelected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cursor only for the All (drop into folder) effect, with a cursor built from
        /// an application resource stream on each feedback event. Other effects keep the default
        /// cursors.
        /// </summary>
        private void SequenceTreeView_PreviewGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (e.Effects == DragDropEffects.All)
            {
                using (Stream cursorStream = Application.GetResourceStream(new Uri("/asm300ope;component/Resources/DataBinding.cur", UriKind.RelativeOrAbsolute)).Stream)
                {
                    Mouse.SetCursor(new Cursor(cursorStream, true));
                }
                e.UseDefaultCursors = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ignored during a tree drag or while a new node is edited. The panel update is posted to
        /// the dispatcher, and errors there are logged. A sequence loads its steps and shows the
        /// group tree, a folder clears both, and no selection resets the buttons.
        /// </summary>
        private void SequenceTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_isSelectedChangedUpdateImageFlg && !_newItemEditFlg)
            {
                AsmTreeViewModel targetItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                if (targetItem != null)
                {
                    if (targetItem.IsSelected)
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try{
                            int itemLevel = GetNodeLevel(targetItem);

                            // ドロップ禁止対象のアイテムではフォルダ追加ボタンを押下しても作成不可
                            if (!IsAddFolder(targetItem))
                            {
                                NewFolderBtn.IsEnabled = false;
                                ContextAddButton.IsEnabled = false;
                            }
                            else
                            {
                                NewFolderBtn.IsEnabled = true;
                                ContextAddButton.IsEnabled = true;
                            }

                            ItemNameTxt.IsEnabled = true;
                            ItemDetailTxt.IsEnabled = true;

                            DeleteBtn.IsEnabled = UpdateButtonCheck();

                            CancelBtn.IsEnabled = true;

                            SequenceListModel seqInfo = targetItem.SequenceInfo;
                            if (seqInfo != null)
                            {
                                ItemNameTxt.Text = targetItem.Title;
                                ItemDetailTxt.Text = targetItem.TitleDetail;

                                TreeViewItemAssistant.SetTreeViewModelVisible(true, ItemTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
                                _filteringTree = FILTERING_TREE_GROUP;
                                CamFolGrpFilterTxt.IsEnabled = true;
                                CamFolGrpFilterTxt.Text = null;

                                // Kept for SetSequneceInfo, which sends this ID with the edited
                                // name and steps when Apply updates the sequence.
                                _seqInfo.SequenceSeq = seqInfo.SequenceSeq; // 選択中のシーケンスID

                                StepListView.Items.Clear();
                                if (seqInfo.SeqCameraGroupData != null)
                                {
                                    foreach (CameraGroupModel info in seqInfo.SeqCameraGroupData)
                                    {
                                        // Entries with GroupSeq 0 would show as empty steps, so
                                        // they are left out of the list.
                                        if (info.GroupSeq != 0)  //ステップがブランクになるのを防ぐ
                                        {
                                            ListViewItem item = new ListViewItem();
                                            item.Tag = info;
                                            item.Content = info.GroupName;
                                            item.Foreground = System.Windows.Media.Brushes.White;
                                            StepListView.Items.Add(item);
                                        }
                                    }
                                }

                                // 入力内容チェック
                                if (targetItem.Title != DEFAULT_SEQUENCE_NAME)
                                {
                                    // UpdateButtonCheck asks the database for the user's admin
                                    // flag on every selection. For a sequence still titled with
                                    // the default name, Apply keeps whatever state it had.
                                    ApplyBtn.IsEnabled = UpdateButtonCheck();
                                }

                                PreviewGrid.Children.Clear();
                                PreItemNameTitle.Text = null;
                                PreItemDetailTitle.Text = null;
                                PreItemNameTxt.Text = null;
                                PreItemDetail.Text = null;
                            }
                            else
                            {
                                InitializeSettingSelectedItemChanged(targetItem.Title, targetItem.TitleDetail);
                            }
                            StepCountTxt.Text = StepListView.Items.Count.ToString() + "/" + MAX_STEP_COUNT.ToString();
                            }catch(Exception exception)
                            {
                                APLog.PrintEx(classname, APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + exception.ToString());
                            }
                        }));
                    }
                }
                else
                {
                    // No node is selected: the add-folder controls depend only on the folder
                    // count, and the edit boxes and Delete are disabled.
                    if (this.SequenceTreeView.ItemsSource != null)
                    {
                        if (GetHierarchyNodeCount(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>) >= MAX_FOLDER_NUM)
                        {
                            NewFolderBtn.IsEnabled = false;
                            ContextAddButton.IsEnabled = false;
                        }
                        else
                        {
                            NewFolderBtn.IsEnabled = true;
                            ContextAddButton.IsEnabled = true;
                        }

                        DeleteBtn.IsEnabled = false;
                        ItemNameTxt.IsEnabled = false;
                        ItemDetailTxt.IsEnabled = false;

                        InitializeSettingSelectedItemChanged(null,null);
                        StepCountTxt.Text = StepListView.Items.Count.ToString() + "/" + MAX_STEP_COUNT.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Handler attached to each group-tree node through SetGroupTreeView, with the node as
        /// sender. DoDragDrop blocks until the drag ends, so the preview is built after the drag,
        /// or at once for a plain click.
        /// </summary>
        private void DeviceTreeViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AsmTreeViewModel groupItem = sender as AsmTreeViewModel;

            DragDrop.DoDragDrop(ItemTreeView, groupItem, DragDropEffects.Move);

            groupItem.IsSelected = true;

            if (groupItem.GroupInfo != null)
            {
                if (!_procGroupTreeClickFlg)
                {
                    // プレビュー画面を非同期で表示している処理が完了していないのでブロックする。
                    return;
                }
                _procGroupTreeClickFlg = false;

                // グループの画面分割数
                int divisionNum = groupItem.GroupInfo.ScreenCount;
                bool proc = true;

                // The preview is refused when the configuration flag is 0 and the layout's screen
                // count exceeds 16, the value of MAX_FOLDER_NAME_LENGTH. In that case only the
                // over-count message and the group's name and detail are shown.
                if (ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") == 0
                    && LayoutAssistant.GetScreenCount(divisionNum) > MAX_FOLDER_NAME_LENGTH)
                {
                    proc = false;
                }

                if (proc)
                {
                    OverScreenCountMessage.Visibility = Visibility.Collapsed;
                    // レイアウト作成
                    SetLayout(divisionNum);

                    var children = PreviewGrid.Children;
                    var displayDataList = groupItem.GroupInfo.CameraGroupData;
                    if (groupItem.GroupInfo.CameraGroupData != null)
                    {
                        #region カメラ配置済みの表示

                        // カメラIDをキーに表示先のグリッドを持つ。
                        Dictionary<int, Grid> camGridList = new Dictionary<int, Grid>();
                        // Each cell's index among PreviewGrid's children is matched against AreaNo
                        // − 1, since AreaNo counts from 1. Example: AreaNo 3 belongs to the third
                        // cell that CreateImage added, at index 2.
                        foreach (Border areaNoBorder in children)
                        {
                            int areaNo = PreviewGrid.Children.IndexOf(areaNoBorder);
                            foreach (CameraGroupDataModel displayData in displayDataList)
                            {
                                if (areaNo == displayData.AreaNo - 1)
                                {
                                    AsmTreeViewModel viewModel = new AsmTreeViewModel
                                    {
                                        Icon = ResourceAssistant.GetCameraIcon(displayData.PanTiltType),
                                        IconSelected = ResourceAssistant.GetCameraSelectedIcon(displayData.PanTiltType),
                                        IconExpanded = ResourceAssistant.GetCameraIcon(displayData.PanTiltType),
                                        IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(displayData.PanTiltType),
                                        Title = displayData.CameraName,
                                        EquipmentID = displayData.EquipmentId,
                                        CameraID = displayData.CameraId,
                                    };

                                    Grid camGrid = areaNoBorder.Child as Grid;
                                    Image camGridImg = camGrid.Children.OfType<Image>().First();
                                    // Every matched cell gets a camera model in its image Tag,
                                    // even for an empty area. Only cells with a nonzero CameraId
                                    // go on to the snapshot load.
                                    camGridImg.Tag = viewModel;


                                    if (displayData.CameraId == 0)
                                        break;

                                    PreItemNameTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0020; // 装置/ｶﾞｰﾄﾞﾏﾝ
                                    PreItemDetailTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0021; // ﾚﾝｽﾞ番号:ﾀﾞｲﾔﾙ No.

                                    PreItemNameTxt.Text = groupItem.Title;
                                    PreItemDetail.Text = groupItem.TitleDetail;
                                    camGridList.Add(displayData.CameraId, camGrid);
                                    break;
                                }

                            }
                        }
                        // ImageSet is async void, so each camera's snapshot loads independently,
                        // and this loop finishes before any image appears.
                        foreach (KeyValuePair<int, Grid> camPair in camGridList)
                        {
                            ImageSet(camPair);
                        }
                        #endregion
                    }
                }
                else
                {
                    OverScreenCountMessage.Visibility = Visibility.Visible;
                    PreItemNameTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0020; // 装置/ｶﾞｰﾄﾞﾏﾝ
                    PreItemDetailTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0021; // ﾚﾝｽﾞ番号:ﾀﾞｲﾔﾙ No.
                    PreItemNameTxt.Text = groupItem.GroupInfo.GroupName.ToString();
                    PreItemDetail.Text = groupItem.GroupInfo.GroupDetail;
                }
                _procGroupTreeClickFlg = true;
            }
            else
            {
                // A folder in the group tree has no layout, so the preview is reset to a single
                // empty cell.
                SetLayout(1);
                PreItemNameTitle.Text = null;
                PreItemDetailTitle.Text = null;
                PreItemNameTxt.Text = null;
                PreItemDetail.Text = null;
            }
        }

        private void DeviceTreeViewItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Drop filter for the step list, for both enter and over. A tree node with a nonzero
        /// SequenceID is refused and any other tree node is accepted. A dragged list item is
        /// accepted only when its Tag is a CameraGroupModel, which every step has.
        /// </summary>
        private void OnDragEner(object sender, DragEventArgs e)
        {
            AsmTreeViewModel drag = e.Data.GetData(typeof(AsmTreeViewModel)) as AsmTreeViewModel;

            if (drag != null)
            {
                if (drag.SequenceID != 0)
                {
                    e.Effects = DragDropEffects.None;
                }
                else
                {
                    e.Effects = e.AllowedEffects;
                }
            }
            else
            {
                bool proc = false;
                ListViewItem step = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
                if (step != null)
                {
                    if (step.Tag is CameraGroupModel)
                        proc = true;
                }

                if (!proc)
                {
                    e.Effects = DragDropEffects.None;
                }
                else
                {
                    e.Effects = e.AllowedEffects;
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// With no ListViewItem in the payload, the drop adds steps from the group tree. Otherwise
        /// it moves an existing step. The list item under the pointer, or none for empty space,
        /// sets the target position.
        /// </summary>
        private void OnDrop(object sender, DragEventArgs e)
        {
            AsmTreeViewModel drag = e.Data.GetData(typeof(AsmTreeViewModel)) as AsmTreeViewModel;
            ListViewItem addStep = new ListViewItem();
            ListViewItem destination = e.Source as ListViewItem;
            ListViewItem moveStep = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;

            // ステップ追加処理
            if (moveStep == null)
            {
                // The step limit is checked before anything is added, so a drop that would exceed
                // MAX_STEP_COUNT adds nothing at all. For a folder the check counts every group
                // below it, while the step is added once for a single group.
                if ((StepListView.Items.Count + (drag.GroupInfo == null ? GetGroupStepCount(drag) : 1)) > MAX_STEP_COUNT)
                {
                    // Example: with 60 steps, dropping a folder holding 5 groups gives 65 > 64, so
                    // this message is shown and nothing is added.
                    MessageBox.Show(Properties.Resources.TAB_SET_0006_0001, Properties.Resources.TAB_SET_COMMON_0003, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    if (drag.GroupInfo == null)
                    {
                        // A folder adds every group beneath it, in tree order. GetGroupStepCount
                        // counts the same nodes, so the limit check above matches what is added.
                        setGroupList(drag);
                    }
                    else
                    {
                        CameraGroupModel group = drag.GroupInfo;
                        addStep.Tag = group;
                        addStep.Content = drag.GroupInfo.GroupName;
                        addStep.Foreground = System.Windows.Media.Brushes.White;
                        StepListView.Items.Add(addStep);
                    }
                    ApplyBtn.IsEnabled = UpdateButtonCheck();
                    StepCountTxt.Text = StepListView.Items.Count.ToString() + "/" + MAX_STEP_COUNT.ToString();
                }
            }
            else // ステップ移動処理
            {
                // Rebuilds the list with the moved step in front of the target and skips its old
                // slot. Example: in [A, B, C, D], moving A onto C gives [B, A, C, D], and moving D
                // onto B gives [A, D, B, C].
                List<ListViewItem> items = new List<ListViewItem>();
                int destinationIndex = StepListView.Items.IndexOf(destination);
                if (destination == null)
                {
                    // IndexOf returns -1 for a drop on empty space, so the index becomes the list
                    // count and the step goes to the end. Example: [A, B, C] with A dropped on
                    // blank space gives [B, C, A].
                    destinationIndex = StepListView.Items.Count;
                }
                int count = 0;
                foreach (ListViewItem item in StepListView.Items)
                {
                    if (count == destinationIndex)
                    {
                        items.Add(moveStep);
                    }

                    if (item == moveStep && count != destinationIndex)
                    {
                        count++;
                        continue;
                    }
                    items.Add(item);
                    count++;
                }

                if ((destinationIndex == StepListView.Items.Count) && (count == StepListView.Items.Count))
                {
                    items.Add(moveStep);
                }

                // Dropping a step onto itself adds it twice, once at the target and again because
                // its own slot equals the target. The longer result is detected here and
                // discarded, which leaves the list unchanged.
                if (StepListView.Items.Count < items.Count)
                {
                    return;
                }

                StepListView.Items.Clear();
                foreach (ListViewItem item in items)
                {
                    StepListView.Items.Add(item);
                    if (moveStep == item)
                    {
                        item.IsSelected = true;
                    }
                }
            }
        }

        #region ステップリスト

        private void StepListView_PreviewMouseRightButtonDown(object sender, RoutedEventArgs e)
        {
            // リストにアイテムがあれば、削除ボタンを有効化
            if (StepListView.Items.Count > 0)
                ContextDelButton.IsEnabled = true;
            else
                ContextDelButton.IsEnabled = false;

        }

        /// <summary>
        /// Selecting on press and hooking MouseMove lets a drag start. StepListView_MouseMove
        /// unhooks it after the drag, and button-up unhooks it as well.
        /// </summary>
        private void StepListView_PreviewMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            ListViewItem listViewItem = e.Source as ListViewItem;
            if (listViewItem != null)
            {
                listViewItem.IsSelected = true;
                listViewItem.MouseMove += StepListView_MouseMove;
            }
        }

        /// <summary>
        /// Also called with null arguments after a step drag, so it relies only on SelectedItem. It
        /// builds the preview for the selected step's group the same way the group tree does, but
        /// the snapshots load on the dedicated background thread.
        /// </summary>
        private void StepListView_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ListViewItem selectedItem = StepListView.SelectedItem as ListViewItem;

            if (selectedItem != null)
            {
                selectedItem.MouseMove -= StepListView_MouseMove;

                CameraGroupModel groupModel = selectedItem.Tag as CameraGroupModel;

                // グループの画面分割数
                int divisionNum = groupModel.ScreenCount;
                bool proc = true;

                // Same screen-count cap as the group-tree preview: 16 cells at most unless the
                // configuration flag allows more.
                if (ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") == 0
                    && LayoutAssistant.GetScreenCount(divisionNum) > MAX_FOLDER_NAME_LENGTH)
                {
                    proc = false;
                }

                if (proc)
                {
                    OverScreenCountMessage.Visibility = Visibility.Collapsed;

                    // レイアウト作成
                    SetLayout(divisionNum);

                    var children = PreviewGrid.Children;
                    var displayDataList = groupModel.CameraGroupData;
                    if (groupModel.CameraGroupData != null)
                    {
                        #region カメラ配置済みの表示
                        // カメラIDをキーに表示先のグリッドを持つ。
                        Dictionary<int, Grid> camGridList = new Dictionary<int, Grid>();
                        foreach (Border areaNoBorder in children)
                        {
                            Console.WriteLine("foreachStart_StepListView_PreviewMouseLeftButtonDown");
                            int areaNo = PreviewGrid.Children.IndexOf(areaNoBorder);
                            foreach (var displayData in displayDataList)
                            {
                                if (areaNo == displayData.AreaNo - 1)
                                {
                                    AsmTreeViewModel viewModel = new AsmTreeViewModel
                                    {
                                        Icon = ResourceAssistant.GetCameraIcon(displayData.PanTiltType),
                                        IconSelected = ResourceAssistant.GetCameraSelectedIcon(displayData.PanTiltType),
                                        IconExpanded = ResourceAssistant.GetCameraIcon(displayData.PanTiltType),
                                        IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(displayData.PanTiltType),
                                        Title = displayData.CameraName,
                                        EquipmentID = displayData.EquipmentId,
                                        CameraID = displayData.CameraId,
                                    };

                                    Grid camGrid = areaNoBorder.Child as Grid;
                                    Image camGridImg = camGrid.Children.OfType<Image>().First();
                                    camGridImg.Tag = viewModel;


                                    if (displayData.CameraId == 0)
                                        break;

                                    PreItemNameTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0020; // 装置/ｶﾞｰﾄﾞﾏﾝ
                                    PreItemDetailTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0021; // ﾚﾝｽﾞ番号:ﾀﾞｲﾔﾙ No.

                                    PreItemNameTxt.Text = selectedItem.Content.ToString();
                                    // The detail text comes from the groups loaded in
                                    // InitializeSetting. If several entries share the GroupSeq,
                                    // the last one wins.
                                    foreach (CameraGroupModel item in _groups)
                                    {
                                        if (item.GroupSeq == groupModel.GroupSeq)
                                        {
                                            PreItemDetail.Text = item.GroupDetail;
                                        }
                                    }
                                    camGridList.Add(displayData.CameraId, camGrid);
                                    break;
                                }
                            }
                        }
                        // Only one snapshot loader runs for the step preview. The previous thread
                        // is aborted before a new one starts, so a fast click on another step
                        // replaces the old loading.
                        if (_thread != null)
                        {
                            _thread.Abort();
                            _thread = null;
                        }
                        ThreadStart threadStart = new ThreadStart(() =>
                        {
                            foreach (KeyValuePair<int, Grid> camPair in camGridList)
                            {
                                StepListImageSet(camPair);
                            }
                        });
                        _thread = new System.Threading.Thread(threadStart);
                        _thread.Start();
                        #endregion
                    }
                }
                else
                {
                    OverScreenCountMessage.Visibility = Visibility.Visible;
                    PreItemNameTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0020; // 装置/ｶﾞｰﾄﾞﾏﾝ
                    PreItemDetailTitle.Text = SettingResource.SEQUENCE_SETTING_PART_0021; // ﾚﾝｽﾞ番号:ﾀﾞｲﾔﾙ No.
                    PreItemNameTxt.Text = groupModel.GroupName.ToString();
                    PreItemDetail.Text = groupModel.GroupDetail;
                }
            }
        }

        /// <summary>
        /// Starts a move drag of the selected step. Because the drag swallows the button-up, the
        /// preview refresh from the button-up handler is called directly afterwards.
        /// </summary>
        private void StepListView_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem listViewItem = e.Source as ListViewItem;

            if (listViewItem != null && listViewItem.IsSelected)
            {
                DragDrop.DoDragDrop(listViewItem, listViewItem, DragDropEffects.Move);
                listViewItem.MouseMove -= StepListView_MouseMove;
                StepListView_PreviewMouseLeftButtonUp(null, null);
            }
        }

        #endregion ステップリスト

        /// <summary>
        /// Apply stays disabled while an unsaved node still carries its default name, checked
        /// separately for folders and sequences. Otherwise it depends on the admin flag, which is
        /// read from the database on every text change.
        /// </summary>
        private void ItemNameTxt_TextChanged(object sender, RoutedEventArgs e)
        {
            AsmTreeViewModel targetItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
            if (targetItem != null)
            {
                if (targetItem.RegistFlg == 0)
                {
                    if (targetItem.SequenceInfo == null && ItemNameTxt.Text == DEFAULT_FOLDER_NAME)
                    {
                        ApplyBtn.IsEnabled = false;
                    }
                    else if (targetItem.SequenceInfo != null && ItemNameTxt.Text == DEFAULT_SEQUENCE_NAME)
                    {
                        ApplyBtn.IsEnabled = false;
                    }
                    else
                    {
                        ApplyBtn.IsEnabled = UpdateButtonCheck();
                    }
                }
                else
                {
                    ApplyBtn.IsEnabled = UpdateButtonCheck();
                }
            }
        }

        /// <summary>
        /// Sorts only one level in memory: the root when nothing is selected, a selected folder's
        /// children, or a selected sequence's siblings. The order reaches the database only when
        /// Apply saves the hierarchy, and Cancel discards it.
        /// </summary>
        private void SortBtn_Click(object sender, RoutedEventArgs e)
        {

            ObservableCollection<AsmTreeViewModel> previousCollection = null;
            ObservableCollection<AsmTreeViewModel> sortCollection = new ObservableCollection<AsmTreeViewModel>();
            AsmTreeViewModel opendItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
            if (opendItem == null)
            {
                previousCollection = SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                sortCollection = Sort(false, !_isOrderBy, previousCollection);
                SequenceTreeView.ItemsSource = sortCollection;
            }
            else if (opendItem.SequenceInfo == null)
            {
                previousCollection = opendItem.Items;
                opendItem.IsExpanded = true;
                sortCollection = Sort(false, !_isOrderBy, previousCollection);
                opendItem.Items = sortCollection;
            }
            else
            {
                AsmTreeViewModel parentItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>).Parent;
                previousCollection = parentItem != null ? parentItem.Items : SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>;
                opendItem.IsSelected = false;
                if (parentItem != null)
                {
                    parentItem.IsSelected = false;

                    sortCollection = Sort(false, !_isOrderBy, previousCollection);
                    parentItem.Items = sortCollection;
                }
                else
                {
                    sortCollection = Sort(false, !_isOrderBy, previousCollection);
                    SequenceTreeView.ItemsSource = sortCollection;
                }
            }
            // After the flip, the tooltip describes the direction that the next click will apply:
            // ascending while _isOrderBy is false, descending once it is true.
            if (_isOrderBy)
            {
                _isOrderBy = false;
                SortBtn.Content = new PackIconMaterial() { Kind = (PackIconMaterialKind)117 };
                SortBtn.ToolTip = SettingResource.ASCENDING_ORDER_TOOLTIP;
            }
            else
            {
                _isOrderBy = true;
                SortBtn.Content = new PackIconMaterial() { Kind = (PackIconMaterialKind)162 };
                SortBtn.ToolTip = SettingResource.DESCENDING_ORDER_TOOLTIP;
            }
            CancelBtn.IsEnabled = true;
            ApplyBtn.IsEnabled = UpdateButtonCheck();
        }

        /// <summary>
        /// Context-menu sort of the whole tree at every depth. The item named
        /// "ContextAscendingButton" sorts ascending and any other sender name sorts descending.
        /// </summary>
        private void AllSortButton_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menu = sender as MenuItem;
            if (menu != null)
            {
                Boolean orderBy = true;
                if (menu.Name == "ContextAscendingButton")
                {
                    orderBy = true;
                }
                else
                {
                    orderBy = false;
                }
                AsmTreeViewModel opendItem = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                if (opendItem != null)
                {
                    if (opendItem.Parent == null)
                    {
                        opendItem.IsSelected = false;
                    }
                    else
                    {
                        opendItem.Parent.IsSelected = false;
                        opendItem.IsSelected = false;
                    }
                }

                // The selection is cleared before the whole root collection is replaced by a new
                // sorted one.
                SequenceTreeView.ItemsSource = Sort(true, orderBy, SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                CancelBtn.IsEnabled = true;
                ApplyBtn.IsEnabled = UpdateButtonCheck();
            }
        }
        #endregion

        /// <summary>
        /// 初期設定
        /// </summary>
        private void InitializeSetting()
        {
            // The tree has to be loaded before InitDisplay, which counts its sequences and folders
            // to set the limit labels and buttons.
            int sizeLength = 0;

            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName))
            {
                sizeLength = MAX_FOLDER_NAME_LENGTH;
            }
            else
            {
                sizeLength = 64;
            }
            SequenceTreeView.ItemsSource = null;
            SequenceTreeView.ItemsSource = TreeViewItemAssistant.GetSettingSequenceTreeViewItems(sizeLength, FONT_SIZE_S, null, true, TreeViewItemAssistant.BehaviorModes.Setting);
            foreach (AsmTreeViewModel viewModel in SequenceTreeView.Items)
            {
                viewModel.FontSize = FONT_SIZE_M;
                viewModel.FontWeight = FontWeights.Bold;
            }
            // The tree's drag handlers are attached in code. Enter and over use the Preview
            // events, so the tree sees the drag before its items do.
            SequenceTreeView.AllowDrop = true;
            SequenceTreeView.PreviewDragEnter += new DragEventHandler(SequenceTreeViewItem_DragEnterAndOver);
            SequenceTreeView.PreviewDragOver += new DragEventHandler(SequenceTreeViewItem_DragEnterAndOver);
            SequenceTreeView.PreviewGiveFeedback += new GiveFeedbackEventHandler(SequenceTreeView_PreviewGiveFeedback);
            SequenceTreeView.Drop += new DragEventHandler(SequenceTreeViewItem_Drop);

            // The mouse-down handler passed here is what makes group-tree nodes draggable into the
            // step list and what drives their preview.
            SetGroupTreeView(ItemTreeView, true, this.DeviceTreeViewItem_MouseLeftButtonDown, DeviceTreeViewItem_MouseLeftButtonUp);

            // シーケンスに使用するカメラグループのリストを取得
            ASDBRemoteObjectWrapper.GetGroupList(ref _groups);

            // InitDisplay resets the panel and applies the limits, using the tree loaded above.
            InitDisplay();


            StepListView.AllowDrop = true;
            StepListView.DragEnter += new DragEventHandler(OnDragEner);
            StepListView.DragOver += new DragEventHandler(OnDragEner);
            StepListView.Drop += new DragEventHandler(OnDrop);
        }

        /// <summary>
        /// SequenceTreeView_SelectedItemChanged時点での初期設定
        /// </summary>
        private void InitializeSettingSelectedItemChanged(string name,string datail)
        {
            // Used for a folder selection and for no selection. It fills the name fields, hides
            // and locks the group tree, and clears the steps and the preview.
            ItemNameTxt.Text = name;
            ItemDetailTxt.Text = datail;
            CamFolGrpFilterTxt.IsEnabled = false;
            CamFolGrpFilterTxt.Text = null;
            TreeViewItemAssistant.SetTreeViewModelVisible(false, ItemTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);

            StepListView.Items.Clear();
            PreviewGrid.Children.Clear();
            PreItemNameTitle.Text = null;
            PreItemDetailTitle.Text = null;
            PreItemNameTxt.Text = null;
            PreItemDetail.Text = null;
        }

        /// <summary>
        /// Any nonzero AdminFlag counts as admin. The user record is fetched from the database on
        /// every call, and every Apply and Delete enabling check goes through here.
        /// </summary>
        private bool UpdateButtonCheck()
        {
            UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            
            if (userInfo.AdminFlag == 0)
            {
                //ログインしているユーザー権限が管理者でない場合
                return false;
            }
            return true;
        }

        #region Methods

        /// <summary>
        /// Returns the control to its idle state: tree unlocked, edit boxes off, steps and preview
        /// cleared, sort reset to ascending. The limit checks at the end run after the buttons are
        /// enabled, so they can disable them again.
        /// </summary>
        private void InitDisplay()
        {
            SequenceTreeView.IsEnabled = true;
            SeqFilterTxt.IsEnabled = true;
            SeqFilterTxt.Text = null;

            NewSequenceBtn.IsEnabled = true;
            NewFolderBtn.IsEnabled = true;
            ContextAddButton.IsEnabled = true;
            DeleteBtn.IsEnabled = false;

            ItemNameTxt.IsEnabled = false;
            ItemNameTxt.Text = null;
            ItemNameTxt.Background = _baseBrush;

            ItemDetailTxt.IsEnabled = false;
            ItemDetailTxt.Text = null;
            ItemDetailTxt.Background = _baseBrush;

            CamFolGrpFilterTxt.IsEnabled = false;
            CamFolGrpFilterTxt.Text = null;

            TreeViewItemAssistant.SetTreeViewModelVisible(false, ItemTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);

            StepListView.Items.Clear();
            StepCountTxt.Text = StepListView.Items.Count.ToString() + "/" + MAX_STEP_COUNT.ToString();

            ApplyBtn.IsEnabled = false;
            CancelBtn.IsEnabled = false;
            PreviewGrid.Children.Clear();
            PreItemNameTitle.Text = null;
            PreItemDetailTitle.Text = null;
            PreItemNameTxt.Text = null;
            PreItemDetail.Text = null;

            int sequenceNodeCount = GetSequenceNodeCount(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
            if (sequenceNodeCount >= MAX_SEQ_NUM)
            {
                NewSequenceBtn.IsEnabled = false;
            }

            int folderNodeCount = GetHierarchyNodeCount(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>);
            if (folderNodeCount >= MAX_FOLDER_NUM)
            {
                NewFolderBtn.IsEnabled = false;
                ContextAddButton.IsEnabled = false;
            }

            SequenceNumTxt.Text = sequenceNodeCount.ToString() + "/" + MAX_SEQ_NUM.ToString();
            FolderNumTxt.Text = folderNodeCount.ToString() + "/" + MAX_FOLDER_NUM.ToString();

            SortBtn.IsEnabled = true;
            SortBtn.Content = new PackIconMaterial() { Kind = (PackIconMaterialKind)117 };
            SortBtn.ToolTip = SettingResource.ASCENDING_ORDER_TOOLTIP;
            _isOrderBy = false;

            // The configuration values are in seconds and the tooltip service expects
            // milliseconds. Example: a setting of 2 gives 2000.
            ToolTipService.SetInitialShowDelay(SortBtn, ConstantManager.Instance.GetAsInt("SystemTooltipInitialShowDelay") * 1000);
            ToolTipService.SetShowDuration(SortBtn, ConstantManager.Instance.GetAsInt("SystemTooltipShowDuration") * 1000);
            _isSelectedChangedUpdateImageFlg = true;
        }

        /// <summary>
        /// カレントグループツリービューを作成
        /// </summary>
        private void SetGroupTreeView(TreeView treeView, bool isHierarchy, MouseButtonEventHandler mouseDown, MouseButtonEventHandler mouseUp)
        {
            // Titles get 64 characters only when the long-name option is licensed, the
            // configuration flag is 1, and the lineup is not the one type excluded here. Otherwise
            // they are limited to 16. Top-level group nodes then get the middle font size in bold.
            treeView.ItemsSource = null;

            // フォントサイズ取得
            ResourceAssistant.GetSmallFontSize();
            double middleSize = ResourceAssistant.GetMiddleFontSize();

            int sizeLength = 0;
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName)
                && ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") == 1
                && ConstantManager.Lineup != ConstantManager.LineupType.ASE290)
            {
                sizeLength = 64;
            }
            else
            {
                sizeLength = MAX_FOLDER_NAME_LENGTH;
            }

            treeView.ItemsSource = TreeViewItemAssistant.GetGroupTreeViewItems(sizeLength, FONT_SIZE_S, mouseDown, true, false);
            foreach (AsmTreeViewModel viewModel in treeView.ItemsSource)
            {
                viewModel.FontSize = middleSize;
                viewModel.FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Returns the index of the last folder in the collection, or -1 when it has none. Callers
        /// add 1 to get the slot right after the folders. Example: [F1, S1, F2] returns 2.
        /// </summary>
        private int GetLastFolderNodeIndex(ObservableCollection<AsmTreeViewModel> items)
        {
            int lastIndex = -1;
            foreach (AsmTreeViewModel viewModel in items)
            {
                if (viewModel.SequenceInfo == null)
                {
                    lastIndex = items.IndexOf(viewModel);
                }
            }
            return lastIndex;
        }

        /// <summary>
        /// Copies IsExpanded from old nodes to new ones at the same level, matched by ID. It
        /// descends only where both nodes have children, so nodes that are new in the tree keep the
        /// loader's default.
        /// </summary>
        private void SetPrevIsExpandedSequenceList(IEnumerable<AsmTreeViewModel> prevSequenceList, IEnumerable<AsmTreeViewModel> sequenceList)
        {
            foreach (AsmTreeViewModel oldViewModel in prevSequenceList)
            {
                foreach (AsmTreeViewModel viewModel in sequenceList)
                {
                    if (oldViewModel.ID == viewModel.ID)
                    {
                        if (oldViewModel.Items.Count != 0 && viewModel.Items.Count != 0)
                        {
                            SetPrevIsExpandedSequenceList(oldViewModel.Items, viewModel.Items);
                        }
                        viewModel.IsExpanded = oldViewModel.IsExpanded;
                        break;
                    }
                }
            }
        }

        #region Check

        /// <summary>
        /// Both fields are always checked, so both can be marked red in one pass. The name must be
        /// 1 to 16 characters by CheckStringNameUnderBar's rules, and a detail, if given, 1 to 64.
        /// </summary>
        private bool CheckSequenceInfo()
        {
            bool checkflg = true;

            CheckInputString nameCheck = new CheckStringNameUnderBar(ItemNameTxt.Text, 1, MAX_FOLDER_NAME_LENGTH);
            if (!nameCheck.CheckInputData())
            {
                checkflg = false;
                ItemNameTxt.Background = _redBrush;
            }
            else
            {
                // 異常が見つからない場合も以降の処理で入力チェックを行うため、処理終了判断しない
                if (ItemNameTxt.Background.Equals(_redBrush)) ItemNameTxt.Background = _baseBrush;
            }

            if (!String.IsNullOrEmpty(ItemDetailTxt.Text))
            {
                CheckInputString detailCheck = new CheckStringNameUnderBar(ItemDetailTxt.Text, 1, 64);
                if (!detailCheck.CheckInputData())
                {
                    checkflg = false;
                    ItemDetailTxt.Background = _redBrush;
                }
                else
                {
                    // 異常が見つからない場合も以降の処理で入力チェックを行うため、処理終了判断しない
                    if (ItemDetailTxt.Background.Equals(_redBrush)) ItemDetailTxt.Background = _baseBrush;
                }
            }
            else
            {
                // 異常が見つからない場合も以降の処理で入力チェックを行うため、処理終了判断しない
                if (ItemDetailTxt.Background.Equals(_redBrush)) ItemDetailTxt.Background = _baseBrush;
            }

            return checkflg;

        }

        #endregion Check

        /// <summary>
        /// シーケンス情報をDB登録用に編集
        /// </summary>
        private SequenceSettingModel SetSequneceInfo()
        {
            // Builds the database model from the edit boxes and the step list. OrderSeq numbers
            // the steps from 1 in list order. Example: three steps get 1, 2 and 3.
            SequenceSettingModel seqInfo = new SequenceSettingModel();

            seqInfo.SequenceName = ItemNameTxt.Text;
            seqInfo.SequenceSeq = _seqInfo.SequenceSeq;
            seqInfo.SequenceDetail = ItemDetailTxt.Text;
            SequenceSettingInfoModel settingInfo;

            int i = 1;

            int count = this.StepListView.Items.Count;

            foreach (var item in this.StepListView.Items)
            {
                CameraGroupModel model = ((ListViewItem)item).Tag as CameraGroupModel;

                // A list holding only one step whose GroupSeq is 0 produces a sequence with no
                // step settings.
                if (count == 1 && model.GroupSeq == 0)
                {
                    break;
                }

                settingInfo = new SequenceSettingInfoModel();
                settingInfo.OrderSeq = i;
                ((GroupSettingModel)settingInfo).CameraGroupSeq = model.GroupSeq;
                seqInfo.ColSequenceSetting.Add(settingInfo);
                i++;
            }

            return seqInfo;
        }

        /// <summary>
        /// 現在のシーケンスツリー情報から、保存用の階層情報を生成
        /// </summary>
        private void GetHierarchyInfo(out List<HierarchySettingModel> hierarList, out List<HierarchySequenceModel> hieSeqList)
        {
            // Folder IDs are numbered depth-first from 1 on every save. Sibling order is the
            // position among saved siblings. Unsaved nodes (RegistFlg 0) are skipped together with
            // their whole subtree, and they neither use an ID nor take an order slot.
            int hierarchyID = 0;
            hierarList = new List<HierarchySettingModel>();
            hieSeqList = new List<HierarchySequenceModel>();

            Collection<SequenceSettingModel> seqInfos = null;
            // The current database sequences are read once and passed down, so each sequence node
            // can find its ID by name.
            ASDBRemoteObjectWrapper.GetSequenceListSetting(ref seqInfos);

            int order = 0;
            foreach (AsmTreeViewModel viewModel in SequenceTreeView.Items)
            {
                if (viewModel.RegistFlg != 0)
                {
                    CreateHierarchyInfo(viewModel, 0, order, ref hierarchyID, ref hierarList, ref hieSeqList, seqInfos);
                    order++;
                }
            }
        }

        /// <summary>
        /// A folder creates a hierarchy row with the next ID (id is passed by ref, so the numbering
        /// continues across the recursion). A sequence is linked to its parent folder's ID, 0 at
        /// root. Example: root folder F holding S1 and S2 gives F = ID 1, parent 0; S1 and S2 are
        /// linked to 1 with orders 0 and 1.
        /// </summary>
        private void CreateHierarchyInfo(AsmTreeViewModel sourceNode, int parentID, int order, ref int id, ref List<HierarchySettingModel> hierarList, ref List<HierarchySequenceModel> hieSeqList, Collection<SequenceSettingModel> seqInfos)
        {
            int nodeID = parentID;

            if (sourceNode.SequenceInfo == null)
            {
                HierarchySettingModel hierar = new HierarchySettingModel();
                hierar.ParentID = parentID;
                hierar.HierarchyID = ++id;
                hierar.ListOfOrder = order;
                hierar.NodeName = sourceNode.Title;
                hierar.NodeDetail = sourceNode.TitleDetail;
                hierarList.Add(hierar);
                nodeID = hierar.HierarchyID;
            }
            else
            {
                HierarchySequenceModel hieSeq = new HierarchySequenceModel();
                hieSeq.ListOfOrder = order;
                hieSeq.HierarchyID = parentID;
                hieSeq.SequenceName = sourceNode.Title;
                hieSeq.SequenceDetail = sourceNode.TitleDetail;
                // The sequence ID is resolved by exact name. If no database sequence has the name,
                // SequenceID keeps the model's default. This is why Apply rejects duplicate
                // sequence names.
                foreach (SequenceSettingModel info in seqInfos)
                {
                    if (info.SequenceName == hieSeq.SequenceName)
                    {
                        hieSeq.SequenceID = info.SequenceSeq;
                        break;
                    }
                }
                hieSeqList.Add(hieSeq);
            }

            int childOrder = 0;
            foreach (AsmTreeViewModel viewModel in sourceNode.Items)
            {
                if (viewModel.RegistFlg != 0)
                {
                    CreateHierarchyInfo(viewModel, nodeID, childOrder, ref id, ref hierarList, ref hieSeqList, seqInfos);
                    childOrder++;
                }
            }
        }


        /// <summary>
        /// Expects the selected node to be a sequence, which DeleteBtn_Click checks first. The
        /// single entry uses the name stored in SequenceInfo rather than the node title.
        /// </summary>
        private Collection<SequenceSettingModel> GetSelectedSequence()
        {
            AsmTreeViewModel sourceNode = TreeViewItemAssistant.GetSelectedItem(SequenceTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
            Collection<SequenceSettingModel> seqInfoList = new Collection<SequenceSettingModel>();
            SequenceSettingModel selectedSeq = new SequenceSettingModel();
            selectedSeq.SequenceSeq = sourceNode.SequenceInfo.SequenceSeq;
            selectedSeq.SequenceName = sourceNode.SequenceInfo.SequenceName;
            seqInfoList.Add(selectedSeq);

            return seqInfoList;
        }

        /// <summary>
        /// 配下のシーケンスを削除対象リストに追加します
        /// </summary>
        private void GetALlDeleteGroupInfo(AsmTreeViewModel sourceNode, ref Collection<SequenceSettingModel> seqInfoList)
        {
            // Depth-first collection of every sequence in the subtree, including the node itself
            // when it is a sequence. Here the name comes from the node title.
            if (sourceNode.SequenceInfo != null)
            {
                SequenceSettingModel selectedSeq = new SequenceSettingModel();
                selectedSeq.SequenceSeq = sourceNode.SequenceInfo.SequenceSeq;
                selectedSeq.SequenceName = sourceNode.Title;
                seqInfoList.Add(selectedSeq);
            }

            foreach (AsmTreeViewModel viewModel in sourceNode.Items)
            {
                GetALlDeleteGroupInfo(viewModel, ref seqInfoList);
            }
        }


        /// <summary>
        /// シーケンス情報を削除
        /// </summary>
        /// <param name="selectedSequence"></param>
        /// <param name="selectedNode"></param>
        /// <returns></returns>
        private bool DeleteSeqInfo(Collection<SequenceSettingModel> selectedSequence, AsmTreeViewModel selectedNode)
        {
            // 別メニューから参照されているか確認
            if (ASDBRemoteObjectWrapper.ConfirmSystemSettingSequenceInfoUsage(selectedSequence) != 0)
            {
                // Any usage reported elsewhere asks for confirmation. Cancelling any prompt
                // returns false before the database is touched. The option-specific checks run
                // only when the general check finds no usage, and the final delete confirmation is
                // always asked.
                if (MessageBox.Show(Properties.Resources.TAB_SET_0005_0002, Properties.Resources.COMMON_0005, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                    return false;
            }
            else
            {
                //ASE202Lite、ASE201チェック
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.AE201))
                {
                    if (ASDBRemoteObjectWrapper.ConfirmSystemSettingSequenceASE201InfoUsage(selectedSequence) != 0)
                    {
                        if (MessageBox.Show(Properties.Resources.TAB_SET_0005_0002, Properties.Resources.COMMON_0005, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                            return false;
                    }
                    //AE202の場合
                    else if(ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName))
                    {
                        //202と201使用されている場合2重
                        if (ASDBRemoteObjectWrapper.ConfirmSystemSettingSequenceASE202InfoUsage(selectedSequence) != 0
                            && ASDBRemoteObjectWrapper.ConfirmSystemSettingSequenceASE201InfoUsage(selectedSequence) != 0)
                        {
                            if (MessageBox.Show(Properties.Resources.TAB_SET_0005_0002, Properties.Resources.COMMON_0005, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                                return false;
                        }
                    }
                }
            }
            
            // All collected sequences are deleted in one call, and only after every prompt has
            // been accepted.
            if (MessageBox.Show(Properties.Resources.TAB_SET_0005_0003, Properties.Resources.COMMON_0005, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                return false;


            // 登録情報を削除
            ASDBRemoteObjectWrapper.DeleteSequenceInfo(selectedSequence);

            return true;
        }

        /// <summary>
        /// Pre-order walk: a node's own group comes first, then its children in order. Example: a
        /// folder holding G1, a subfolder with G2, and G3 adds steps G1, G2, G3.
        /// </summary>
        private void setGroupList(AsmTreeViewModel sourceNode)
        {

            if (sourceNode.GroupInfo != null)
            {
                ListViewItem item = new ListViewItem();
                CameraGroupModel group = sourceNode.GroupInfo;
                item.Tag = group;
                item.Content = sourceNode.GroupInfo.GroupName;
                item.Foreground = System.Windows.Media.Brushes.White;
                StepListView.Items.Add(item);
            }
            foreach (AsmTreeViewModel viewModel in sourceNode.Items)
            {
                setGroupList(viewModel);
            }
        }

        /// <summary>
        /// Counts the steps setGroupList would add for the node.
        /// </summary>
        private int GetGroupStepCount(AsmTreeViewModel sourceNode)
        {
            // Mirrors setGroupList's traversal, so the count equals the number of steps that a
            // drop of this node would add.
            int count = sourceNode.GroupInfo != null ? 1 : 0;
            foreach (AsmTreeViewModel viewModel in sourceNode.Items)
            {
                count += GetGroupStepCount(viewModel);
            }
            return count;
        }

        /// <summary>
        /// Counts sequence nodes at every depth, including any children of sequences. Example: root
        /// [F[S1, S2], S3] gives 3.
        /// </summary>
        private int GetSequenceNodeCount(IEnumerable<AsmTreeViewModel> items)
        {
            int count = 0;
            foreach (AsmTreeViewModel viewModel in items)
            {
                if (viewModel.SequenceInfo != null)
                {
                    count += GetSequenceNodeCount(viewModel.Items);
                    count++;
                }
                else
                {
                    count += GetSequenceNodeCount(viewModel.Items);
                }
            }
            return count;
        }

        /// <summary>
        /// Counts folders, descending only into folders. Example: [F1[F2, S1], S2] gives 2.
        /// </summary>
        private int GetHierarchyNodeCount(IEnumerable<AsmTreeViewModel> items)
        {
            int count = 0;
            foreach (AsmTreeViewModel viewModel in items)
            {
                if (viewModel.SequenceInfo == null)
                {
                    count += GetHierarchyNodeCount(viewModel.Items);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// A top-level node is level 1, and each parent adds 1. Example: a sequence inside a root
        /// folder is level 2.
        /// </summary>
        private int GetNodeLevel(AsmTreeViewModel node)
        {
            int level = 1;
            if (node.Parent != null)
            {
                level += GetNodeLevel(node.Parent);
            }
            return level;
        }

        /// <summary>
        /// Counts sequences anywhere in the tree whose title equals the name box, using ordinal,
        /// case-sensitive string equality. Skipping the selected node also skips its subtree, so
        /// the node never conflicts with itself.
        /// </summary>
        private int GetSequenceNameList(IEnumerable<AsmTreeViewModel> items, AsmTreeViewModel selectedNode)
        {
            int count = 0;
            foreach (AsmTreeViewModel viewModel in items)
            {
                if (selectedNode != viewModel)
                {
                    if (viewModel.SequenceInfo == null)
                    {
                        count += GetSequenceNameList(viewModel.Items, selectedNode);
                    }
                    else
                    {
                        if (viewModel.Title == ItemNameTxt.Text)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Checks only the given collection's direct items and ignores nested folders and
        /// sequences, so equal folder names are allowed in different parents.
        /// </summary>
        private int GetFolderNameList(IEnumerable<AsmTreeViewModel> items, AsmTreeViewModel selectedNode)
        {
            int count = 0;
            foreach (AsmTreeViewModel viewModel in items)
            {
                if (selectedNode != viewModel)
                {
                    if (viewModel.SequenceInfo == null)
                    {
                        if (viewModel.Title == ItemNameTxt.Text)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Leaves the title unchanged when no other folder in the destination has it. Otherwise it
        /// appends " (n)" from n = 2 upward until the name is free. Example: with siblings "Folder"
        /// and "Folder (2)", a dropped "Folder" becomes "Folder (3)".
        /// </summary>
        private string GetNewFolderName(AsmTreeViewModel droppedFolder, IEnumerable<AsmTreeViewModel> destination)
        {
            APLog.Print("ASM300Ap", APLog.LogLevel.INFOMATION, $"GetNewFolderName() CurrentName = {droppedFolder.Title}");

            string newName = droppedFolder.Title;

            List<string> folderList = new List<string>();
            foreach (AsmTreeViewModel viewModel in destination)
            {
                if (droppedFolder != viewModel && viewModel.SequenceInfo == null)
                {
                    folderList.Add(viewModel.Title);
                }
            }

            if (folderList.Contains(newName))
            {
                string cuttingDigit = " ({0})";

                // A title longer than 16 characters is treated as already suffixed. The text from
                // its last space onward is removed before numbering, and the existing names are
                // trimmed the same way for the comparison.
                if (droppedFolder.Title.Length > MAX_FOLDER_NAME_LENGTH)
                {
                    newName = droppedFolder.Title.Remove(droppedFolder.Title.LastIndexOf(' '));
                }

                List<string> cutOffList = new List<string>();
                foreach (string viewModel in folderList)
                {
                    string cutOffItem = viewModel;
                    if (cutOffItem.Length > MAX_FOLDER_NAME_LENGTH)
                    {
                        cutOffItem = cutOffItem.Remove(cutOffItem.LastIndexOf(' '));
                    }
                    cutOffList.Add(cutOffItem);
                }

                int count = 2;
                // Each pass builds the next candidate with the current count and then increments
                // it. The loop exits at the first candidate that is absent from the untrimmed
                // sibling names.
                while (true)
                {
                    string compareItem = newName;
                    if (cutOffList.Contains(newName))
                    {
                        compareItem = newName + string.Format(cuttingDigit, count);
                    }
                    count++;
                    if (!folderList.Contains(compareItem))
                    {
                        newName = compareItem;
                        break;
                    }
                    compareItem = newName + string.Format(cuttingDigit, count);
                }
            }

            APLog.Print("ASM300Ap", APLog.LogLevel.INFOMATION, $"GetNewFolderName() NewName = {newName}");
            return newName;
        }

        /// <summary>
        /// Refuses a drop onto the node itself or onto any node below it, by climbing from the
        /// destination through its parents. A folder may only go onto a folder, and the destination
        /// level plus the folder's depth must not exceed 10.
        /// </summary>
        private bool CheckDropAllowsNode(AsmTreeViewModel destination, AsmTreeViewModel droppedItem)
        {
            if (destination != null)
            {
                if (destination == droppedItem)
                {
                    return false;
                }
                else if ((destination.Parent != null) && !CheckDropAllowsNode(destination.Parent, droppedItem))
                {
                    return false;
                }
                if (droppedItem.SequenceInfo == null)
                {
                    if (destination.SequenceInfo != null)
                    {
                        return false;
                    }

                    int nodeLevel = GetNodeLevel(destination);
                    int childLevel = GetChildNodeLevel(droppedItem);

                    // Example: a destination at level 8 and a dropped folder holding a subfolder
                    // that has children (depth 2) give 10, which is allowed. At level 9 the sum is
                    // 11 and the drop is refused.
                    if (nodeLevel + childLevel > MAX_HIERARCHY)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Depth as counted here: 1 for the node, plus the deepest chain of children that
        /// themselves have children. Example: a folder with only leaf children gives 1, and a
        /// folder whose subfolder holds a sequence gives 2.
        /// </summary>
        private int GetChildNodeLevel(AsmTreeViewModel node)
        {
            int level = 1;
            int maxLevel = 0;
            foreach (AsmTreeViewModel viewModel in node.Items)
            {
                int levelTmp = 0;
                if (viewModel.Items.Count > 0)
                {
                    levelTmp = GetChildNodeLevel(viewModel);
                }
                if (levelTmp > maxLevel)
                {
                    maxLevel = levelTmp;
                }
            }
            level += maxLevel;
            return level;
        }

        /// <summary>
        /// Maps a group's screen-count code to a grid size (rows first) and a cell arrangement.
        /// Codes 401 to 404 share the plain 2×2 arrangement. An unlisted code falls back to one
        /// cell.
        /// </summary>
        private void SetLayout(int screenCount)
        {
            switch (screenCount)
            {
                case 1:
                    this.CreateLayout(1, 1);
                    this.CreateImage((int)ImageLayout.ImageLayout_1);
                    break;

                case 201: //a
                    this.CreateLayout(2, 1);
                    this.CreateImage((int)ImageLayout.ImageLayout_201);
                    break;

                case 202: //b
                    this.CreateLayout(1, 2);
                    this.CreateImage((int)ImageLayout.ImageLayout_202);
                    break;

                case 301: //e
                    this.CreateLayout(2, 2);
                    this.CreateImage((int)ImageLayout.ImageLayout_301);
                    break;

                case 302: // f
                    this.CreateLayout(2, 2);
                    this.CreateImage((int)ImageLayout.ImageLayout_302);
                    break;

                case 303: //g
                    this.CreateLayout(1, 3);
                    this.CreateImage((int)ImageLayout.ImageLayout_303);
                    break;

                case 4:
                    this.CreateLayout(2, 2);
                    this.CreateImage((int)ImageLayout.ImageLayout_4);
                    break;

                case 401:
                case 402:
                case 403:
                case 404:
                    this.CreateLayout(2, 2);
                    this.CreateImage((int)ImageLayout.ImageLayout_4);
                    break;

                case 405: //h
                    this.CreateLayout(1, 4);
                    this.CreateImage((int)ImageLayout.ImageLayout_405);
                    break;

                case 406: //j
                    this.CreateLayout(2, 3);
                    this.CreateImage((int)ImageLayout.ImageLayout_406);
                    break;

                case 5:
                    this.CreateLayout(3, 3);
                    this.CreateImage((int)ImageLayout.ImageLayout_5);
                    break;

                case 6: //k
                    this.CreateLayout(2, 3);
                    this.CreateImage((int)ImageLayout.ImageLayout_6);
                    break;

                case 603: //l
                    this.CreateLayout(3, 4);
                    this.CreateImage((int)ImageLayout.ImageLayout_603);
                    break;

                case 7: //m
                    this.CreateLayout(4, 4);
                    this.CreateImage((int)ImageLayout.ImageLayout_7);
                    break;

                case 701: //n
                    this.CreateLayout(3, 3);
                    this.CreateImage((int)ImageLayout.ImageLayout_701);
                    break;

                case 9:
                    this.CreateLayout(3, 3);
                    this.CreateImage((int)ImageLayout.ImageLayout_9);
                    break;

                case 10:
                    this.CreateLayout(4, 4);
                    this.CreateImage((int)ImageLayout.ImageLayout_10);
                    break;

                case 13:
                    this.CreateLayout(4, 4);
                    this.CreateImage((int)ImageLayout.ImageLayout_13);
                    break;

                case 16:
                    this.CreateLayout(4, 4);
                    this.CreateImage((int)ImageLayout.ImageLayout_16);
                    break;

                case 25:
                    // The 25, 36, 49 and 64 layouts are shown at full size only with the long-name
                    // option and a lineup other than the excluded type. Otherwise they fall back
                    // to the 4×4 sixteen-cell preview.
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName) || ConstantManager.Lineup == ConstantManager.LineupType.ASE290)
                    {
                        this.CreateLayout(4, 4);
                        this.CreateImage((int)ImageLayout.ImageLayout_16);
                    }
                    else
                    {
                        this.CreateLayout(5, 5);
                        this.CreateImage((int)ImageLayout.ImageLayout_25);
                    }
                    break;

                case 36:
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName) || ConstantManager.Lineup == ConstantManager.LineupType.ASE290)
                    {
                        this.CreateLayout(4, 4);
                        this.CreateImage((int)ImageLayout.ImageLayout_16);
                    }
                    else
                    {
                        this.CreateLayout(6, 6);
                        this.CreateImage((int)ImageLayout.ImageLayout_36);
                    }
                    break;

                case 49:
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName) || ConstantManager.Lineup == ConstantManager.LineupType.ASE290)
                    {
                        this.CreateLayout(4, 4);
                        this.CreateImage((int)ImageLayout.ImageLayout_16);
                    }
                    else
                    {
                        this.CreateLayout(7, 7);
                        this.CreateImage((int)ImageLayout.ImageLayout_49);
                    }
                    break;

                case 64:
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LongName) || ConstantManager.Lineup == ConstantManager.LineupType.ASE290)
                    {
                        this.CreateLayout(4, 4);
                        this.CreateImage((int)ImageLayout.ImageLayout_16);
                    }
                    else
                    {
                        this.CreateLayout(8, 8);
                        this.CreateImage((int)ImageLayout.ImageLayout_64);
                    }
                    break;

                default:
                    this.CreateLayout(1, 1);
                    this.CreateImage((int)ImageLayout.ImageLayout_1);
                    break;
            }
        }

        /// <summary>
        /// Replaces the grid's rows and columns with equal star-sized ones. CreateImage then places
        /// the cells.
        /// </summary>
        private void CreateLayout(int row, int column)
        {
            PreviewGrid.RowDefinitions.Clear();
            PreviewGrid.ColumnDefinitions.Clear();

            for (int i = 0; i < row; i++)
            {
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.Height = new GridLength(1, GridUnitType.Star);
                PreviewGrid.RowDefinitions.Add(rowDefinition);
            }

            for (int i = 0; i < column; i++)
            {
                ColumnDefinition columnDefinition = new ColumnDefinition();
                columnDefinition.Width = new GridLength(1, GridUnitType.Star);
                PreviewGrid.ColumnDefinitions.Add(columnDefinition);
            }

        }

        /// <summary>
        /// The order in which cells are added defines their child index, and the previews map
        /// AreaNo − 1 onto that index. Equal layouts add one cell per grid slot, row by row.
        /// </summary>
        private void CreateImage(int layout)
        {
            PreviewGrid.Children.Clear();
            switch (layout)
            {
                // 均等分割
                case (int)ImageLayout.ImageLayout_1:
                case (int)ImageLayout.ImageLayout_4:
                case (int)ImageLayout.ImageLayout_6:
                case (int)ImageLayout.ImageLayout_9:
                case (int)ImageLayout.ImageLayout_16:
                case (int)ImageLayout.ImageLayout_25:
                case (int)ImageLayout.ImageLayout_36:
                case (int)ImageLayout.ImageLayout_49:
                case (int)ImageLayout.ImageLayout_64:
                // a, b
                case (int)ImageLayout.ImageLayout_201:
                case (int)ImageLayout.ImageLayout_202:
                // g
                case (int)ImageLayout.ImageLayout_303:
                // 401-404
                case (int)ImageLayout.ImageLayout_401:
                case (int)ImageLayout.ImageLayout_402:
                case (int)ImageLayout.ImageLayout_403:
                case (int)ImageLayout.ImageLayout_404:
                // h
                case (int)ImageLayout.ImageLayout_405:
                    {
                        // Row-major fill, so a cell's index is row × columns + column. Example: in
                        // a 2×2 grid, index 3 is row 1, column 1, which is AreaNo 4.
                        for (int row = 0; row < PreviewGrid.RowDefinitions.Count; row++)
                        {
                            for (int column = 0; column < PreviewGrid.ColumnDefinitions.Count; column++)
                            {
                                this.PreviewGrid.Children.Add(GetImageControl(column, row, 1, 1));
                            }
                        }
                    }
                    break;
                // 5
                case (int)ImageLayout.ImageLayout_5:
                    {
                        // GetImageControl takes the column first, then the row, then the spans. In
                        // this 3×3 grid the first two cells span all three rows in columns 0 and
                        // 1, and the last three stack down column 2.
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 1, 3));
                        PreviewGrid.Children.Add(GetImageControl(1, 0, 1, 3));
                        PreviewGrid.Children.Add(GetImageControl(2, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 1, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 2, 1, 1));
                    }
                    break;
                // m
                case (int)ImageLayout.ImageLayout_7:
                    {
                        // A 4×4 grid with three 2×2 cells filling the top row and the lower left,
                        // plus four single cells in the lower-right quarter.
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 2, 2));
                        PreviewGrid.Children.Add(GetImageControl(2, 0, 2, 2));
                        PreviewGrid.Children.Add(GetImageControl(0, 2, 2, 2));
                        PreviewGrid.Children.Add(GetImageControl(2, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 3, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 3, 1, 1));
                    }
                    break;
                // 10
                case (int)ImageLayout.ImageLayout_10:
                    {
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 2, 2));
                        PreviewGrid.Children.Add(GetImageControl(2, 0, 2, 2));
                        PreviewGrid.Children.Add(GetImageControl(0, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(0, 3, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 3, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 3, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 3, 1, 1));
                    }
                    break;
                // 13
                case (int)ImageLayout.ImageLayout_13:
                    {
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 2, 2));
                        PreviewGrid.Children.Add(GetImageControl(2, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 1, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 1, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(0, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 2, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(0, 3, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 3, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 3, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 3, 1, 1));
                    }
                    break;
                // e
                case (int)ImageLayout.ImageLayout_301:
                    {
                        // A 2×2 grid with a tall cell on the left and two single cells stacked on
                        // the right.
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 1, 2));
                        PreviewGrid.Children.Add(GetImageControl(1, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 1, 1, 1));
                    }
                    break;
                // f
                case (int)ImageLayout.ImageLayout_302:
                    {
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 0, 1, 2));
                        PreviewGrid.Children.Add(GetImageControl(0, 1, 1, 1));
                    }
                    break;
                // j
                case (int)ImageLayout.ImageLayout_406:
                    {
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(1, 1, 1, 1));
                    }
                    break;
                // n
                case (int)ImageLayout.ImageLayout_701:
                    {
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(0, 1, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(0, 2, 1, 1));

                        PreviewGrid.Children.Add(GetImageControl(1, 0, 1, 3));

                        PreviewGrid.Children.Add(GetImageControl(2, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 1, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(2, 2, 1, 1));
                    }
                    break;
                // l
                case (int)ImageLayout.ImageLayout_603:
                    {
                        // A 3-row by 4-column grid: three full-height cells in columns 0 to 2,
                        // then three single cells down column 3.
                        PreviewGrid.Children.Add(GetImageControl(0, 0, 1, 3));
                        PreviewGrid.Children.Add(GetImageControl(1, 0, 1, 3));
                        PreviewGrid.Children.Add(GetImageControl(2, 0, 1, 3));
                        PreviewGrid.Children.Add(GetImageControl(3, 0, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 1, 1, 1));
                        PreviewGrid.Children.Add(GetImageControl(3, 2, 1, 1));
                    }
                    break;
            }
        }

        /// <summary>
        /// Each cell is a border around a grid that holds a collapsed "no image" text box under an
        /// image. The snapshot code looks these up with OfType&lt;...&gt;().First(), so every cell
        /// has to keep exactly this structure.
        /// </summary>
        private Border GetImageControl(int column, int row, int columnSpan, int rowSpan)
        {
            Border border = new Border()
            {
                BorderThickness = new Thickness(1),
                BorderBrush = Brushes.Gray,
                Background = Brushes.Transparent,
            };

            Grid.SetColumn(border, column);
            Grid.SetColumnSpan(border, columnSpan);
            Grid.SetRow(border, row);
            Grid.SetRowSpan(border, rowSpan);

            Grid imageAndTextBox = new Grid();
            Image image = new Image();

            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.HighQuality);

            Viewbox viewbox = new Viewbox();

            Thickness Margin = new Thickness();
            Margin.Left = 5;
            Margin.Right = 5;

            TextBlock textBlock = new TextBlock();
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            textBlock.HorizontalAlignment = HorizontalAlignment.Center;
            textBlock.Text = SettingResource.GROUP_SETTING_PART_0019; // 映像無し
            textBlock.Margin = Margin;

            viewbox.VerticalAlignment = VerticalAlignment.Center;
            viewbox.HorizontalAlignment = HorizontalAlignment.Center;
            viewbox.Child = textBlock;
            viewbox.Visibility = Visibility.Collapsed;
            viewbox.MaxWidth = 640;
            viewbox.MaxHeight = 480;

            imageAndTextBox.Children.Add(viewbox);

            imageAndTextBox.Children.Add(image);

            border.Child = imageAndTextBox;

            return border;
        }


        /// <summary>
        /// Clears the cell, then fetches the camera, its equipment and a snapshot on the thread
        /// pool. The bitmap is converted on the UI thread and disposed right after. When no
        /// snapshot is obtained, the "no image" text is shown.
        /// </summary>
        private async void ImageSet(KeyValuePair<int, Grid> camPair)
        {
            Grid camGrid = camPair.Value;
            Image camGridImage = camGrid.Children.OfType<Image>().First();
            Viewbox camGridTBox = camGrid.Children.OfType<Viewbox>().First();
            bool isVisible = false;

            if (camGridImage != null)
            {
                camGridImage.Source = null;
            }
            if (camGridTBox != null)
            {
                camGridTBox.Visibility = Visibility.Collapsed;
            }
            await Task.Run(() =>
            {

                CameraModel camInfo = null;
                ASDBRemoteObjectWrapper.GetCameraInfo(camPair.Key, ref camInfo);

                EquipmentModel equipInfo = null;
                if (camInfo != null)
                {
                    ASDBRemoteObjectWrapper.GetEquipmentInfo(camInfo.EquipmentId, ref equipInfo);
                }
                System.Drawing.Bitmap bmp = null;

                if (equipInfo != null && camInfo != null)
                {
                    bmp = ImageAssistant.GetSnapshot(equipInfo, camInfo);
                }

                // The bitmap is handed to the dispatcher and released in finally, so it is
                // disposed whether or not the conversion succeeds.
                if (bmp != null)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            camGridImage.Source = bmp != null
                         ? ImageAssistant.ConvertBitmapToBitmapImage(bmp, ImageAssistant.ConvertImageFormat.JPG)
                         : null;

                        }
                        finally
                        {
                            // リソースの解放
                            if (bmp != null)
                            {
                                bmp.Dispose();
                                bmp = null;
                            }
                        }
                    }));
                }
                else
                {
                    isVisible = true;
                }
            });



            // The method started on the UI thread, so the code after await runs there again and
            // can change the text box's visibility directly.
            if (isVisible)
            {
                if (camGridTBox != null)
                {
                    camGridTBox.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Runs on the step-preview background thread, so every UI change is posted through the
        /// dispatcher. Without a snapshot, one posted action clears the cell and a later one shows
        /// the text. The dispatcher runs them in posting order, so the text ends up visible.
        /// </summary>
        private void StepListImageSet(KeyValuePair<int, Grid> camPair)
        {
            bool isVisible = false;

            CameraModel camInfo = null;
            ASDBRemoteObjectWrapper.GetCameraInfo(camPair.Key, ref camInfo);

            EquipmentModel equipInfo = null;
            if (camInfo != null)
            {
                ASDBRemoteObjectWrapper.GetEquipmentInfo(camInfo.EquipmentId, ref equipInfo);
            }
            System.Drawing.Bitmap bmp = null;
            if (equipInfo != null && camInfo != null)
            {
                bmp = ImageAssistant.GetSnapshot(equipInfo, camInfo);
            }

            if (bmp != null)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        Grid camGrid = camPair.Value;
                        Image camGridImage = camGrid.Children.OfType<Image>().First();
                        Viewbox camGridTBox = camGrid.Children.OfType<Viewbox>().First();

                        camGridImage.Source = null;
                        camGridTBox.Visibility = Visibility.Collapsed;

                        try
                        {
                            camGridImage.Source = bmp != null
                                ? ImageAssistant.ConvertBitmapToBitmapImage(bmp, ImageAssistant.ConvertImageFormat.JPG)
                                : null;
                        }
                        finally
                        {
                            // リソースの解放
                            if (bmp != null)
                            {
                                bmp.Dispose();
                                bmp = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx(classname, APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        Grid camGrid = camPair.Value;
                        Image camGridImage = camGrid.Children.OfType<Image>().First();
                        Viewbox camGridTBox = camGrid.Children.OfType<Viewbox>().First();
                        camGridImage.Source = null;
                        camGridTBox.Visibility = Visibility.Collapsed;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx(classname, APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));

                isVisible = true;
            }

            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (isVisible)
                    {
                        Grid camGrid = camPair.Value;
                        Image camGridImage = camGrid.Children.OfType<Image>().First();
                        Viewbox camGridTBox = camGrid.Children.OfType<Viewbox>().First();
                        camGridTBox.Visibility = Visibility.Visible;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx(classname, APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// アイテム数に応じて「フォルダ追加」ボタンの活性／非活性を変えます。
        /// </summary>
        private bool IsAddFolder(AsmTreeViewModel item)
        {
            // フォルダ数の上限チェック
            if (GetHierarchyNodeCount(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>) >= MAX_FOLDER_NUM)
                return false;

            // ネストの数の上限チェック
            if (GetNodeLevel(item) >= MAX_HIERARCHY)
                return false;

            // A folder may be added only while the total folder count is below 1000 and the
            // selected node is above level 10. Example: a node at level 10 blocks the add.
            return true;
        }

        /// <summary>
        /// Returns a new collection and leaves the input's order unchanged. Items with SequenceID 0
        /// come first, then the rest, each sorted by Title. Example, ascending: [S:b, F:z, S:a,
        /// F:y] becomes [F:y, F:z, S:a, S:b].
        /// </summary>
        private ObservableCollection<AsmTreeViewModel> Sort(bool allSort, bool orderBy, ObservableCollection<AsmTreeViewModel> collection)
        {
            if (allSort)
            {
                // For a whole-tree sort, each child collection is replaced by its own sorted copy
                // before this level is sorted.
                foreach (AsmTreeViewModel viewModel in collection)
                {
                    if (viewModel.Items.Count > 0)
                    {
                        viewModel.Items = Sort(allSort, orderBy, viewModel.Items);
                    }
                }
            }

            ObservableCollection<AsmTreeViewModel> collectionTmp = new ObservableCollection<AsmTreeViewModel>();

            foreach (AsmTreeViewModel item in orderBy ? collection.Where(x => x.SequenceID == 0).OrderBy(x => x.Title) : collection.Where(x => x.SequenceID == 0).OrderByDescending(x => x.Title))
            {
                collectionTmp.Add(item);
            }

            foreach (AsmTreeViewModel item in orderBy ? collection.Where(x => x.SequenceID != 0).OrderBy(x => x.Title) : collection.Where(x => x.SequenceID != 0).OrderByDescending(x => x.Title))
            {
                collectionTmp.Add(item);
            }

            return collectionTmp;
        }

        #endregion

    }
}
