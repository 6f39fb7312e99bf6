/*
 * Single-screen image area for the POS search screen. It builds on ImageAreaUC with position-based
 * helpers: making a position the selected one, clearing the video of one position, and stopping
 * and clearing the whole area. It also gives the fisheye decode setting another name.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// POS検索画面(運用クライアント)の画像エリア: 1画面の ImageAreaUC
    /// </summary>
    public class ImageAreaUC2 : ImageAreaUC
    {
        /// <summary>
        /// 画像サイズの比率(1080P版 1、800P版 720/1080)。この値は製品の値ではない(1080P版とする)
        /// </summary>
        public static double ImageSizeEx = 1;

        /// <summary>
        /// 再生を始めた位置を選択中の位置にする(位置ごとの画質・音声の操作はその位置に対して行われる)
        /// </summary>
        public void InitPosVideoSetting(int position)
        {
            SelectPositon = position;
        }

        /// <summary>
        /// 魚眼カメラのデコード方法(FishEyeDecodeModeReg の別の呼び名)
        /// </summary>
        public int FishEyeDecodeMode
        {
            get { return FishEyeDecodeModeReg; }
            set { FishEyeDecodeModeReg = value; }
        }

        /// <summary>
        /// 位置の映像を消す
        /// </summary>
        public void ClearVideoImage(int position)
        {
            foreach (VideoCtrs videoCtrs in GetVideoCtrList())
            {
                // Every control in the matching area is cleared; a position with no displayed area
                // is a no-op.
                if (videoCtrs.AreaNo == position)
                {
                    videoCtrs.iVideoActiveX.ForEach(activeX => activeX.ClearVideoImage());
                }
            }
        }

        /// <summary>
        /// POS検索の画像を止めて消す
        /// </summary>
        public void ClearForPos()
        {
            Clear();
        }
    }
}
