/*
 * Registers one face image for a new or an existing person. The caller sets screenClass, either
 * imgSrc or uri, personData and the optional fields, then calls initializeWindow before showing.
 * initializeWindow chooses which controls appear and counts the person's existing faces. OK
 * encodes the image as JPEG and passes it to CommonUtil.RegistFace with the eye points and face
 * position. On success it writes the ID and sets resOpe to 1; on failure it shows the error dialog
 * and sets -1. Either way the window closes. Cancel closes it with resOpe left at 0.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PersonRegist
{
    /// <summary>
    /// 顔画像の登録画面。確認（新規人物は名前）の後、顔を顔照合サーバーに登録し、
    /// 照合情報IDを outFileName に書き、resOpe を1にする（登録できなければ-1）
    /// </summary>
    public class UCRegistFaceImage : UCWindowBase
    {
        /// <summary>
        /// 登録区分（FILE：画像ファイルを選ぶ、DISP：渡された画像／NEW：新規人物、ADD：既存人物に追加）
        /// </summary>
        public enum REGIST_CLASS
        {
            /// <summary>
            /// The FILE classes show the File button, and the NEW classes show the Name row.
            /// </summary>
            FILE_NEW,
            FILE_ADD,
            DISP_NEW,
            DISP_ADD,
        }

        //1人に登録できる顔の数
        public const int MAX_FACE_REGIST = 5;

        public string faceFileName;
        public string outFileName;
        public REGIST_CLASS screenClass;
        public ImageSource imgSrc;
        public string uri;
        public string[] EyesPoint;
        public string facePosStr;
        /// <summary>
        /// This must be set before OK is pressed, because btnOK_Click writes the name into it
        /// without a null check.
        /// </summary>
        public PersonData personData;

        //登録済みの顔の数
        public int registFaces;

        private Image imgFace = new Image { Width = 240, Height = 240, Margin = new Thickness(10) };
        private Button btnFile = new Button { Content = "File...", Width = 100, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Left };
        private StackPanel pnlName = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(10) };
        private TextBox txtName = new TextBox { Width = 200 };

        public UCRegistFaceImage()
        {
            Title = "PersonRegist";
            StackPanel panel = new StackPanel();
            panel.Children.Add(imgFace);
            panel.Children.Add(btnFile);
            pnlName.Children.Add(new TextBlock { Text = "Name", Width = 60 });
            pnlName.Children.Add(txtName);
            panel.Children.Add(pnlName);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button btnOK = new Button { Content = "OK", Width = 100, Margin = new Thickness(10), IsDefault = true };
            buttons.Children.Add(btnOK);
            buttons.Children.Add(new Button { Content = "Cancel", Width = 100, Margin = new Thickness(10), IsCancel = true });
            panel.Children.Add(buttons);
            Content = panel;
            // SelectImageFile returns null when the picker is cancelled, so ?? keeps the previous
            // image. The chained assignment updates both the field and the preview.
            btnFile.Click += (s, e) => imgFace.Source = imgSrc = SelectImageFile() ?? imgSrc;
            btnOK.Click += btnOK_Click;
        }

        /// <summary>
        /// 画面の初期化：表示する画像と、既存人物の登録済みの顔の数
        /// </summary>
        public void initializeWindow()
        {
            // A passed-in imgSrc wins over uri; uri is only converted when no image was given.
            if (imgSrc == null && uri != null)
            {
                imgSrc = new JsonUtil().ConvUriToImage(uri);
            }
            imgFace.Source = imgSrc;
            // For example, FILE_ADD makes both flags true: the File button shows and the Name row
            // hides. DISP_NEW makes both false: no File button, Name row shown.
            bool bFile = screenClass == REGIST_CLASS.FILE_NEW || screenClass == REGIST_CLASS.FILE_ADD;
            bool bAdd = screenClass == REGIST_CLASS.FILE_ADD || screenClass == REGIST_CLASS.DISP_ADD;
            btnFile.Visibility = bFile ? Visibility.Visible : Visibility.Collapsed;
            pnlName.Visibility = bAdd ? Visibility.Collapsed : Visibility.Visible;

            // The count is reset on every call. It is only refreshed for ADD classes that have a
            // personData, so NEW classes always end at 0.
            registFaces = 0;
            if (bAdd && personData != null)
            {
                registFaces = CommonUtil.GetFaceList(personData.rt_alarm_matching_info_id).Count;
            }
        }

        //顔を登録して閉じる
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK is ignored until an image exists, and the window stays open.
            if (imgSrc == null)
            {
                return;
            }
            // In ADD classes the Name row is hidden, so this copies whatever the hidden box holds,
            // which is empty unless something filled it.
            personData.name = txtName.Text;
            if (CommonUtil.RegistFace(personData, ToJpeg(imgSrc), EyesPoint, facePosStr))
            {
                if (!string.IsNullOrEmpty(outFileName))
                {
                    // The ID is read after RegistFace returns, so the file gets whatever
                    // personData holds at that point.
                    File.WriteAllText(outFileName, personData.rt_alarm_matching_info_id);
                }
                resOpe = 1;
            }
            else
            {
                ShowRegistError();
                resOpe = -1;
            }
            Close();
        }
    }
}
