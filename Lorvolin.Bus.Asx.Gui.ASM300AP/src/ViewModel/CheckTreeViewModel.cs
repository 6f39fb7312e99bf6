/*
 * Models one node of a check-box tree view. It holds display settings (an icon for each
 * selected/expanded combination, title, font, colour and visibility), the IDs of the item it
 * stands for, and a check state kept consistent with its Parent and Items. Checking a node checks
 * its ancestors. Unchecking a node clears its parent once no node in the parent's Items is
 * checked. Unless the node is being updated from a child, its new state is pushed down to all its
 * children. The private IsEdit flag, raised around the parent update in SetParentCheckState, stops
 * that parent update from flowing back down over its other children.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// チェックボックス ツリービュー表示用コントロールのViewModel
    /// </summary>
    public class CheckTreeViewModel : INotifyPropertyChanged
    {
        private Brush _icon;
        private Brush _iconSelected;
        private Brush _iconExpanded;
        private Brush _iconSelectionExpanded;
        private bool _isError;
        private bool _isOffline;
        private bool _isSelected;
        private bool _isExpanded;
        private bool _isChecked;
        private Visibility _visibility;

        /// <summary>
        /// These are public delegate fields, so assigning one replaces any earlier handler. Only
        /// CheckChangeEvent is invoked in this class.
        /// </summary>
        public MouseButtonEventHandler ItemMouseLeftButtonDownEvent;
        public MouseButtonEventHandler ItemMouseLeftButtonUpEvent;
        public RoutedEventHandler CheckChangeEvent;

        /// <summary>
        /// アイコン(未選択・未展開)
        /// </summary>
        public Brush Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// アイコン(選択中・未展開)
        /// </summary>
        public Brush IconSelected
        {
            get
            {
                return _iconSelected;
            }
            set
            {
                _iconSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// アイコン(未選択・展開)
        /// </summary>
        public Brush IconExpanded
        {
            get
            {
                return _iconExpanded;
            }
            set
            {
                _iconExpanded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// アイコン(選択中・展開)
        /// </summary>
        public Brush IconSelectionExpanded
        {
            get
            {
                return _iconSelectionExpanded;
            }
            set
            {
                _iconSelectionExpanded = value;
                OnPropertyChanged();
            }

        }

        /// <summary>
        /// タイトル
        /// </summary>
        private string _title = string.Empty;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// フォントサイズ
        /// </summary>
        private double _fontSize = ResourceAssistant.GetSmallFontSize();
        /// <summary>
        /// The default size is read from resources when each node is constructed.
        /// </summary>
        public double FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// フォント太さ
        /// </summary>
        private FontWeight _fontWeight = FontWeights.Regular;
        public FontWeight FontWeight
        {
            get
            {
                return _fontWeight;
            }
            set
            {
                _fontWeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        private Brush _foreground = Brushes.White;
        public Brush Foreground
        {
            get
            {
                return _foreground;
            }
            set
            {
                _foreground = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// IsError and IsOffline are only stored and notified; the check logic does not read them.
        /// </summary>
        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                _isError = value;
                OnPropertyChanged();
            }
        }

        public bool IsOffline
        {
            get
            {
                return _isOffline;
            }
            set
            {
                _isOffline = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
                OnPropertyChanged();
            }
        }

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // CheckChangeEvent fires only on an actual change. The parent and child updates
                // below run on every assignment, so re-asserting the same value still
                // re-synchronises the tree.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    CheckChangeEvent?.Invoke(this, new RoutedEventArgs());
                }
                if (Parent != null)
                {
                    // For example, in a tree R > P > {A, B}, setting A true sets P true through
                    // SetParentCheckState. P's own setter then checks R, but P skips pushing to
                    // its children because IsEdit is set, so B stays unchecked.
                    if (_isChecked)
                    {
                        SetParentCheckState(true);
                    }
                    else
                    {
                        // This scans all of the parent's Items, so the parent is cleared only if
                        // none is checked. With A and B under P, unchecking A while B is checked
                        // leaves P checked.
                        bool isCheckExist = false;

                        foreach (CheckTreeViewModel tree in Parent.Items)
                        {
                            if (tree.IsChecked)
                            {
                                isCheckExist = true;
                            }
                        }

                        if (!isCheckExist)
                        {
                            SetParentCheckState(false);
                        }
                    }
                }

                // The value is pushed to every child unless this node is being set from a child.
                // Each child calls back into this node through SetParentCheckState, which
                // re-enters this setter with IsEdit set, so that call notifies but does not push
                // down again. With false, the parent is cleared only at the last child, because
                // earlier children's scans still find later siblings checked.
                if (!IsEdit)
                {
                    foreach (CheckTreeViewModel node in _items)
                    {
                        node.IsChecked = value;
                    }
                }
                // Notification is raised on every assignment, after the parent and children have
                // been updated.
                OnPropertyChanged();
            }
        }

        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                OnPropertyChanged();
            }

        }

        /// <summary>
        /// Items defaults to an empty collection. Nothing in this class sets Parent on the
        /// children, so Parent must be assigned separately for checks to propagate upward.
        /// </summary>
        private ObservableCollection<CheckTreeViewModel> _items = new ObservableCollection<CheckTreeViewModel>();
        public ObservableCollection<CheckTreeViewModel> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Parent is null for a root node, which is where upward check propagation stops.
        /// </summary>
        public CheckTreeViewModel Parent
        {
            get;
            set;
        }

        /// <summary>
        /// 表示アイテムに対応する機器のID
        /// </summary>
        public int EquipmentID
        {
            get; set;
        }

        /// <summary>
        /// 表示アイテムに対応するカメラのID
        /// </summary>
        public int CameraID
        {
            get; set;
        }

        /// <summary>
        /// 表示アイテムに対応するグループのID
        /// </summary>
        public int GroupID
        {
            get; set;
        }

        /// <summary>
        /// 表示アイテムに対応するシーケンスのID
        /// </summary>
        public int SequenceID
        {
            get; set;
        }

        /// <summary>
        /// 表示アイテムに対応するマップのID
        /// </summary>
        public int MapID
        {
            get; set;
        }

        /// <summary>
        /// 表示アイテムに対応するカメラのID
        /// </summary>
        public int ID
        {
            get; set;
        }

        public string GUID
        {
            get; set;
        }

        public int AiPrivacyGuardChain
        {
            get; set;
        }

        public bool Talvato
        {
            get; set;
        }

        public CameraGroupModel GroupInfo
        {
            get; set;
        }

        public SequenceListModel SequenceInfo
        {
            get; set;
        }

        public MapMonitorInfoModel MapInfo
        {
            get; set;
        }

        public object Tag
        {
            get; set;
        }

        public uint ExpandedCount
        {
            get; set;
        }

        // 編集中の場合、true
        private bool IsEdit
        {
            get; set;
        }

        private void SetParentCheckState(bool isChecked)
        {
            // IsEdit is set around the assignment so that the parent's setter updates its own
            // ancestors but does not overwrite its other children with this value.
            Parent.IsEdit = true;
            Parent.IsChecked = isChecked;
            Parent.IsEdit = false;
        }

        //プロパティ変更通知
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// プロパティ変更通知メソッド
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
