namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索画面の入力の決まり
    /// </summary>
    public static class ConstString
    {
        /// <summary>検索条件の文字列に書けるワイルドカード('?')の数(製品の値ではない)</summary>
        public const int MAX_WILD_CARD = 1;
    }
}
