/*
 * Holds one row of the external-link sequence list for data binding. SequenceID, DispSequenceNum,
 * SequenceName and IsNotEdit notify through PropertyChanged when set. SequenceNum and SequenceData
 * are plain auto-properties with no notification, so changes to them do not reach a bound view.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 外部連携のシーケンスリスト ViewModel
    /// </summary>
    public class ExternalSequenceListViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for SequenceID, left at 0 until set.
        /// </summary>
        private int _sequenceID;
        /// <summary>
        /// Empty strings, not null, so a fresh row binds to blank text.
        /// </summary>
        private string _dispSequenceNum = string.Empty;
        private string _sequenceName = string.Empty;

        /// <summary>
        /// Starts false, the editing state by the property's meaning.
        /// </summary>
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
                // The name "SequenceID" comes from CallerMemberName. The event is raised even for
                // an unchanged value.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// シーケンス番号
        /// </summary>
        public int SequenceNum { get; set; }

        /// <summary>
        /// 表示シーケンス番号
        /// </summary>
        public string DispSequenceNum
        {
            get
            {
                return _dispSequenceNum;
            }
            set
            {
                _dispSequenceNum = value;
                // The display text is stored as passed; it is not derived from SequenceNum here.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// シーケンス名
        /// </summary>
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
        public ExternalSequenceNumberSettingModel SequenceData { get; set; }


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
                // Notifies on every set, so bound controls follow each change of edit state.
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
            // The ?. makes the call a no-op when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
