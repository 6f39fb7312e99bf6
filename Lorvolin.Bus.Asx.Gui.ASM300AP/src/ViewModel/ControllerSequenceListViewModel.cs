/*
 * Represents one row of a controller sequence list: a sequence ID, number, display number and
 * name, the underlying sequence setting model, and an edit-state flag. SequenceID,
 * DispSequenceNum, SequenceName and IsNotEdit notify on every assignment, with no equality check.
 * SequenceNum and SequenceData are plain auto-properties that raise nothing.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// コントローラのシーケンスリスト ViewModel
    /// </summary>
    public class ControllerSequenceListViewModel : INotifyPropertyChanged
    {
        private int _sequenceID;
        private bool _isNotEdit;

        /// <summary>
        /// シーケンスID
        /// </summary>
        public int SequenceID
        {
            get
            {
                return _sequenceID;
            }
            set
            {
                _sequenceID = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// シーケンス番号
        /// </summary>
        public int SequenceNum
        {
            // SequenceNum raises no notification, and this class does not derive DispSequenceNum
            // from it, so the two are set separately.
            get; set;
        }
        /// <summary>
        /// 表示シーケンス番号
        /// </summary>
        private string _dispSequenceNum = string.Empty;
        public string DispSequenceNum
        {
            get
            {
                return _dispSequenceNum;
            }
            set
            {
                _dispSequenceNum = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// シーケンス名
        /// </summary>
        private string _sequenceName = string.Empty;
        public string SequenceName
        {
            get
            {
                return _sequenceName;
            }
            set
            {
                _sequenceName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// シーケンスデータ
        /// </summary>
        public ControllerSequenceNumberSettingModel SequenceData { get; set; }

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
        public ControllerSequenceListViewModel() : base()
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
