/*
 * Shows one camera snapshot for an alarm in a WinForms window, with a label for the alarm time,
 * equipment and camera names above a zooming picture box. The label also shows the channel when
 * one is given. The constructor fetches the image synchronously over HTTP before the form is
 * shown, and Viewing records whether that fetch succeeded. Show(Window) lets a WPF window own the
 * form by wrapping its native handle in OwnerWindow.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Windows.Interop;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// アラーム画像ウィンドウ（アラーム発生時のカメラ画像と発生日時・機器名・カメラ名を表示する）
    /// </summary>
    public class AlarmImageForm : Form
    {
        /// <summary> 画像取得CGI（CGIテーブルの briveBexGetImage_Cgi と同じURL） </summary>
        private const string IMAGE_URL = "http://{0}/cgi-bin/camera?resolution=640";

        /// <summary> 画像取得のタイムアウト(ms) </summary>
        private const int IMAGE_TIMEOUT = 5000;

        private PictureBox _pictureBox;

        /// <summary>
        /// 画像を表示しているか
        /// </summary>
        public bool Viewing { get; private set; }

        /// <summary>
        /// コンストラクタ（チャンネル番号のない機器）
        /// </summary>
        public AlarmImageForm(AsDateTime alarmGenerationDate, string cameraIPAdd, string equipmentName, string cameraName)
            : this(null, alarmGenerationDate, cameraIPAdd, equipmentName, cameraName)
        {
        }

        /// <summary>
        /// コンストラクタ（チャンネル番号のある機器）
        /// </summary>
        /// <param name="channel">チャンネル番号（2桁）</param>
        public AlarmImageForm(string channel, AsDateTime alarmGenerationDate, string cameraIPAdd, string equipmentName, string cameraName)
        {
            Text = MainAPResource.MF_MSG_ALARM_IMAGE_TITLE;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 520);

            // The label text is the alarm time's string form, a line break, then "equipment /
            // camera". " CH" and the channel are appended only when channel is not null; the
            // two-argument constructor passes null, so its forms never get the suffix.
            Label info = new Label()
            {
                Dock = DockStyle.Top,
                Height = 40,
                Text = alarmGenerationDate + Environment.NewLine + equipmentName + " / " + cameraName + ((channel == null) ? string.Empty : " CH" + channel),
            };
            _pictureBox = new PictureBox() { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            // WinForms docks the last-added control first, so the label takes the top 40 pixels
            // and the picture box fills what remains. Reversing these two adds would let the
            // picture box cover the label.
            Controls.Add(_pictureBox);
            Controls.Add(info);

            Viewing = LoadImage(cameraIPAdd);
        }

        /// <summary>
        /// WPFのウィンドウを親にして表示
        /// </summary>
        public void Show(System.Windows.Window owner)
        {
            // WindowInteropHelper.Handle is IntPtr.Zero until the WPF window has a native window,
            // so the owner should already be shown.
            Show(new OwnerWindow(new WindowInteropHelper(owner).Handle));
        }

        /// <summary>
        /// カメラから画像を取得する
        /// </summary>
        private bool LoadImage(string cameraIPAdd)
        {
            try
            {
                // {0} in IMAGE_URL is replaced by the camera address as given. Timeout bounds
                // GetResponse at 5000 ms, and that wait blocks the constructor and so the calling
                // thread.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.Format(IMAGE_URL, cameraIPAdd));
                request.Timeout = IMAGE_TIMEOUT;
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    // The body is buffered and rewound to position 0 so Image.FromStream reads it
                    // from the first byte.
                    stream.CopyTo(memory);
                    memory.Position = 0;
                    _pictureBox.Image = Image.FromStream(memory);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a timeout, an HTTP error status or data that is not an
                // image, is logged and returns false, leaving the picture box empty.
                APLog.Print("AlarmImageForm", APLog.LogLevel.ERROR, "LoadImage() ex=" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 親ウィンドウのハンドル
        /// </summary>
        private class OwnerWindow : System.Windows.Forms.IWin32Window
        {
            public OwnerWindow(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }
    }
}
