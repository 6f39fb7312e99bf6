/*
 * Holds one camera's editable settings for binding: address, model, title, a message text, and a
 * message flag chosen from a fixed list of options. Every setter raises PropertyChanged through
 * OnPropertyChanged using the caller's name, with no equality check, so assigning the same value
 * still notifies.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    public class CameraSettingViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The options are filled in the order "On", "Off", "--". DisplayMessageFlag starts null,
        /// so no option is selected until one is assigned.
        /// </summary>
        public CameraSettingViewModel()
        {
            _displayMessageFlags = new List<string>();
            _displayMessageFlags.Add("On");
            _displayMessageFlags.Add("Off");
            _displayMessageFlags.Add("--");
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// The text fields start as empty strings rather than null, so bound text shows blank.
        /// </summary>
        private string _ipAddress = "";
        public string IPAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
                this.OnPropertyChanged();
            }
        }

        private string _cameraModel = "";
        public string CameraModel
        {
            get
            {
                return _cameraModel;
            }
            set
            {
                _cameraModel = value;
                this.OnPropertyChanged();
            }
        }

        private string _cameraTitle = "";
        public string CameraTitle
        {
            get
            {
                return _cameraTitle;
            }
            set
            {
                _cameraTitle = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is a plain List, so adding or removing items after binding raises nothing.
        /// Replacing the whole list through the setter is what notifies.
        /// </summary>
        private List<string> _displayMessageFlags;
        public List<string> DisplayMessageFlags
        {
            get
            {
                return _displayMessageFlags;
            }
            set
            {
                _displayMessageFlags = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// The chosen option is stored as text. Nothing here requires it to be one of the entries
        /// in DisplayMessageFlags.
        /// </summary>
        private string _displayMessageFlag;
        public string DisplayMessageFlag
        {
            get
            {
                return _displayMessageFlag;
            }
            set
            {
                _displayMessageFlag = value;
                this.OnPropertyChanged();
            }
        }

        private string _displayMessage = "";
        public string DisplayMessage
        {
            get
            {
                return _displayMessage;
            }
            set
            {
                _displayMessage = value;
                this.OnPropertyChanged();
            }
        }

        // プロパティの変更を知らせるイベント
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        // プロパティ変更を通知します
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // ハンドラがnullでないならイベントを発生させる
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }


}
