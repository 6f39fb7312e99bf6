/*
 * Counts of images a screen can show; each member's value equals its count, except HIMA, whose 100
 * marks a screen type rather than a count.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 表示する画像の枚数
    /// </summary>
    public enum ImageCountType
    {
        ZERO = 0,
        ONE = 1,
        TWO = 2,
        THREE = 3,
        FOUR = 4,
        FIVE = 5,
        SIX = 6,
        SEVEN = 7,
        EIGHT = 8,
        NINE = 9,
        TEN = 10,
        TWELVE = 12,
        THIRTEEN = 13,
        SIXTEEN = 16,
        TWENTYFIVE = 25,
        THIRTYSIX = 36,
        FORTYNINE = 49,
        SIXTYFOUR = 64,
        /// <summary>HIMA画面</summary>
        HIMA = 100,
    }
}
