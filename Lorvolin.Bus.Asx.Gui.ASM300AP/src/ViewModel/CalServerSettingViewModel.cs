/*
 * Wraps a CalServer settings model for list display, adding a check state that notifies and a
 * separate ViewPassword. One constructor copies the model's settings fields from a source model.
 * GetCopy builds a new view model carrying those fields plus IsChecked and ViewPassword.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    public class CalServerSettingViewModel : CalServerSettingModel, INotifyPropertyChanged
    {
        private bool _isChecked = false;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // The setter notifies on every assignment, with no equality check.
                _isChecked = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// ViewPassword is kept apart from Password and raises no notification. The source-model
        /// constructor leaves it null.
        /// </summary>
        public string ViewPassword { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalServerSettingViewModel() : base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source"></param>
        public CalServerSettingViewModel(CalServerSettingModel source) : this()
        {
            // The source is dereferenced, so it must not be null. IsChecked and ViewPassword are
            // not copied here, so they start as false and null.
            CalServerID = source.CalServerID;
            CalServerName = source.CalServerName;
            DispCatalogName = source.DispCatalogName;
            IpAddress = source.IpAddress;
            IsProxy = source.IsProxy;
            MacAddress = source.MacAddress;
            Password = source.Password;
            PortNo = source.PortNo;
            UserName = source.UserName;
            VersionNo = source.VersionNo;
        }

        /// <summary>
        /// コピーを取得する
        /// </summary>
        /// <returns>コピー</returns>
        public CalServerSettingViewModel GetCopy()
        {
            // Unlike the source-model constructor, this also carries IsChecked and ViewPassword.
            // The IsChecked assignment in the initializer raises PropertyChanged on the new object
            // before anything can subscribe to it.
            return new CalServerSettingViewModel
            {
                CalServerID = this.CalServerID,
                CalServerName = this.CalServerName,
                DispCatalogName = this.DispCatalogName,
                IpAddress = this.IpAddress,
                IsChecked = this.IsChecked,
                IsProxy = this.IsProxy,
                MacAddress = this.MacAddress,
                Password = this.Password,
                PortNo = this.PortNo,
                UserName = this.UserName,
                VersionNo = this.VersionNo,
                ViewPassword=this.ViewPassword
            };
        }
        /// <summary>
        /// Within this class only IsChecked raises this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
