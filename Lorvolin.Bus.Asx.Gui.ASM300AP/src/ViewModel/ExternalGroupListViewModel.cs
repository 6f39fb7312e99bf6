/*
 * Holds one row of the external-link group list for data binding. GroupID, DispGroupNum, GroupName
 * and IsNotEdit raise PropertyChanged when set. GroupNum and GroupData are plain auto-properties,
 * so the view is not told when they change.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 外部連携のグループリスト ViewModel
    /// </summary>
    public class ExternalGroupListViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for GroupID; it is 0 until assigned.
        /// </summary>
        private int _groupID;
        /// <summary>
        /// Starts as an empty string rather than null, so a new row shows blank text.
        /// </summary>
        private string _dispGroupNum = string.Empty;
        private string _groupName = string.Empty;

        /// <summary>
        /// False by default, which by the property's meaning is editable.
        /// </summary>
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
                // CallerMemberName supplies "GroupID". The event fires even if the value did not
                // change.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// グループ番号
        /// </summary>
        public int GroupNum { get; set; }

        /// <summary>
        /// 表示グループ番号
        /// </summary>
        public string DispGroupNum
        {
            get
            {
                return _dispGroupNum;
            }
            set
            {
                _dispGroupNum = value;
                // Stored as given, with no link to GroupNum enforced here.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// グループ名
        /// </summary>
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
        public ExternalGroupNumberSettingModel GroupData { get; set; }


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
                // Each set notifies, so bound controls follow the edit state.
                OnPropertyChanged();
            }
        }

        //プロパティ変更通知
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// プロパティ変更通知メソッド
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // No handler attached means no call, so sets made before binding do nothing more than
            // store the value.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
