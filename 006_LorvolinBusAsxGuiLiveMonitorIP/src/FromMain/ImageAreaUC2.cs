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
        /// POS検索の画像を止めて消す
        /// </summary>
        public void ClearForPos()
        {
            Clear();
        }
    }
}
