/*
 * Holds the state of one thumbnail frame: its time text, the host object showing the image,
 * whether it is selected, and the view using it. ThumbnailTime, ActiveXForThumbNailImage and
 * IsChecked raise PropertyChanged on every assignment, even an unchanged one, so bindings always
 * refresh. View raises nothing.
 */
using System.ComponentModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// スレッドサムネイルの1コマ(ThumbnailListPart)
    /// </summary>
    public class ThumbnailListPartViewModel : INotifyPropertyChanged
    {
        private string _thumbnailTime;
        private object _activeXForThumbNailImage;
        private bool _isChecked;

        /// <summary>プロパティ変更通知</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>画像の日時の表示文字列</summary>
        public string ThumbnailTime
        {
            get { return _thumbnailTime; }
            set { _thumbnailTime = value; OnPropertyChanged("ThumbnailTime"); }
        }

        /// <summary>画像を表示する映像コントロール(のホスト)</summary>
        public object ActiveXForThumbNailImage
        {
            get { return _activeXForThumbNailImage; }
            set { _activeXForThumbNailImage = value; OnPropertyChanged("ActiveXForThumbNailImage"); }
        }

        /// <summary>選択されているか</summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; OnPropertyChanged("IsChecked"); }
        }

        /// <summary>表示しているビュー</summary>
        public object View { get; set; }

        private void OnPropertyChanged(string name)
        {
            // The null-conditional call does nothing when no handler is attached. It reads the
            // event only once, so a handler removed in between cannot cause a null call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
