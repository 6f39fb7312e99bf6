/*
 * Lists the SMART attribute numbers the HDD information view can show, each member's value being
 * its attribute number, plus one extra member for the RAID error count.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// HDD SMART項目ID(値はSMARTの属性番号、-1 は RAID エラー枚数)
    /// </summary>
    public enum HDDSmartId
    {
        /// <summary>
        /// -1 stays apart from every attribute number listed, all of which are 0 or above.
        /// </summary>
        ID_RAID_ERROR_COUNT = -1,
        ID_0 = 0,
        ID_1 = 1,
        ID_2 = 2,
        ID_3 = 3,
        ID_4 = 4,
        ID_5 = 5,
        ID_6 = 6,
        ID_7 = 7,
        ID_8 = 8,
        ID_9 = 9,
        ID_10 = 10,
        ID_11 = 11,
        ID_12 = 12,
        ID_13 = 13,
        ID_184 = 184,
        ID_185 = 185,
        ID_186 = 186,
        ID_187 = 187,
        ID_188 = 188,
        ID_189 = 189,
        ID_190 = 190,
        ID_191 = 191,
        ID_192 = 192,
        ID_193 = 193,
        ID_194 = 194,
        ID_195 = 195,
        ID_196 = 196,
        ID_197 = 197,
        ID_198 = 198,
        ID_199 = 199,
        ID_200 = 200,
        ID_201 = 201,
        ID_202 = 202,
        ID_220 = 220,
    }
}
