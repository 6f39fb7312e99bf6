/*
 * Base for view models: derived setters call RaisePropertyChanged with the property's name, and
 * the event fires on every call, without comparing old and new values.
 */
using System.ComponentModel;

namespace Lorvolin.Bus.Asx.FW.WPFUtilities.MVVM
{
    /// <summary>
    /// プロパティ変更通知を持つビューモデルの基底クラス
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更を通知する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
