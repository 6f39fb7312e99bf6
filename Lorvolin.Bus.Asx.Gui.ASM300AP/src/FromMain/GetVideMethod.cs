namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索画面の映像の取り方(JUST: 画像エリアの位置 0 の画像、APPROACH: 画像情報の取得先 1)
    /// </summary>
    public enum GetVideMethod
    {
        JUST = 0,
        APPROACH = 1,
    }
}
