/*
 * Result codes for checking a POS search condition string: 0 means the string passed, and every
 * other value names a kind of input error.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索条件の文字列の検査結果(CheckSearchConditionString の戻り値。0 以外は入力エラー、値は製品の値ではない)
    /// </summary>
    public enum IniValue
    {
        SEARCH_CONDITION_COMPLETE = 0,
        SEARCH_CONDITION_VALUE_EMPTY = 1,
        SEARCH_CONDITION_LIMIT_WILD_CARD = 2,
        SEARCH_CONDITION_LIMIT_ANASTA = 3,
        SEARCH_CONDITION_MIXING_WILD_CARD = 4,
    }
}
