/*
 * Represents one row of a controller group list: a group ID, number, display number and name, the
 * underlying group setting model, and an edit-state flag. GroupID, DispGroupNum, GroupName and
 * IsNotEdit notify on every assignment, with no equality check. GroupNum and GroupData are plain
 * auto-properties that raise nothing.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// コントローラのグループリスト ViewModel
    /// </summary>
    public class ControllerGroupListViewModel : INotifyPropertyChanged
    {
        private int _groupID;
        private bool _isNotEdit;

        /// <summary>
        /// グループID
        /// </summary>
        public int GroupID
        {
            get
            {
                return _groupID;
            }
            set
            {
                _groupID = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// グループ番号
        /// </summary>
        public int GroupNum
        {
            // GroupNum raises no notification, and this class does not derive DispGroupNum from
            // it, so the two are set separately.
            get; set;
        }
        /// <summary>
        /// 表示グループ番号
        /// </summary>
        private string _dispGroupNum = string.Empty;
        public string DispGroupNum
        {
            get
            {
                return _dispGroupNum;
            }
            set
            {
                _dispGroupNum = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// グループ名
        /// </summary>
        private string _groupName = string.Empty;
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// グループデータ
        /// </summary>
        public ControllerGroupNumberSettingModel GroupData { get; set; }

        /// <summary>
        /// 編集状態
        /// true：非編集、false：編集
        /// </summary>
        public bool IsNotEdit
        {
            get
            {
                return _isNotEdit;
            }
            set
            {
                _isNotEdit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControllerGroupListViewModel() : base()
        {
            // The field is written directly, so no notification is raised. Each row starts with
            // IsNotEdit false, which the flag's own comment defines as the editing state.
            _isNotEdit = false;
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
