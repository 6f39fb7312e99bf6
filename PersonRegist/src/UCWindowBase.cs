using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace PersonRegist
{
    /// <summary>
    /// 各画面の共通部分（言語と日時の表示方法、終了コード）
    /// </summary>
    public class UCWindowBase : Window
    {
        //言語タイプ
        protected int langType;
        //日時の書式
        protected string dateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        //終了コード（アプリケーションの終了コードになる）
        public int resOpe { get; set; }

        /// <summary>
        /// Common base for the PersonRegist windows. It gives every window a fixed size that fits
        /// its content, screen centring and the shared application font. It holds the exit code
        /// resOpe, plus the language and date settings. Its static helpers pick an image file, show
        /// the registration error dialog and encode images as JPEG for registration.
        /// </summary>
        public UCWindowBase()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            SetResourceReference(FontFamilyProperty, "ApplicationFont");
        }

        /// <summary>
        /// 言語を設定
        /// </summary>
        public void SetCulture(int langType)
        {
            // The value is only stored here.
            this.langType = langType;
        }

        /// <summary>
        /// 日時の表示方法を設定（dayType：0 年月日、1 月日年、2 日月年／timeType：0 表示しない、1 HH:mm、2 HH:mm:ss）
        /// </summary>
        public void SetDayFormat(int dayType, int timeType)
        {
            // Example: dayType 1 with timeType 1 gives "MM/dd/yyyy HH:mm". Any other value falls
            // back to "yyyy/MM/dd" with no time, so SetDayFormat(0, 0) drops the seconds that the
            // initial default includes.
            string day = dayType == 1 ? "MM/dd/yyyy" : dayType == 2 ? "dd/MM/yyyy" : "yyyy/MM/dd";
            string time = timeType == 1 ? " HH:mm" : timeType == 2 ? " HH:mm:ss" : string.Empty;
            dateTimeFormat = day + time;
        }

        /// <summary>
        /// 顔画像のファイルを選んで読む。選ばなければ null
        /// </summary>
        protected static ImageSource SelectImageFile()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "Image|*.jpg;*.jpeg;*.png;*.bmp" };
            // ShowDialog returns bool?, so both false and null count as cancel and yield null.
            return dialog.ShowDialog() == true ? App.CipherFaceFileRead(dialog.FileName, false) : null;
        }

        /// <summary>
        /// 登録できなかったことを表示
        /// </summary>
        protected static void ShowRegistError()
        {
            // Every setting is applied before ShowDialog, which blocks until the user presses the
            // button.
            UCDialog dialog = new UCDialog();
            dialog.AddMessage(PersonRegist.Properties.Resources.STR_REGIST_FACE_ERROR, false);
            dialog.SetBtnName(PersonRegist.Properties.Resources.STR_03_037);
            dialog.ExcIconVisibility(Visibility.Visible);
            dialog.ShowDialog();
        }

        /// <summary>
        /// 画像をJPEGにする（顔照合サーバーへ送る形式）
        /// </summary>
        protected static byte[] ToJpeg(ImageSource img)
        {
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            // The cast throws InvalidCastException for an ImageSource that is not a BitmapSource.
            encoder.Frames.Add(BitmapFrame.Create((BitmapSource)img));
            using (MemoryStream mstream = new MemoryStream())
            {
                encoder.Save(mstream);
                // ToArray copies the bytes, so the array stays valid after the stream is disposed.
                return mstream.ToArray();
            }
        }
    }
}
