/*
 * Exposes recorder IDs from SetCommandPortType as int constants, so they follow that enum; Models
 * numbers server kinds 20200 to 20211, above every SetCommandPortType value.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// レコーダー機種ID（SetCommandPortType と同じ値。Models は製品の値ではない（README））
    /// </summary>
    public static class RecorderModelID
    {
        /// <summary>機種不明（GetRecorderModelIDForSetBin の該当なし）</summary>
        public const int Unknown = (int)SetCommandPortType.NONE;
        public const int ND400 = (int)SetCommandPortType.ND400;
        public const int NV3 = (int)SetCommandPortType.NV300;

        /// <summary>サーバー機種</summary>
        public enum Models
        {
            /// <summary>
            /// Each later member adds one, so SV300MidL is 20211.
            /// </summary>
            SV300Rm = 20200, SV300MidRw, SV300Rl, SV300DlRd, SV300DlRdxb, SV300DlRln, SV300DlRlnxb,
            SV600Rheavy, SV600Rlarge, SV300ModelC, SV300MidR, SV300MidL,
        }
    }
}
