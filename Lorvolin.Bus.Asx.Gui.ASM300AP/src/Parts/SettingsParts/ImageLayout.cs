/*
 * Lists the screen layouts used by the settings, where each member's integer equals the number in
 * its name, so a stored number and its member name convert directly either way. Casting an integer
 * missing from this list to ImageLayout still succeeds in C#, so a value read from storage needs
 * Enum.IsDefined before it can be trusted as a member.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// 画面レイアウト(値は画面数・レイアウトの番号: 1, 4, 9, 16, 201, 301, ...)
    /// </summary>
    public enum ImageLayout
    {
        ImageLayout_1 = 1,
        ImageLayout_4 = 4,
        ImageLayout_5 = 5,
        ImageLayout_6 = 6,
        ImageLayout_7 = 7,
        ImageLayout_9 = 9,
        ImageLayout_10 = 10,
        ImageLayout_13 = 13,
        ImageLayout_16 = 16,
        ImageLayout_25 = 25,
        ImageLayout_36 = 36,
        ImageLayout_49 = 49,
        ImageLayout_64 = 64,
        ImageLayout_201 = 201,
        ImageLayout_202 = 202,
        ImageLayout_301 = 301,
        ImageLayout_302 = 302,
        ImageLayout_303 = 303,
        ImageLayout_401 = 401,
        ImageLayout_402 = 402,
        ImageLayout_403 = 403,
        ImageLayout_404 = 404,
        ImageLayout_405 = 405,
        ImageLayout_406 = 406,
        ImageLayout_603 = 603,
        ImageLayout_701 = 701,
    }
}
