/*
 * Builds the view model for one node of a checkable device tree on the advanced settings screen,
 * wrapping the equipment data held by the base tree node. Each node keeps a link to its parent and
 * a list of child nodes. Setting IsChecked pushes the new state down to the visible children and
 * up to the parent, with a private IsEdit flag stopping the upward call from echoing back down.
 * IsChildVisible hides children by moving them into a second list and restores them later. GetCopy
 * makes a recursive copy of a node and its subtree, re-linking each copied child to the copied
 * parent.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    public class AdvancedSettingTreeNodeViewModel : EquipmentSettingTreeNodeViewModel
    {
        /// <summary>
        /// Upward link used by IsChecked. It stays null for a root node, and only the Parent setter
        /// or GetCopy assigns it.
        /// </summary>
        private AdvancedSettingTreeNodeViewModel _parent = null;
        private ObservableCollection<AdvancedSettingTreeNodeViewModel> _srcNodes = new ObservableCollection<AdvancedSettingTreeNodeViewModel>();
        /// <summary>
        /// Holds the children while IsChildVisible is false, so Nodes shows an empty list without
        /// losing the subtree.
        /// </summary>
        private ObservableCollection<AdvancedSettingTreeNodeViewModel> _dummyNodes = new ObservableCollection<AdvancedSettingTreeNodeViewModel>();
        private AdvancedSettingViewModel _vm = null;
        private bool _isChecked = false;
        private bool _isChildVisible = true;

        private bool _versionErr = false;
        private bool _standbyErr = false;
        #region プロパティ


        public AdvancedSettingTreeNodeViewModel Parent
        {
            get { return _parent; }
            set { this._parent = value; }
        }
        /// <summary>
        /// Returns only the visible children. Hidden ones sit in _dummyNodes and are reached by
        /// neither IsChecked nor this getter.
        /// </summary>
        public ObservableCollection<AdvancedSettingTreeNodeViewModel> Nodes
        {
            get
            {
                return _srcNodes;
            }

            set
            {
                // Replaces the visible list instance only, and leaves _dummyNodes as it is.
                _srcNodes = value;
                OnPropertyChanged("Nodes");
            }
        }
        /// <summary>
        /// 機器の表示用機種名（ModelName）
        /// </summary>
        public string DispCatalogName
        {
            get { return this.ModelName; }
        }

        public AdvancedSettingViewModel AdvancedViewModel
        {
            get { return _vm; }
            set 
            {
                _vm = value;
                OnPropertyChanged("AdvancedViewModel");
            }
        }

        /// <summary>
        /// The check state spreads both ways. A checked node checks its parent. An unchecked node
        /// clears its parent only when no visible sibling is still checked. The parent's own setter
        /// then repeats this one level higher, up to the root.
        /// </summary>
        public bool IsChecked {
            get { return _isChecked; }
            set 
            {      
                _isChecked = value;

                if (this._parent != null)
                {
                    if (_isChecked)
                    {
                        SetParentCheckState(true);
                    }
                    else
                    {
                        //一つでもIDが見つかったら親をそのまま
                        bool isCheck = false;
                        // By now this node's _isChecked is already false, so only its siblings can
                        // keep the parent checked. For example, with siblings A (checked) and B,
                        // unchecking B leaves the parent checked.
                        foreach (var item in this._parent.Nodes)
                        {
                            if (item.IsChecked)
                                isCheck = true;
                        }

                        if (!isCheck)
                        {
                            SetParentCheckState(false);
                        }
                    }

                }

                // IsEdit is true only while SetParentCheckState is running. That stops a child's
                // upward update from re-applying the parent's value to every sibling.
                if (!this.IsEdit)
                {
                    // Each child's setter calls back into SetParentCheckState on this node. It
                    // re-enters this setter with the same value but with IsEdit set, so the
                    // cascade does not loop.
                    foreach (var item in _srcNodes)
                    {
                        item.IsChecked = value;
                    }
                }

                // Raised on every assignment, even when the value is unchanged, including the
                // re-entrant calls made by child nodes.
                OnPropertyChanged("IsChecked");
            }
        }
        public bool VersionErr
        {
            get { return _versionErr; }
            set { this._versionErr = value; }
        }
        public bool StandbyErr
        {
            get { return _standbyErr; }
            set { this._standbyErr = value; }
        }


        public bool IsChildVisible
        {
            get { return _isChildVisible; }
            set 
            {
                // Setting the current value again does nothing, so children are never moved twice
                // or duplicated.
                if (_isChildVisible != value)
                {
                    _isChildVisible = value;
                    if (!_isChildVisible)
                    {
                        foreach (var item in this._srcNodes)
                        {
                            _dummyNodes.Add(item);
                        }
                        // The same collection instance is emptied rather than replaced, so
                        // anything bound to Nodes sees the removals. No property change is raised
                        // for IsChildVisible itself.
                        _srcNodes.Clear();
                    }
                    else
                    {
                        foreach (var item in this._dummyNodes)
                        {
                            _srcNodes.Add(item);
                        }
                        _dummyNodes.Clear();
                    }
                }
                
            }
        }


        /// <summary>
        /// A private flag, set only by SetParentCheckState on a parent, that turns off the downward
        /// cascade for one assignment.
        /// </summary>
        private bool IsEdit
        {
            get;
            set;
        }


        public bool IsSecureActivate
        {
            get;
            set;
        }


        public bool IsSecure
        {
            get;
            set;
        }


        /// <summary>
        /// Holds the HTTPS port. Every constructor defaults it to 443 unless SecureInfoData
        /// supplies a value.
        /// </summary>
        public int securePort
        {
            get;
            set;
        }

        #endregion

        public bool IsEditSchedule
        {
            get;
            set;
        }

        public AdvancedSettingTreeNodeViewModel(EquipmentSettingTreeNodeViewModel baseViewModel)
            : base(baseViewModel.Icon as System.Windows.Media.Brush,
                      baseViewModel.IconSelected,
                      baseViewModel.Text,
                      baseViewModel.IsRegisted,
                      baseViewModel.Nodes,
                      baseViewModel,
                      baseViewModel.EquipmentType,
                      baseViewModel.CamModel,
                      baseViewModel.SetDataDic)
        {
            // The base constructor call does not carry these two values over, so they are copied
            // here. IsRegistered from the source becomes IsDBRegistered.
            this.NodeID = baseViewModel.NodeID;
            this.IsDBRegistered = baseViewModel.IsRegistered;

            this.IsSecureActivate = false;
            this.IsSecure = false;
            this.securePort = 443;
        }

        public AdvancedSettingTreeNodeViewModel(EquipmentSettingDataModel eqSettingInfo)
            : base(eqSettingInfo)
        {
            // プロパティ設定の High Secure が有効である（ライセンスアクティベーションを受けた）かどうか判定
            if (eqSettingInfo.SecureInfoData != null)
            {
                // The feature counts as activated only when at least one license is recorded. Zero
                // or a negative count leaves it off.
                if (eqSettingInfo.SecureInfoData.TotalLicenses <= 0)
                {
                    this.IsSecureActivate = false;
                }
                else
                {
                    this.IsSecureActivate = true;
                }
                // The connection mode and port come from the secure info even when no license is
                // active.
                this.IsSecure = eqSettingInfo.SecureInfoData.SecConnectionBool;
                this.securePort = eqSettingInfo.SecureInfoData.SecHttpsPort;
            }
            else
            {
                this.IsSecureActivate = false;
                this.IsSecure = false;
                this.securePort = 443;
                  
            }
        }

        /// <summary>
        /// Used by GetCopy, whose object initializer then fills in every property.
        /// </summary>
        public AdvancedSettingTreeNodeViewModel()
        {
            this.IsSecureActivate = false;
            this.IsSecure = false;
            this.securePort = 443;
        }

        /// <summary>
        /// Copies CamModel, EquipmentInfo, AdvancedViewModel and SchView through their own copy
        /// methods. The remaining references, such as DeviceData and SetDataDic, are shared with
        /// this node. Source points back to the original.
        /// </summary>
        public AdvancedSettingTreeNodeViewModel GetCopy()
        {
            // In the initializer, IsChecked is set while the new node has no parent and no
            // children, so nothing cascades. Setting IsChildVisible to false here only flips the
            // flag, because both lists are still empty.
            AdvancedSettingTreeNodeViewModel model = new AdvancedSettingTreeNodeViewModel()
            {
                Icon = this.Icon,
                IconSelected = this.IconSelected,
                Text = this.Text,
                IsRegisted = this.IsRegisted,
                AdvancedViewModel = this.AdvancedViewModel == null ? null : this.AdvancedViewModel.GetCopy(),
                BtnSyncSetting = this.BtnSyncSetting,
                CameraName = this.CameraName,
                CamModel = this.CamModel == null ? null : (this.CamModel.Clone() as Logic.DataModel.OperationDataModel.CameraModel),
                ChkSyncTime = this.ChkSyncTime,
                Cipher = this.Cipher,
                DefaultIPFlg = this.DefaultIPFlg,
                DeviceData = this.DeviceData,
                DicChMicModel = this.DicChMicModel,
                DicMicChannelCh = this.DicMicChannelCh,
                EquipmentInfo = this.EquipmentInfo == null ? null : (this.EquipmentInfo.Clone() as Logic.DataModel.OperationDataModel.EquipmentModel),
                EquipmentType = this.EquipmentType,
                ErrorColor = this.ErrorColor,
                FtpPort = this.FtpPort,
                HttpPort = this.HttpPort,
                InterNetMode = this.InterNetMode,
                SslFlag = this.SslFlag,
                IpAddress = this.IpAddress,
                IsChecked = this.IsChecked,
                IsChildVisible = this.IsChildVisible,
                IsSelected = this.IsSelected,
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
                SchView = this.SchView == null ? null : this.SchView.GetCopy(),
                SerialNo = this.SerialNo,
                SetDataList = this.SetDataList,
                Ssl = this.Ssl,
                TimeSync = this.TimeSync,
                TimeSyncSettingInfo = this.TimeSyncSettingInfo,
                UserName = this.UserName,
                Version = this.Version,

                SetDataDic = this.SetDataDic,
                Cgis = this.Cgis,
                ParentNodeID = this.ParentNodeID,
                NodeID = this.NodeID,
                IsDBRegistered = this.IsDBRegistered,
                SecureInfoData = this.SecureInfoData,
                CipherInfoData = this.CipherInfoData,
                IsChangeEquipment = this.IsChangeEquipment,

                IsSecureActivate = this.IsSecureActivate,
                IsSecure = this.IsSecure,
                securePort = this.securePort,

                IsEditSchedule = this.IsEditSchedule,

                Authentication = this.Authentication,
                AuthenticationItem = this.AuthenticationItem,
                IsRecorderSecMode = this.IsRecorderSecMode

            };

            // Children are copied into the same list they occupy here, so the visible and hidden
            // split is kept without toggling IsChildVisible.
            foreach (var node in this._srcNodes)
            {
                AdvancedSettingTreeNodeViewModel copy = node.GetCopy();
                // Parent is assigned after the child's own copy is built, so the check state set
                // during that copy does not reach the new parent.
                copy.Parent = model;
                model._srcNodes.Add(copy);
            }
            foreach (var node in this._dummyNodes)
            {
                AdvancedSettingTreeNodeViewModel copy = node.GetCopy();
                copy.Parent = model;
                model._dummyNodes.Add(copy);
            }
            return model;
        }

        /// <summary>
        /// Requires _parent to be non-null. IsChecked only calls this after checking that it is.
        /// </summary>
        private void SetParentCheckState(bool isChecked)
        {
            // Setting IsEdit first keeps the parent from pushing the value back down to all its
            // children. Resetting it afterwards restores normal cascading for later user clicks.
            this._parent.IsEdit = true;
            this._parent.IsChecked = isChecked;
            this._parent.IsEdit = false;

        }

                    
    }
}
