/*
 * Holds one SMART item row of the HDD information filter. ID and ItemName are plain properties set
 * when the row is built. DispCheckStatus raises PropertyChanged when set, so a bound view follows
 * the display choice.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// HDD情報一覧に表示するSMART項目の1行
    /// </summary>
    public class HDDFilterIDItemData : INotifyPropertyChanged
    {
        /// <summary>
        /// False until set, though the filter view model builds every row with true.
        /// </summary>
        private bool _dispCheckStatus;

        /// <summary>
        /// SMART項目ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// SMART項目名
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 表示する
        /// </summary>
        public bool DispCheckStatus
        {
            get
            {
                return _dispCheckStatus;
            }
            set
            {
                _dispCheckStatus = value;
                // Notifies as "DispCheckStatus" on every set, even when the value is unchanged.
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
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
