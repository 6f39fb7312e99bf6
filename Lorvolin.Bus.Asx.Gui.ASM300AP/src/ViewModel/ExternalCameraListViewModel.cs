/*
 * Holds one row of the external-link camera list for data binding. CameraID, DispCameraNum,
 * EquipmentName, CameraName and IsNotEdit notify through PropertyChanged when set. CameraNum and
 * CameraData are plain auto-properties without notification, so changing them does not refresh a
 * bound view.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 外部連携のカメラリスト ViewModel
    /// </summary>
    public class ExternalCameraListViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for CameraID, 0 until first set.
        /// </summary>
        private int _cameraID;
        /// <summary>
        /// Text fields start as empty strings rather than null, so a fresh row binds as blanks.
        /// </summary>
        private string _dispCameraNum = string.Empty;
        private string _equipmentName = string.Empty;
        private string _cameraName = string.Empty;

        /// <summary>
        /// False until set, meaning the row starts in the editing state by the property's meaning.
        /// </summary>
        private bool _isNotEdit;

        /// <summary>
        /// カメラID
        /// </summary>
        public int CameraID
        {
            get
            {
                return _cameraID;
            }
            set
            {
                _cameraID = value;
                // Raises PropertyChanged named "CameraID" through CallerMemberName. There is no
                // equality check, so setting the same value still notifies.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// カメラ番号
        /// </summary>
        public int CameraNum { get; set; }

        /// <summary>
        /// 表示カメラ番号
        /// </summary>
        public string DispCameraNum
        {
            get
            {
                return _dispCameraNum;
            }
            set
            {
                _dispCameraNum = value;
                // The display text is stored as passed; nothing here derives it from CameraNum.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 機器名
        /// </summary>
        public string EquipmentName
        {
            get
            {
                return _equipmentName;
            }
            set
            {
                _equipmentName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// カメラ名
        /// </summary>
        public string CameraName
        {
            get
            {
                return _cameraName;
            }
            set
            {
                _cameraName = value;
                // A null value is stored as is, replacing the empty-string default.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// カメラデータ
        /// </summary>
        public ExternalCameraNumberSettingModel CameraData { get; set; }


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
                // Every set notifies, so bindings on the edit state follow each change.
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
            // The ?. skips the call when nothing is subscribed, so setting properties before
            // binding is harmless.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
