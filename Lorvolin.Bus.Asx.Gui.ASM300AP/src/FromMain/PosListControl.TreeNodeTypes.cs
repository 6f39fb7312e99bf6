/*
 * Helpers for a position list control that look up camera and equipment details through a
 * permission query followed by a remote database call, and build list icons from a shared image
 * list. Name lookups are cached per id in two dictionaries. The ID, channel and pan-tilt lookups
 * query again on every call. Two bindable view-model types carry tree-node and list-item state to
 * the UI by raising PropertyChanged from their setters. Two value converters let a tree template
 * work out whether a connecting line starts or ends at an item and how tall it should be.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.ImageWindowControl;
using Lorvolin.Bus.Asx.FW.Account;
using System.Windows.Data;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;
using Lorvolin.Bus.Asx.FW.Equipments;
using FACECOMMON = ASM970.control.GUI.FMPanel.FaceMatching.FMPanel.Model.Face.FaceCommon;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
	/// <summary>
	/// Interaction logic for PosListControl.xaml
	/// </summary>
	partial class PosListControl
	{
        /// <summary>
        /// Returns the camera's equipment ID only when the camera-info permission query reports Ok,
        /// the id is nonzero and GetCameraInfo returns 0. Any other path yields 0, and the result
        /// is never cached.
        /// </summary>
        private int GetEquipmentID(int cameraId)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.GetEquipmentID()");

            CommandInfo commandInfo;
            // The permission result comes back through the out parameter; a null commandInfo or a
            // status other than Ok skips the remote lookup entirely.
            PermissionController.Instance.QueryCommand(
                COMMAND_TYPE_CAMERAINFO, 
                null,
                out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Ok)
            {
                CameraModel model = null;
                // A camera id of 0 is never sent to the database and falls through to the 0
                // result.
                if (cameraId != 0)
                {
                    if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref model) == 0)
                    {
                        return model.EquipmentId;
                    }
                }
            }

            // Zero means "not found or not permitted", so callers cannot tell this apart from a
            // real equipment ID of 0.
            return 0;
        }
        /// <summary>
        /// The cache is checked before the permission query, so a name cached earlier is still
        /// returned even if the query would now fail.
        /// </summary>
        private string GetEquipmentName(int equipmentId)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.GetEquipmentName()");
            if (_equipmentNameDictionary.ContainsKey(equipmentId))
            {
                return _equipmentNameDictionary[equipmentId];
            }

            CommandInfo commandInfo;
            PermissionController.Instance.QueryCommand(
                COMMAND_TYPE_EQUIPMENTINFO, 
                null,
                out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Ok)
            {
                EquipmentModel model = null;
                // Unlike the camera lookups, there is no guard for id 0 here; any id is passed to
                // GetEquipmentInfo.
                if (ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref model) == 0)
                {
                    // Reached only when the key is absent, so Add cannot hit a duplicate from this
                    // method alone.
                    _equipmentNameDictionary.Add(equipmentId, model.EquipmentName);
                    return model.EquipmentName;
                }
            }

            // Failures are not cached, so the next call for the same id runs the permission query
            // and remote lookup again.
            return "";
        }
        private string GetCameraName(int cameraId)
        {
            // Same cache-then-query pattern as GetEquipmentName, keyed by camera id in a separate
            // dictionary.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.GetCameraName()");
            if (_cameraNameDictionary.ContainsKey(cameraId))
            {
                return _cameraNameDictionary[cameraId];
            }

            CommandInfo commandInfo;
            PermissionController.Instance.QueryCommand(
                COMMAND_TYPE_CAMERAINFO, 
                null,
                out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Ok)
            {
                CameraModel model = null;

                // Id 0 bypasses the lookup and returns an empty string without caching anything.
                if (cameraId != 0)
                {
                    if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref model) == 0)
                    {
                        _cameraNameDictionary.Add(cameraId, model.CameraName);
                        return model.CameraName;
                    }
                }
            }

            return "";
        }
        
        // カメラのチャンネルIDを取得
        private int GetCameraCh(int cameraId)
        {
            // Returns the camera's channel ID, or 0 when permission fails, the id is 0 or the
            // lookup fails. Each call queries afresh.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.GetCameraCh()");
            CommandInfo commandInfo;
            PermissionController.Instance.QueryCommand(
                COMMAND_TYPE_CAMERAINFO, 
                null,
                out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Ok)
            {
                CameraModel model = null;

                if (cameraId != 0)
                {
                    if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref model) == 0)
                        return model.ChannelId;
                }
            }

            return 0;
        }

        private int GetPanTiltType(int cameraId)
        {
            // Same uncached path as GetCameraCh, returning PanTiltType, with 0 for every failure
            // case.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.GetPanTiltType()");
            CommandInfo commandInfo;
            PermissionController.Instance.QueryCommand(
                COMMAND_TYPE_CAMERAINFO, 
                null,
                out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Ok)
            {
                CameraModel model = null;

                if (cameraId != 0)
                {
                    if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref model) == 0)
                        return model.PanTiltType;
                }
            }

            return 0;
        }

        /// <summary>
        /// 検索リストアイコンを取得
        /// </summary>
        /// <param name="id">機器ID / カメラID</param>
        /// <param name="isEquipment">機器=true / カメラ=false</param>
        /// <param name="isOk">正常=true / 異常=false</param>
        private BitmapImage GetIcon(int id, bool isEquipment, bool isOk,string dispCatalogName)
        {
            // Builds the icon by finding an icon index, switching it to the abnormal variant when
            // isOk is false, then loading the image file whose name matches that index in the
            // shared image list.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.GetIcon()");
            int iconId = 0;

            // Equipment icons depend on both id and dispCatalogName; for cameras dispCatalogName
            // is ignored.
            if (isEquipment)
            {
                //アイコンID取得
                iconId = IconManager.SerchEquipmentIconType(id, dispCatalogName);
            }
            else
            {
                iconId = IconManager.SerchCameraIconType(id);
            }

            if (!isOk)
            {
                // The abnormal variant is derived from the normal index, so the range check below
                // applies to the converted value.
                iconId = IconManager.ChangeIconNG(iconId);
            }

            {
                // This image list is used only for its keys; the bitmap returned is loaded from a
                // resource path, not taken from the list.
                var imageIndex = IconManager.Instance.EquipmentImageList;
                if (imageIndex != null)
                {
                    // A negative index or one at or beyond Images.Count logs an error and returns
                    // null. For example, with 5 images, index 5 is rejected.
                    if (iconId >= 0 && imageIndex.Images.Count > iconId)
                    {
                        string key = imageIndex.Images.Keys[iconId];
                        // The key's BMP substring is swapped for the PNG one before the resource
                        // prefix is prepended.
                        key = key.Replace(BMP, PNG);
                        return new BitmapImage(new Uri(RESOURCE_ICON_PASS + key, UriKind.RelativeOrAbsolute));
                    }
                    else
                    {
                        //インデックスが不正
                        APLog.Print("MainAp", APLog.LogLevel.Error, "PosListControl.GetIcon() Image Index out of range");
                        // Callers receive null here and must cope with a missing icon.
                        return null;
                    }
                }
                else
                {
                    //アイコンデータなし
                    APLog.Print("MainAp", APLog.LogLevel.Error, "PosListControl.GetIcon() Does not get Image List");
                    return null;
                }
            }
        }




        /// <summary>
        /// Bindable tree node for the equipment tree. Name, expansion, selection, both icons, the
        /// three visibilities and the children view raise PropertyChanged on every set, even if the
        /// value is unchanged. Tag is settable but raises no notification. Parent and both IDs are
        /// fixed once the node is built.
        /// </summary>
        public class EquipmentTreeNode :
        DependencyObject, INotifyPropertyChanged
        {
            private bool _isExpanded;
            private bool _isSelected;
            private string _name;
            private int _eqID;
            private int _camID;
            private BitmapImage _okIcon;
            private BitmapImage _ngIcon;
            /// <summary>
            /// Set only by a parent node's constructor; root nodes keep null.
            /// </summary>
            private EquipmentTreeNode _parent;
            private System.ComponentModel.ICollectionView _children;
            private object _tag;
            /// <summary>
            /// The node starts with the normal icon shown and the abnormal icon hidden. Each setter
            /// changes only its own field, so switching between them means setting both.
            /// </summary>
            private Visibility _ok = Visibility.Visible;
            private Visibility _ng = Visibility.Collapsed;
            private Visibility _visible = Visibility.Visible;
            /// <summary>
            /// 親情報を返します
            /// </summary>
            public EquipmentTreeNode Parent
            {
                get { return _parent; }
            }

            /// <summary>
            /// 機器IDを返します
            /// </summary>
            public int EquipmentID
            {
                get { return _eqID; }
            }

            /// <summary>
            /// カメラIDを返します
            /// </summary>
            public int CameraID
            {
                get { return _camID; }
            }

            /// <summary>
            /// 紐付け先のタグを返します
            /// </summary>
            public object Tag
            {
                get { return _tag; }
                // No change notification, so bindings to Tag will not refresh when it is replaced.
                set { _tag = value; }
            }

            /// <summary>
            /// ツリーに表示する文字列を指定します
            /// </summary>
            public string Name
            {
                get
                {
                    return _name;
                }

                set
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }

            /// <summary>
            /// ツリーのノードの展開状態情報を設定・取得を行います
            /// </summary>
            public bool IsExpanded
            {
                get
                {
                    return _isExpanded;
                }

                set
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }

            /// <summary>
            /// ツリーのノードの選択状態情報を設定・取得を行います
            /// </summary>
            public bool IsSelected
            {
                get
                {
                    return _isSelected;
                }

                set
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }

            /// <summary>
            /// ツリーに表示するアイコンを指定します（異常なし）
            /// </summary>
            public BitmapImage OkIcon
            {
                get { return _okIcon; }
                set
                {
                    _okIcon = value;
                    OnPropertyChanged("OkIcon");
                }
            }

            /// <summary>
            /// アイコンの表示･非表示設定（異常なし）
            /// </summary>
            public Visibility OkVisible
            {
                get { return _ok; }
                set
                {
                    _ok = value;
                    OnPropertyChanged("OkVisible");
                }
            }

            /// <summary>
            /// ツリーに表示するアイコンを指定します（通信異常）
            /// </summary>
            public BitmapImage NgIcon
            {
                get { return _ngIcon; }
                set
                {
                    _ngIcon = value;
                    OnPropertyChanged("NgIcon");
                }
            }

            /// <summary>
            /// アイコンの表示･非表示設定（通信異常）
            /// </summary>
            public Visibility NgVisible
            {
                get { return _ng; }
                set
                {
                    _ng = value;
                    OnPropertyChanged("NgVisible");
                }
            }

            /// <summary>
            /// テキスト・アイコンの表示・非表示
            /// </summary>
            public Visibility Visible
            {
                get { return _visible; }
                set
                {
                    _visible = value;
                    OnPropertyChanged("Visible");
                }
            }


            /// <summary>
            /// ノードの子要素のコレクションを設定・取得します
            /// </summary>
            public System.ComponentModel.ICollectionView ChildrenNodes
            {
                get
                {
                    return _children;
                }
                set
                {
                    // Assigning a new view here does not set _parent on the nodes inside it; only
                    // the constructor links parents.
                    _children = value;
                    OnPropertyChanged("ChildrenNodes");
                }
            }

            /// <summary>
            /// ツリーのビューモデルのコンストラクタ
            /// </summary>
            /// <param name="name">表示する文字列</param>
            /// <param name="childrenNodes">子要素のコレクション</param>
            /// <param name="tag">紐付けるタグ</param>
            public EquipmentTreeNode(
                BitmapImage okIcon,
                BitmapImage ngIcon,
                string name,
                int equipmentID,
                int cameraID,
                Collection<EquipmentTreeNode> childrenNodes = null,
                object tag = null)
            {
                this._name = name;
                this._eqID = equipmentID;
                this._camID = cameraID;
                this._okIcon = okIcon;
                this._ngIcon = ngIcon;

                // With no children, _children stays null and the node is a leaf.
                if (childrenNodes != null)
                {
                    foreach (EquipmentTreeNode node in childrenNodes)
                    {
                        // If a node is passed to two parents, the later constructor wins. Nodes
                        // added to the collection afterwards get no parent.
                        node._parent = this;
                    }
                    // The view wraps the given collection rather than copying it.
                    this._children = new ListCollectionView(childrenNodes);
                }
                this._tag = tag;
            }

            /// <summary>
            /// プロパティが変更された場合に発生するイベント
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// プロパティの変更イベントを発火させるメソッド
            /// </summary>
            /// <param name="name"></param>
            protected void OnPropertyChanged(string name)
            {
                // With no subscribers, nothing is raised.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }
		/// <summary>
		/// デリゲート関数の定義
		/// </summary>
		public delegate void DelegateChangeImageAreaSize(bool isPrev);

        /// <summary>
        /// Delegate signatures only; nothing in this code assigns or invokes them.
        /// </summary>
        public delegate bool DelegateCheckDownloadState();
        public delegate void Return_Click_Delegate();

        public delegate void DelegatePlayStarted();
		
		public delegate void DelegateChangeDownloadState(bool enable);

        /// <summary>
        /// ダイアログ表示メッセージ種類
        /// </summary>
        private enum DialogMessageType
        {
            /// <summary>
            /// Members take the implicit values 0 to 4 in the order declared.
            /// </summary>
            Search,                 // 検索
            Delete,                 // 削除
            Add,                    // 追加
            Update,                 // 更新
            GetSearchConditionList  // 検索条件取得
        }

        /// <summary>
        /// Bindable list item for search conditions, carrying a title, an untyped tag and separate
        /// top and bottom border brushes. Title and both brushes notify when set; Tag does not.
        /// </summary>
        public class SearchConditionListBoxItem
            : DependencyObject, INotifyPropertyChanged
        {
            private string _title;

            private object _tag;

            public object Tag
            {
                get { return _tag; }
                set { _tag = value; }
            }

            public string Title
            {
                get { return _title; }
                set
                {
                    this._title = value;
                    OnPropertyChanged("Title");
                }
            }

            /// <summary>
            /// Each item gets its own transparent brush, so no border shows until a caller assigns
            /// one.
            /// </summary>
            private Brush _topBorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
            public Brush TopBorderBrush
            {
                get { return _topBorderBrush; }
                set
                {
                    this._topBorderBrush = value;
                    OnPropertyChanged("TopBorderBrush");
                }
            }

            private Brush _bottomBorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
            public Brush BottomBorderBrush
            {
                get { return _bottomBorderBrush; }
                set
                {
                    this._bottomBorderBrush = value;
                    OnPropertyChanged("BottomBorderBrush");
                }
            }

            /// <summary>
            /// Fields are set directly, so construction raises no PropertyChanged.
            /// </summary>
            public SearchConditionListBoxItem(string title, object tag = null)
            {
                _title = title;
                _tag = tag;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string name)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }
	}

    /// <summary>
    /// 機器ツリー表示ライン用コンバーター
    /// </summary>
    internal class LineConverter : IValueConverter
    {
        /// <summary>
        /// Expects the bound value to be a TreeViewItem and reports whether it sits at the edge of
        /// its parent's items. Any parameter other than "first" or "last" yields false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TreeViewItem item = value as TreeViewItem;
            ItemsControl parentItemsControl =
                ItemsControl.ItemsControlFromItemContainer(item);
            // Calling Equals on the string literal avoids a null dereference when parameter is
            // null.
            if ("first".Equals(parameter))
            {
                // True only for index 0 when the parent is not itself a TreeViewItem, meaning the
                // first top-level item. The first child of an expanded node gives false.
                return (parentItemsControl.ItemContainerGenerator.
                    IndexFromContainer(item) == 0) && parentItemsControl.GetType() != typeof(TreeViewItem);
            }
            else if ("last".Equals(parameter))
            {
                // Applies at every level: with 3 siblings, the item at index 2 returns true.
                return (parentItemsControl.ItemContainerGenerator.
                    IndexFromContainer(item) == parentItemsControl.Items.Count - 1);
            }
            return false;
        }

        /// <summary>
        /// One-way only; binding back to the source throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// 縦線有無コンバーター
    /// 縦線の開始位置、及び終了位置を返します。
    /// </summary>
    internal class HeightConverter : IMultiValueConverter
    {
        #region IMultiValueConverter メンバ

        /// <summary>
        /// Only the third value is halved. For example, 10, 20 and 16 give 10 + 20 + 8 = 38. Each
        /// value must be a boxed double, or the cast throws InvalidCastException.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (double)values[0] + (double)values[1] + (double)values[2] / 2.0;
        }

        /// <summary>
        /// One-way only, like LineConverter.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
