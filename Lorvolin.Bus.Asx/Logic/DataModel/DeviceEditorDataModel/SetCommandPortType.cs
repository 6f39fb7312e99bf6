/*
 * Gives recorder model IDs explicit values, so reordering members changes nothing. Changing a
 * value, though, also changes the RecorderModelID constants cast from it.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 設定ファイル(setbin)のレコーダー機種ID（DeviceSettingAssistant.GetRecorderModelIDForSetBin の戻り値）
    /// 20000～20022 は GetRecorderModelIDForSetBin の値。20100 以降は製品の値ではない（README）。
    /// </summary>
    public enum SetCommandPortType
    {
        /// <summary>
        /// NONE is 0, the default, so an unset field of this type reads as NONE.
        /// </summary>
        NONE = 0,
        ND400 = 20000,
        NV300 = 20001,
        NV250 = 20002,
        NX400 = 20011,
        NX200 = 20012,
        NX300 = 20013,
        NX100 = 20014,
        NU100 = 20015,
        NU200 = 20016,
        NU300 = 20017,
        NU301 = 20018,
        NX310 = 20019,
        NX410 = 20020,
        NX510 = 20021,
        NX210 = 20022,
        /// <summary>
        /// Ints between named values, such as 20050, still cast to this enum but match no member,
        /// so Enum.IsDefined returns false for them.
        /// </summary>
        NX610 = 20100,
        NX620 = 20101,
        NX800 = 20102,
        NX300_2 = 20103,
        NX4_300 = 20104,
        NX5_300 = 20105,
        WJ_ND400 = 20106,
        NX4_300_V1 = 20107,
        NX4_4M_NA = 20108,
        NX2_600_4M = 20109,
        NX300PLUS = 20110,
        NX300PLUS_V1 = 20111,
        NX4_300_V2 = 20112,
        NX2_600_4M_V2 = 20113,
        ASE40 = 20114,
        ASE100 = 20115,
        ASE400 = 20116,
        ASE800 = 20117,
    }
}
