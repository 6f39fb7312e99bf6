/*
 * Holds the display conditions for the recorder HDD information list. A lazily created shared
 * instance holds the current conditions, and the public copy constructor makes an independent copy
 * for editing. Each boolean is a separate notifying flag, and nothing here keeps the threshold
 * flags or the disk flags mutually exclusive, so any exclusivity comes from how callers set them.
 * The shared instance starts with IsViewAll and IsAllDisks true and every SMART item from
 * HDDSmartInfoXmlManager shown. A copy duplicates both the flags and the item objects, so editing
 * it leaves the shared instance as it was.
 */
using Lorvolin.Bus.Asx.FW.Common;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// レコーダーHDD情報の表示条件(表示するSMART項目、しきい値、対象HDD) ViewModel
    /// </summary>
    public class HDDFilterringSettingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created on the first read of Instance and then kept; nothing in this class replaces or
        /// resets it.
        /// </summary>
        private static HDDFilterringSettingViewModel _instance;

        /// <summary>
        /// These two defaults mean a fresh instance shows every item on every disk. All other flags
        /// start false.
        /// </summary>
        private bool _isViewAll = true;
        private bool _isThreshold1;
        private bool _isThreshold2;
        private bool _isThresholdAll;
        private bool _isAllDisks = true;
        private bool _isMainDiskOnly;
        private bool _isFullExtension;
        private bool _isExtension1Only;
        private bool _isExtension2Only;
        private bool _isExtension3Only;
        private bool _isExtension4Only;
        private bool _isExtension5Only;

        /// <summary>
        /// 表示中の条件
        /// </summary>
        public static HDDFilterringSettingViewModel Instance
        {
            get
            {
                // Lazy creation means the SMART item list is read from HDDSmartInfoXmlManager at
                // first use rather than at program start.
                if (_instance == null)
                {
                    _instance = new HDDFilterringSettingViewModel();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 全て表示
        /// </summary>
        public bool IsViewAll
        {
            get
            {
                return _isViewAll;
            }
            set
            {
                // Setting this flag does not clear the threshold flags; each flag is stored on its
                // own.
                _isViewAll = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// しきい値1を超えたもの
        /// </summary>
        public bool IsThreshold1
        {
            get
            {
                return _isThreshold1;
            }
            set
            {
                _isThreshold1 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// しきい値2を超えたもの
        /// </summary>
        public bool IsThreshold2
        {
            get
            {
                return _isThreshold2;
            }
            set
            {
                _isThreshold2 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// しきい値を超えたもの全て
        /// </summary>
        public bool IsThresholdAll
        {
            get
            {
                return _isThresholdAll;
            }
            set
            {
                // Independent of IsThreshold1 and IsThreshold2; setting it changes neither of
                // them.
                _isThresholdAll = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 全てのHDD
        /// </summary>
        public bool IsAllDisks
        {
            get
            {
                return _isAllDisks;
            }
            set
            {
                // Setting it true does not clear IsMainDiskOnly or the extension flags; callers
                // must keep them consistent.
                _isAllDisks = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 本体HDDのみ
        /// </summary>
        public bool IsMainDiskOnly
        {
            get
            {
                return _isMainDiskOnly;
            }
            set
            {
                _isMainDiskOnly = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 増設HDD全て
        /// </summary>
        public bool IsFullExtension
        {
            get
            {
                return _isFullExtension;
            }
            set
            {
                // Independent of the five IsExtensionNOnly flags; setting it changes none of them.
                _isFullExtension = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 増設1のみ
        /// </summary>
        public bool IsExtension1Only
        {
            get
            {
                return _isExtension1Only;
            }
            set
            {
                _isExtension1Only = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 増設2のみ
        /// </summary>
        public bool IsExtension2Only
        {
            get
            {
                return _isExtension2Only;
            }
            set
            {
                _isExtension2Only = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 増設3のみ
        /// </summary>
        public bool IsExtension3Only
        {
            get
            {
                return _isExtension3Only;
            }
            set
            {
                _isExtension3Only = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 増設4のみ
        /// </summary>
        public bool IsExtension4Only
        {
            get
            {
                return _isExtension4Only;
            }
            set
            {
                _isExtension4Only = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 増設5のみ
        /// </summary>
        public bool IsExtension5Only
        {
            get
            {
                return _isExtension5Only;
            }
            set
            {
                // Last of the five per-extension flags, which are numbered 1 to 5 with no flag for
                // any further extension.
                _isExtension5Only = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 表示するSMART項目
        /// </summary>
        public ObservableCollection<HDDFilterIDItemData> HDDFilterIDItemDataCollection { get; set; }

        /// <summary>
        /// コンストラクタ: SMART項目定義の全項目を表示する
        /// </summary>
        private HDDFilterringSettingViewModel()
        {
            // Builds one row per IdItemNameList entry, in the list's order, taking ID from the key
            // and name from the value, with every row set to display. An empty list gives an empty
            // collection.
            HDDFilterIDItemDataCollection = new ObservableCollection<HDDFilterIDItemData>(
                HDDSmartInfoXmlManager.Instance.IdItemNameList.Select(
                    pair => new HDDFilterIDItemData { ID = pair.Key, ItemName = pair.Value, DispCheckStatus = true }));
        }

        /// <summary>
        /// コピーコンストラクタ(設定画面で編集する写し、SMART項目も写しを持つ)
        /// </summary>
        /// <param name="source">元の条件</param>
        public HDDFilterringSettingViewModel(HDDFilterringSettingViewModel source)
        {
            // Copies straight into the backing fields, so building the copy raises no
            // PropertyChanged.
            _isViewAll = source.IsViewAll;
            _isThreshold1 = source.IsThreshold1;
            _isThreshold2 = source.IsThreshold2;
            _isThresholdAll = source.IsThresholdAll;
            _isAllDisks = source.IsAllDisks;
            _isMainDiskOnly = source.IsMainDiskOnly;
            _isFullExtension = source.IsFullExtension;
            _isExtension1Only = source.IsExtension1Only;
            _isExtension2Only = source.IsExtension2Only;
            _isExtension3Only = source.IsExtension3Only;
            _isExtension4Only = source.IsExtension4Only;
            _isExtension5Only = source.IsExtension5Only;
            // New HDDFilterIDItemData objects are created, so toggling DispCheckStatus in the copy
            // does not touch the source's rows. A null source or a null source collection throws
            // here.
            HDDFilterIDItemDataCollection = new ObservableCollection<HDDFilterIDItemData>(
                source.HDDFilterIDItemDataCollection.Select(
                    item => new HDDFilterIDItemData { ID = item.ID, ItemName = item.ItemName, DispCheckStatus = item.DispCheckStatus }));
        }

        //プロパティ変更通知
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// プロパティ変更通知メソッド
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The ?. skips raising when nothing is subscribed, as with the copy that a settings
            // screen holds before binding.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
