/*
 * Provides a settings panel that shows cameras and NVRs in a tree and lets the user filter that
 * tree. The user can load the selected camera's audio-file information into the view model and
 * then apply edits through it. The Get button resolves the selected node to a camera model and an
 * equipment model, then asks the view model to load them. It reveals the detail area and the Apply
 * button only when at least one item came back, and warns with the camera's IP address when
 * loading fails. Hiding the panel stops the view model's background timer.
 */
using ASM300PluginSDK.CustomControl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AiCameraInnerAudioFile.xaml の相互作用ロジック
    /// </summary>
    public partial class AiCameraInnerAudioFile : UserControl
    {
        /// <summary>
        /// False only while SetDeviceTree rebuilds the tree; GetAudioFileInfoBtn_Click ignores
        /// clicks unless it is true.
        /// </summary>
        private bool _dispDeviceTree;
       
        /// <summary>
        /// コンストラクター
        /// </summary>
        public AiCameraInnerAudioFile()
        {
            this.InitializeComponent();
            this.SetDeviceTree();
            this.DataContext = new AiCameraInnerAudioFileViewModel();

            // The handler casts DataContext to AiCameraInnerAudioFileViewModel, so DataContext
            // must stay that type for the control's lifetime.
            this.IsVisibleChanged += OnIsVisibleChanged;
        }

        private void textSpeakerCameraListFilter_Filter(object sender, FilterButtonClickEventArgs e)
        {
            // A null input leaves the tree untouched, while an empty string is still passed on to
            // the search.
            if (e.InputString != null)
            {
                if (SpeakerCameraTreeView.ItemsSource != null)
                {
                    // The search is queued on the dispatcher, so any exception it raises is logged
                    // at ERROR_0 inside the queued action and never reaches the filter event's
                    // caller.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            SpeakerCameraTreeView.BeginInit();
                            // The "as" cast yields null for the search when ItemsSource is not an
                            // ObservableCollection of AsmTreeViewModel.
                            TreeViewItemAssistant.SearchTreeViewModel(e.InputString,
                            SpeakerCameraTreeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                            SpeakerCameraTreeView.EndInit();
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.ERROR_0, "非同期の例外発生 ex = " + ex.ToString());
                        }

                    }));
                }
            }
        }

        /// <summary>
        /// UserControl の IsVisible の値が変わった時に呼び出されます。
        /// </summary>
        /// <param name="sender">UserControlオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // IsVisible プロパティが false のとき
            if (false == this.IsVisible)
            {
                ((AiCameraInnerAudioFileViewModel)this.DataContext).StopBackgroundTimer(false);
            }
        }

        #region デバイスツリー関連

        /// <summary>
        /// デバイスツリーを入れ替える
        /// </summary>
        private void SetDeviceTree()
        {
            // Clearing the flag first makes any Get click handled during the rebuild do nothing.
            _dispDeviceTree = false;
            // スピーカー付きカメラ
            this.SetTreeView(this.SpeakerCameraTreeView, false, this.SpeakerCameraTreeView_PreviewMouseLeftButtonDown, this.SpeakerCameraTreeView_PreviewMouseLeftButtonUp);
            _dispDeviceTree = true;
        }

        /// <summary>
        /// TreeViewに機器ツリーを設定します。
        /// </summary>
        /// <param name="treeView">tree view</param>
        /// <param name="isHierarchy">階層で表示させるなら true。モード(スクリーン)で表示させるなら false.</param>
        /// <param name="mouseDown">マウスダウンイベントハンドラ</param>
        /// <param name="mouseUp">マウスアップイベントハンドラ</param>
        private void SetTreeView(TreeView treeView, bool isHierarchy, MouseButtonEventHandler mouseDown, MouseButtonEventHandler mouseUp)
        {
            (treeView.ItemsSource as ObservableCollection<AsmTreeViewModel>)?.Clear();

            // Only CAMERA and NVR equipment types are requested, and SetDeviceTree passes
            // isHierarchy false, so the tree is built in mode (screen) form rather than as a
            // hierarchy.
            List<DBEquipmentType> eql = new List<DBEquipmentType>();

            // 指定した機器タイプをコレクションに登録
            eql.Add(DBEquipmentType.CAMERA);
            eql.Add(DBEquipmentType.NVR);

            // The small size goes to the tree builder for equipment nodes, while the middle size
            // is applied afterwards to the top-level nodes.
            double equipmentFontSize = ResourceAssistant.GetSmallFontSize();
            double equipmentTextFontSize = ResourceAssistant.GetMiddleFontSize();

            treeView.ItemsSource = TreeViewItemAssistant.GetDeviceTreeViewItems(eql, isHierarchy, (double)equipmentFontSize,
                mouseDown, mouseUp, null, null, false, Utils.EquipmentModelsList, true);

            // Only top-level models are restyled bold at the middle size; nested nodes keep
            // whatever the builder gave them.
            foreach (AsmTreeViewModel model in treeView.ItemsSource)
            {
                model.FontSize = equipmentTextFontSize;
                model.FontWeight = FontWeights.Bold;
            }
        }
        #endregion

        #region SpeakerCameraTreeViewイベント

        /// <summary>
        /// SpeakerCameraTreeView.PreviewMouseLeftButtonDown イベント(ドラッグ開始準備)
        /// </summary>
        /// <param name="sender">イベント発信オブジェクト</param>
        /// <param name="e">イベントデータオブジェクトへの参照。</param>
        private void SpeakerCameraTreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// SpeakerCameraTreeView.PreviewMouseLeftButtonUp イベント(ドラッグ終了)
        /// </summary>
        /// <param name="sender">イベント発信オブジェクト</param>
        /// <param name="e">イベントデータオブジェクトへの参照。</param>
        private void SpeakerCameraTreeView_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion
        private void GetAudioFileInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            // All three guards must hold: the tree is not being rebuilt, it has items, and a node
            // is selected.
            if (_dispDeviceTree && (this.SpeakerCameraTreeView.Items.Count > 0) && (this.SpeakerCameraTreeView.SelectedItem != null))
            {
                // Hiding these first means a failed or empty load never leaves the previous
                // camera's details on screen.
                audioFileDetailInfo.Visibility = Visibility.Collapsed;
                ApplyBtn.Visibility = Visibility.Collapsed;

                AsmTreeViewModel treeViewModel = this.SpeakerCameraTreeView.SelectedItem as AsmTreeViewModel;

               CameraModel cameraModel = DisplayControl.GetCameraModel(treeViewModel.CameraID);
                if (cameraModel != null)
                {
                    // The equipment record is fetched through the operation tab's display control,
                    // using the equipment ID derived from the selected camera ID.
                    EquipmentModel equipmentModel = App.MasterWindow.OperationTabItem.OperationTabItemContent.displayControl.getEquipmentModelInfo(DisplayControl.GetEquipmentID(treeViewModel.CameraID));

                    if (equipmentModel != null)
                    {
                        int count = 0;
                        // InitSource reports success and an item count. Success with count 0 keeps
                        // both controls hidden, success with count 3 shows them, and failure shows
                        // the warning.
                        if (((AiCameraInnerAudioFileViewModel)this.DataContext).InitSource(cameraModel, equipmentModel, out count))
                        {
                            if (count > 0)
                            {
                                audioFileDetailInfo.Visibility = Visibility.Visible;
                                ApplyBtn.Visibility = Visibility.Visible;
                            }
                        }
                        else
                        {
                            audioFileDetailInfo.Visibility = Visibility.Collapsed;
                            ApplyBtn.Visibility = Visibility.Collapsed;
                            // The two resource strings are joined with a blank line between them,
                            // then formatted with the camera's IP address as argument 0.
                            ASMMessageBox mBox = new ASMMessageBox(string.Format(Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0050 + "\r\n\r\n " + Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0051, cameraModel.IPAddress),
                            "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, Application.Current.MainWindow);
                            mBox.ShowDialog();
                        }
                        // Logged after both success and failure, but skipped when either model
                        // lookup returned null.
                        OperationLogWriter.Write("OPE_LOG_AUDIOFILE_GET", equipmentModel.EquipmentId, cameraModel.CameraId, "OPE_LOG_FORMNAME_SETTING", Utils.AdminFlag.ToString());                        
                    }
                }

            }
        } 
    
        /// <summary>
        /// The button is only visible after a load that returned at least one item, so this hands
        /// the loaded data back to the view model.
        /// </summary>
        private void ApplyBtn_Click(object sender, RoutedEventArgs e)
        {
            ((AiCameraInnerAudioFileViewModel)this.DataContext).UpdateAudioFileInfo();
        }

        private void TxtBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Discards any composed input equal to one of these seven characters, so they cannot
            // be typed into the text box.
            if (e.Text == "&" || e.Text == "<" || e.Text == ">" || e.Text == "\"" || e.Text == "\'" || e.Text == "/" || e.Text == "\\")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Collapsed at runtime and Visible only in the XAML designer; each read creates a new
        /// DependencyObject to query design mode.
        /// </summary>
        public static Visibility IsDesignModeVisible
        {
            get
            {
                return DesignerProperties.GetIsInDesignMode(new DependencyObject())
                    ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gives a bound column one star of width in the designer and zero pixels at runtime, which
        /// removes it from the running layout.
        /// </summary>
        public static GridLength IsDesignModeWidth
        {
            get
            {
                return DesignerProperties.GetIsInDesignMode(new DependencyObject())
                    ? new GridLength(1, GridUnitType.Star) : new GridLength(0, GridUnitType.Pixel);
            }
        }
    }
}
