/*
 * Wraps one equipment-setting data model as a node of a tree bound to a WPF view. It adds the
 * tree's own state on top of the inherited equipment data: parent and child links, display text,
 * icons, selection, expansion, visibility and registration flags. Three of the constructors copy
 * equipment data from an existing data model, and one of those also sets the tree state; the
 * remaining constructor takes only the tree state. GetCopy rebuilds a whole subtree recursively,
 * so each copied child gets a fresh parent link to its copied parent. Some properties raise
 * PropertyChanged and others are plain storage, so only the raising ones refresh bound controls.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 機器設定ツリーをコントロールするためのクラス
    /// </summary>
    public class EquipmentSettingTreeNodeViewModel : EquipmentSettingDataModel
    {
        /// <summary>親のノード</summary>
        private EquipmentSettingTreeNodeViewModel _parent;

        /// <summary>
        /// Starts as an empty collection so that the parameterless and data-only constructors yield
        /// a node that already has a child list; GetCopy depends on this when it adds copied
        /// children. The first two constructors replace it with the caller's collection by
        /// reference.
        /// </summary>
        private ObservableCollection<EquipmentSettingTreeNodeViewModel> _srcNodes = new ObservableCollection<EquipmentSettingTreeNodeViewModel>();

        /// <summary>表示用テキスト</summary>
        private string _text = "";

        /// <summary>決定されたアイコン</summary>
        private Brush _iconSelected;

        /// <summary>レポジトリ登録されている</summary>
        private bool _isRegisted;

        /// <summary>設定済であるか</summary>
        private bool _isSet;

        /// <summary>カメラ選択されたかどうか</summary>
        private bool _isSelected;

        /// <summary>機器種別</summary>
        private EquipmentSettingType _equipmentType;

        /// <summary>カメラモデル</summary>
        private CameraModel _camModel;

        /// <summary>cgi情報</summary>
        private Dictionary<string, Dictionary<string, string>> _cgis;

        /// <summary>カメラにセットされているデータ</summary>
        private Dictionary<string, string> _setDataDic;

        /// <summary>親のノードのID</summary>
        private int _parentNodeId;

        /// <summary>ノードID</summary>
        private int _nodeId;

        /// <summary>DB登録されているフラグ</summary>
        private bool _isDBRegistered;

        /// <summary>非表示を制御する</summary>
        private Visibility _visibility;

        /// <summary>ツリーで展開しているかどうか</summary>
        private bool _isExpanded;

        /// <summary>ツリーコントロールのコンストラクタ</summary>
        /// <param name="icon">アイコン</param>
        /// <param name="text">説明</param>
        /// <param name="nodes">階層にもるノード</param>
        /// <param name="isRegisted">DBに登録されているかそうでないか</param>
        /// <param name="eqSettingInfo">EquipmentSetInfo</param>
        public EquipmentSettingTreeNodeViewModel(Brush icon, Brush iconSelected, string text, bool isRegisted,
            ObservableCollection<EquipmentSettingTreeNodeViewModel> nodes,
            EquipmentSettingDataModel eqSettingInfo, EquipmentSettingType equipmentType, CameraModel camModel, Dictionary<string, string> setDataDic)
        {
            // The child collection passed in is kept as is, not copied, so changes the caller
            // makes to it show up in this node; it must not be null if GetCopy is later called,
            // because GetCopy enumerates it.
            Icon = icon;
            _iconSelected = iconSelected;
            _text = text;
            _isRegisted = isRegisted;
            _srcNodes = nodes;

            // The equipmentType parameter goes only into this private field, while the inherited
            // EquipmentType property is set further down from eqSettingInfo, so the two can hold
            // different values.
            _equipmentType = equipmentType;
            _camModel = camModel;
            _setDataDic = setDataDic;

            // eqSettingInfo is dereferenced at once and must not be null; most values are assigned
            // by reference, so lists and dictionaries such as DicChMicModel or SetDataList stay
            // shared with the source model.
            this.BtnSyncSetting = eqSettingInfo.BtnSyncSetting;
            this.CameraName = eqSettingInfo.CameraName;
            this.ChkSyncTime = eqSettingInfo.ChkSyncTime;
            this.DefaultIPFlg = eqSettingInfo.DefaultIPFlg;
            this.DeviceData = eqSettingInfo.DeviceData;
            this.DicChMicModel = eqSettingInfo.DicChMicModel;
            this.DicMicChannelCh = eqSettingInfo.DicMicChannelCh;
            // EquipmentInfo is cloned so that edits made through this node do not alter the source
            // model's object; a null stays null.
            this.EquipmentInfo = eqSettingInfo.EquipmentInfo != null
              ? (EquipmentModel)eqSettingInfo.EquipmentInfo.Clone()
              : null;
            this.EquipmentType = eqSettingInfo.EquipmentType;
            this.ErrorColor = eqSettingInfo.ErrorColor;
            this.FtpPort = eqSettingInfo.FtpPort;
            this.HttpPort = eqSettingInfo.HttpPort;
            this.InterNetMode = eqSettingInfo.InterNetMode;
            this.SslFlag = eqSettingInfo.SslFlag;
            this.IpAddress = eqSettingInfo.IpAddress;
            this.IsChecked = eqSettingInfo.IsChecked;
            this.MacAddress = eqSettingInfo.MacAddress;
            this.MaxCh = eqSettingInfo.MaxCh;
            this.ModelName = eqSettingInfo.ModelName;
            this.No = eqSettingInfo.No;
            this.NoUserRegist = eqSettingInfo.NoUserRegist;
            this.OffLineFlag = eqSettingInfo.OffLineFlag;
            this.OffLineEquipmentId = eqSettingInfo.OffLineEquipmentId;
            this.OnLineEquipmentId = eqSettingInfo.OnLineEquipmentId;
            // Source keeps a link back to the data model this node was built from.
            this.Source = eqSettingInfo;
            this.Password = eqSettingInfo.Password;
            this.PcMORInfoList = eqSettingInfo.PcMORInfoList;
            this.ProxyFlag = eqSettingInfo.ProxyFlag;
            // RecorderInfo is cloned here in the same way as EquipmentInfo.
            this.RecorderInfo = eqSettingInfo.RecorderInfo != null
                ? (EquipmentModel)eqSettingInfo.RecorderInfo.Clone()
                : null;
            this.Result = eqSettingInfo.Result;
            this.SchView = eqSettingInfo.SchView;
            this.SerialNo = eqSettingInfo.SerialNo;
            this.SetDataList = eqSettingInfo.SetDataList;
            this.TimeSync = eqSettingInfo.TimeSync;
            this.TimeSyncSettingInfo = eqSettingInfo.TimeSyncSettingInfo;
            this.UserName = eqSettingInfo.UserName;
            this.Version = eqSettingInfo.Version;
            this.SecureInfoData = eqSettingInfo.SecureInfoData;
            this.CipherInfoData = eqSettingInfo.CipherInfoData;
            this.IsChangeEquipment = eqSettingInfo.IsChangeEquipment;
            this.Authentication = eqSettingInfo.Authentication;
            this.AuthenticationItem = eqSettingInfo.AuthenticationItem;
            this.IsRecorderSecMode = eqSettingInfo.IsRecorderSecMode;
        }

        /// <summary>ツリーコントロールのコンストラクタ</summary>
        /// <param name="icon">アイコン</param>
        /// <param name="text">説明</param>
        /// <param name="nodes">階層にもるノード</param>
        /// <param name="isRegisted">DBに登録されているかそうでないか</param>
        public EquipmentSettingTreeNodeViewModel(Brush icon, Brush iconSelected, string text, bool isRegisted,
            ObservableCollection<EquipmentSettingTreeNodeViewModel> nodes, CameraModel camModel,
            EquipmentSettingType equipmentType, Dictionary<string, string> setDataDic)
        {
            // Only tree and camera state is set here; every inherited equipment property keeps its
            // default value.
            Icon = icon;
            _iconSelected = iconSelected;
            _text = text;
            _isRegisted = isRegisted;
            _srcNodes = nodes;

            _camModel = camModel;
            _equipmentType = equipmentType;
            _setDataDic = setDataDic;
        }

        /// <summary>親のノード</summary>
        public EquipmentSettingTreeNodeViewModel Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // Assigning the parent raises no change notification; GetCopy sets it on each
                // copied child.
                _parent = value;
            }
        }

        /// <summary>階層にもつカメラツリーノードのソース追加</summary>
        public ObservableCollection<EquipmentSettingTreeNodeViewModel> Nodes
        {
            get
            {
                return _srcNodes;
            }
            set
            {
                // A notification is raised only when a different collection object is assigned;
                // adding or removing items inside the collection is reported by the
                // ObservableCollection's own collection-change events instead.
                if (value != _srcNodes)
                {
                    _srcNodes = value;
                    base.OnPropertyChanged("Nodes");
                }
            }
        }

        /// <summary>決定されたアイコン</summary>
        public Brush IconSelected
        {
            get { return _iconSelected; }
            set
            {
                // This setter notifies on every assignment, even when the value is unchanged.
                _iconSelected = value;
                base.OnPropertyChanged("IconSelected");
            }
        }

        /// <summary>表示用テキスト</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                if (value != _text)
                {
                    _text = value;
                    base.OnPropertyChanged("Text");
                }
            }
        }

        /// <summary>レポジトリ登録かどうか</summary>
        public bool IsRegisted
        {
            get { return _isRegisted; }
            set
            {
                if (value != _isRegisted)
                {
                    _isRegisted = value;
                    base.OnPropertyChanged("IsRegisted");
                }
            }
        }

        /// <summary>設定済であるか</summary>
        public bool IsSet
        {
            get { return _isSet; }
            set
            {
                if (value != _isSet)
                {
                    _isSet = value;
                    base.OnPropertyChanged("IsSet");
                }
            }
        }

        /// <summary>カメラ選択されたかどうか</summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    base.OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>カメラモデル</summary>
        public CameraModel CamModel
        {
            set
            {
                // No PropertyChanged is raised here, nor in the Cgis, SetDataDic, ParentNodeID,
                // NodeID and IsDBRegistered setters, so bound controls do not refresh when these
                // change.
                if (value != _camModel)
                {
                    _camModel = value;
                }
            }
            get
            {
                return _camModel;
            }
        }

        /// <summary>cgi情報</summary>
        public Dictionary<string, Dictionary<string, string>> Cgis
        {
            set
            {
                _cgis = value;
            }
            get
            {
                return _cgis;
            }
        }

        /// <summary>カメラにセットされているデータ</summary>
        public Dictionary<string, string> SetDataDic
        {
            set
            {
                _setDataDic = value;
            }
            get
            {
                return _setDataDic;
            }
        }

        /// <summary>親のノードのID</summary>
        public int ParentNodeID
        {
            set
            {
                _parentNodeId = value;
            }
            get
            {
                return _parentNodeId;
            }
        }

        /// <summary>ノードID</summary>
        public int NodeID
        {
            set
            {
                _nodeId = value;
            }
            get
            {
                return _nodeId;
            }
        }

        /// <summary>DB登録されているフラグ</summary>
        public bool IsDBRegistered
        {
            set
            {
                _isDBRegistered = value;
            }
            get
            {
                return _isDBRegistered;
            }
        }

        /// <summary>非表示を制御する</summary>
        public Visibility visibility
        {
            set
            {
                // The notification uses the lower-case name "visibility", which bindings must
                // match exactly; it fires on every set, unchanged or not.
                _visibility = value;
                OnPropertyChanged("visibility");
            }
            get
            {
                return _visibility;
            }
        }

        /// <summary>ツリーで展開しているかどうか</summary>
        public bool IsExpanded
        {
            set
            {
                // Notifies on every assignment, so setting the same expansion state again still
                // raises the event.
                _isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
            get
            {
                return _isExpanded;
            }
        }

        /// <summary>カメラの展開したかどうかを識別するためのカウンタ</summary>
        public uint ExpandedCount
        {
            // Plain storage with no notification; GetCopy does not copy it, so a copied node
            // starts at 0.
            set; get;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eqSettingInfo">EquipmentSetInfo</param>
        public EquipmentSettingTreeNodeViewModel(EquipmentSettingDataModel eqSettingInfo)
        {
            // eqSettingInfo must not be null; the child list stays the empty collection from the
            // field initializer, and icon, text, camera model and the private equipment type are
            // left unset.
            this.BtnSyncSetting = eqSettingInfo.BtnSyncSetting;
            this.CameraName = eqSettingInfo.CameraName;
            this.ChkSyncTime = eqSettingInfo.ChkSyncTime;
            this.DefaultIPFlg = eqSettingInfo.DefaultIPFlg;
            this.DeviceData = eqSettingInfo.DeviceData;
            this.DicChMicModel = eqSettingInfo.DicChMicModel;
            this.DicMicChannelCh = eqSettingInfo.DicMicChannelCh;
            this.EquipmentInfo = eqSettingInfo.EquipmentInfo != null
                ? (EquipmentModel) eqSettingInfo.EquipmentInfo.Clone()
                : null;
            this.EquipmentType = eqSettingInfo.EquipmentType;
            this.ErrorColor = eqSettingInfo.ErrorColor;
            this.FtpPort = eqSettingInfo.FtpPort;
            this.HttpPort = eqSettingInfo.HttpPort;
            this.InterNetMode = eqSettingInfo.InterNetMode;
            this.SslFlag = eqSettingInfo.SslFlag;
            this.IpAddress = eqSettingInfo.IpAddress;
            this.IsChecked = eqSettingInfo.IsChecked;
            this.MacAddress = eqSettingInfo.MacAddress;
            this.MaxCh = eqSettingInfo.MaxCh;
            this.ModelName = eqSettingInfo.ModelName;
            this.No = eqSettingInfo.No;
            this.NoUserRegist = eqSettingInfo.NoUserRegist;
            this.OffLineFlag = eqSettingInfo.OffLineFlag;
            this.OffLineEquipmentId = eqSettingInfo.OffLineEquipmentId;
            this.OnLineEquipmentId = eqSettingInfo.OnLineEquipmentId;
            this.Source = eqSettingInfo;
            this.Password = eqSettingInfo.Password;
            this.PcMORInfoList = eqSettingInfo.PcMORInfoList;
            this.ProxyFlag = eqSettingInfo.ProxyFlag;
            // Unlike the first constructor, RecorderInfo is assigned by reference here, so this
            // node and the source share one object.
            this.RecorderInfo = eqSettingInfo.RecorderInfo;
            this.Result = eqSettingInfo.Result;
            this.SchView = eqSettingInfo.SchView;
            this.SerialNo = eqSettingInfo.SerialNo;
            this.SetDataList = eqSettingInfo.SetDataList;
            this.TimeSync = eqSettingInfo.TimeSync;
            this.TimeSyncSettingInfo = eqSettingInfo.TimeSyncSettingInfo;
            this.UserName = eqSettingInfo.UserName;
            this.Version = eqSettingInfo.Version;
            this.SecureInfoData = eqSettingInfo.SecureInfoData;
            this.IsChangeEquipment = eqSettingInfo.IsChangeEquipment;
            this.CipherInfoData = eqSettingInfo.CipherInfoData;

            // The DB-registered flag is taken from the source's IsRegistered; the first
            // constructor never sets it and instead stores its isRegisted argument in IsRegisted.
            this.IsDBRegistered = eqSettingInfo.IsRegistered;
            this.Authentication = eqSettingInfo.Authentication;
            this.AuthenticationItem = eqSettingInfo.AuthenticationItem;
            this.IsRecorderSecMode = eqSettingInfo.IsRecorderSecMode;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EquipmentSettingTreeNodeViewModel()
        {
        }

        /// <summary>
        /// ツリーノードのクローンを作成
        /// </summary>
        public EquipmentSettingTreeNodeViewModel GetCopy()
        {
            // The copy is built with the parameterless constructor and an object initializer, so
            // instance._srcNodes is a new empty collection. Source points to this node rather than
            // to this node's Source. CamModel and _camModel each receive a separate clone, and the
            // later _camModel assignment is what the node ends up holding. Parent, IsSet,
            // visibility, IsExpanded and ExpandedCount are not copied. Lists and dictionaries are
            // shared with the original.
            var instance = new EquipmentSettingTreeNodeViewModel
            {
                Icon = Icon,
                IconSelected = IconSelected,
                Text = Text,
                IsRegisted = IsRegisted,
                IsSelected = IsSelected,
                BtnSyncSetting = this.BtnSyncSetting,
                CameraName = this.CameraName,
                CamModel = CamModel != null ? (CameraModel)CamModel.Clone() : null,
                ChkSyncTime = this.ChkSyncTime,
                Cipher = this.Cipher,
                DefaultIPFlg = this.DefaultIPFlg,
                DeviceData = this.DeviceData,
                DicChMicModel = this.DicChMicModel,
                DicMicChannelCh = this.DicMicChannelCh,
                EquipmentInfo = this.EquipmentInfo != null
                    ? (EquipmentModel) this.EquipmentInfo.Clone()
                    : null,
                EquipmentType = this.EquipmentType,
                ErrorColor = this.ErrorColor,
                FtpPort = this.FtpPort,
                HttpPort = this.HttpPort,
                InterNetMode = this.InterNetMode,
                SslFlag = this.SslFlag,
                IpAddress = this.IpAddress,
                IsChecked = this.IsChecked,
                MacAddress = this.MacAddress,
                MaxCh = this.MaxCh,
                ModelName = this.ModelName,
                No = this.No,
                NoUserRegist = this.NoUserRegist,
                OffLineFlag = this.OffLineFlag,
                OffLineEquipmentId = this.OffLineEquipmentId,
                OnLineEquipmentId = this.OnLineEquipmentId,
                Source = this,
                Password = this.Password,
                PcMORInfoList = this.PcMORInfoList,
                ProxyFlag = this.ProxyFlag,
                RecorderInfo = this.RecorderInfo,
                Result = this.Result,
                SchView = this.SchView,
                SerialNo = this.SerialNo,
                SetDataList = this.SetDataList,
                Ssl = this.Ssl,
                TimeSync = this.TimeSync,
                TimeSyncSettingInfo = this.TimeSyncSettingInfo,
                UserName = this.UserName,
                Version = this.Version,
                _equipmentType = this.EquipmentType,
                _camModel = CamModel != null ? (CameraModel)CamModel.Clone() : null,
                SetDataDic = this.SetDataDic,
                Cgis = this.Cgis,
                ParentNodeID = this.ParentNodeID,
                NodeID = this.NodeID,
                IsDBRegistered = this.IsDBRegistered,
                IsChangeEquipment = this.IsChangeEquipment,
                SecureInfoData = this.SecureInfoData,
                CipherInfoData = this.CipherInfoData,
                Authentication = this.Authentication,
                AuthenticationItem = this.AuthenticationItem,
                IsRecorderSecMode = this.IsRecorderSecMode
            };

            // Each child is copied by a recursive call, so the whole subtree is rebuilt; the tree
            // must have no cycles, because one would make the recursion unbounded. Example: a root
            // with two children, each having one child, yields five new nodes.
            foreach (EquipmentSettingTreeNodeViewModel tmp in _srcNodes)
            {
                EquipmentSettingTreeNodeViewModel addInst = tmp.GetCopy();
                // The copied child points to the new parent rather than to the original, so the
                // copied subtree stays consistent; the root copy's own Parent stays null.
                addInst.Parent = instance;
                // The child is added through the field, so no Nodes notification is raised; the
                // collection itself still raises its collection-change event.
                instance._srcNodes.Add(addInst);
            }

            return instance;
        }
    }
}
