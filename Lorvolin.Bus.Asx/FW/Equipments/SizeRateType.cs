/*
 * Four levels, 0 to 3; every other name is an alias. For example, Rate_High equals HIGHIMSIZE
 * equals Type4 (3), and Size640X480 equals SVGATYPE (2).
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    public enum SizeRateType
    {
        Type1,
        Type2,
        Type3,
        Type4,
        /// <summary>他の版の呼び名(画像サイズ)</summary>
        Size320X240 = Type1,
        Size640X360 = Type2,
        Size640X480 = Type3,
        /// <summary>他の版の呼び名</summary>
        LOWIMSIZE = Type1,
        MIDIUMIMSIZE = Type2,
        SVGATYPE = Type3,
        HIGHIMSIZE = Type4,
        Rate_High = HIGHIMSIZE,
        Rate_Middle = MIDIUMIMSIZE,
        Rate_Low = LOWIMSIZE,
    }
}
