using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PersonRegist
{
    /// <summary>
    /// 顔画像の登録画面
    /// </summary>
    public class UCRegistFaceImage : UCWindowBase
    {
        /// <summary>
        /// 登録区分（FILE：画像ファイルを選ぶ、DISP：渡された画像／NEW：新規人物、ADD：既存人物に追加）
        /// </summary>
        public enum REGIST_CLASS
        {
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
        public PersonData personData;

        //登録済みの顔の数
        public int registFaces;

        private Image imgFace = new Image { Width = 240, Height = 240, Margin = new Thickness(10) };

        public UCRegistFaceImage()
        {
            Title = "PersonRegist";
            Content = imgFace;
        }

        /// <summary>
        /// 画面の初期化：表示する画像と、既存人物の登録済みの顔の数
        /// </summary>
        public void initializeWindow()
        {
            if (imgSrc == null && uri != null)
            {
                imgSrc = new JsonUtil().ConvUriToImage(uri);
            }
            imgFace.Source = imgSrc;

            registFaces = 0;
            if ((screenClass == REGIST_CLASS.FILE_ADD || screenClass == REGIST_CLASS.DISP_ADD) && personData != null)
            {
                registFaces = CommonUtil.GetFaceList(personData.rt_alarm_matching_info_id).Count;
            }
        }
    }
}
